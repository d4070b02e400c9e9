/*
 * Answers three fixed addresses by asking the app for each value at the moment of the call,
 * through the shared AppInteropShared instance. The constructor lists the addresses. AppDataSource
 * reads that list to route lookups here, and GetValue matches the requested address against the
 * same strings.
 */
using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.WorkItems;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public class AppValueDataSource : IDataSource
    {
        private List<String> myAddresses;
        /// <summary>
        /// These strings serve both as routing keys in AppDataSource and as match values in
        /// GetValue, so changing one changes both.
        /// </summary>
        private string myAuditDefenseHasPaid = "auditdefensehaspaid";
        private string myUpgradeOneOption = "upgradeoneoption";
        private string myApplicationName = "applicationname";

        public AppValueDataSource ()
        {
            myAddresses = new List<string>();
            myAddresses.Add(myAuditDefenseHasPaid);
            myAddresses.Add(myUpgradeOneOption);
            myAddresses.Add(myApplicationName);
        }

        public IList<String> Addresses
        {
            get { return myAddresses; }
        }

        public CateContext[] ListContexts(string localAddress, CateContext parentContext)
        {
            return null;
        }

        public string GetValue(string localAddress, CateContext context)
        {
            // Any other address falls through and yields the empty string. For example,
            // 'applicationname.x' is routed here by its prefix but matches no entry exactly, so ''
            // is returned.
            String ret = "";
            if (localAddress == myAuditDefenseHasPaid)
            {
                ret = AppInteropShared.Instance.AppDataSourceInterface.AuditDefenseHasPaid();
            }
            else if (localAddress == myUpgradeOneOption)
            {
                ret = AppInteropShared.Instance.AppDataSourceInterface.UpgradeOneOption();
            }
            else if (localAddress == myApplicationName)
            {
                ret = AppInteropShared.Instance.AppDataSourceInterface.ApplicationName();
            }
            return ret;
        }
    }
}

// Stand-in for the native host (not part of this project): its IAppDataSourceCore, the slot
// AppInteropShared.AppDataSourceInterface. It answers from the lists and values it holds.
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;

namespace Host.StandIn
{
    /// <summary>
    /// The host's application data: the states of the return, the forms not yet final, and three
    /// application values. It starts with a federal return and one state, and one form not yet final.
    /// </summary>
    public class AppDataStandIn : IAppDataSourceCore
    {
        private readonly List<StateTableItem> myStates = new List<StateTableItem>();
        private readonly List<NonFinalFormItem> myNonFinalForms = new List<NonFinalFormItem>();
        private bool myAuditDefensePaid;
        private string myUpgradeOption = "none";
        private string myApplicationName = "Individual tax (host stand-in)";

        public AppDataStandIn()
        {
            AddState("Federal", "US");
            AddState("California", "CA");
            NonFinalFormItem form = new NonFinalFormItem();
            form.FormName = "8283";
            form.FormDesc = "Noncash Charitable Contributions";
            form.Status = "Not final";
            form.Reason = "Awaiting the final form";
            form.Date = "02/15";
            myNonFinalForms.Add(form);
        }

        public IList<StateTableItem> States
        {
            get { return myStates; }
        }

        public IList<NonFinalFormItem> NonFinalForms
        {
            get { return myNonFinalForms; }
        }

        public bool AuditDefensePaid
        {
            get { return myAuditDefensePaid; }
            set { myAuditDefensePaid = value; }
        }

        public void AddState(string name, string formSetId)
        {
            StateTableItem state = new StateTableItem();
            state.StateName = name;
            state.FormSetId = formSetId;
            myStates.Add(state);
        }

        public ICollection<StateTableItem> GetStateList()
        {
            return new List<StateTableItem>(myStates);
        }

        public ICollection<NonFinalFormItem> GetNonFinalForms()
        {
            return new List<NonFinalFormItem>(myNonFinalForms);
        }

        public string AuditDefenseHasPaid()
        {
            return myAuditDefensePaid ? "true" : "false";
        }

        public string UpgradeOneOption()
        {
            return myUpgradeOption;
        }

        public string ApplicationName()
        {
            return myApplicationName;
        }
    }
}

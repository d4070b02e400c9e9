/*
 * Forwards each ITpsCompositionService call to a single composition service kept in a static
 * field, so all proxy instances share one target. Assign the static property before calling any
 * member. Each member first runs the precondition check, which logs a fatal message if the target
 * is unset, and then passes the same arguments on to the target.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public class TpsCompositionServiceProxy : ITpsCompositionService
    {
        /// <summary>
        /// Static, so one assignment serves every proxy instance.
        /// </summary>
        private static ITpsCompositionService myCompositionService = null;
        
        public TpsCompositionServiceProxy()
        {
        }


        public static ITpsCompositionService TheTpsCompsitionService
        {
            get { return myCompositionService; }
            // Accepts null without a check; the next forwarded call will then log the fatal
            // message.
            set { myCompositionService = value; }
        }

        #region ITpsCompositionService Members

        public void GetFormSetTemplateList(IList<TpsFormSetTemplate> templateList)
        {
            // Logs when no composition service has been set.
            TestPreconditions();

            TheTpsCompsitionService.GetFormSetTemplateList(templateList);
        }

        public void GetFormTemplateList(TpsFormSetTemplate formSetTemplate, IList<TpsFormTemplate> templateList)
        {
            // Logs when no composition service has been set.
            TestPreconditions();

            TheTpsCompsitionService.GetFormTemplateList(formSetTemplate, templateList);
        }

        public void ExtractTpsDataModelAsXml(string converterName)
        {
            // Logs when no composition service has been set.
            TestPreconditions();

            TheTpsCompsitionService.ExtractTpsDataModelAsXml(converterName);
        }

        #endregion

        private static void TestPreconditions()
        {
            if (myCompositionService == null)
            {
                Logger.Instance().Fatal("TheTpsCompsitionService must bet set to a valid instance of ITpsCompositionService prior to calling this method");
            }
        }


    }
}

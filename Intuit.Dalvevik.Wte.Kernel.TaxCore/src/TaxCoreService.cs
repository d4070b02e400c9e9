using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Map;
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// The abstraction of this service is to be able to swap out the Tax Core in WTE 
    /// without affecting WTE's external development contracts. The Tax Core shall only
    /// provide RealtimeEngine methods to the rest of WTE.
    /// </summary>
    public sealed class TaxCoreService : ITaxCoreService
    {
        /// <summary>
        /// This property provides listener capability for the service at runtime
        /// This relationship is resolved during the WTE initialization process
        /// </summary>
        [LateLoadServiceDependency]
        public IContentAggregationService ContentAggregationService
        {
            // The setter subscribes on every assignment and never unsubscribes, so assigning the
            // same service twice attaches the handler twice and each string action is forwarded
            // twice.
            get { return myContentAggregationService; }
            set
            {
                myContentAggregationService = value;

                // A null assignment clears the field without touching handlers already attached to
                // a previous service.
                if (null != myContentAggregationService)
                {
                    // The following line sets up a listener callback for string action activities
                    myContentAggregationService.StringAction += ContentAggregationService_StringAction;
                }
            }
        }

        #region ITaxCoreService Members

        /// <summary>
        /// Each event starts with an empty delegate so raising it never needs a null check, even
        /// with no subscribers.
        /// </summary>
        public event EventHandler<EasyStepStartFlowEventArgs> EasyStepStartFlowEvent = delegate { };
        public event EventHandler CalcsStartedEvent = delegate { };
        public event EventHandler CalcsCompletedEvent = delegate { };

        /// <summary>
        /// This method will return all data sources configured for TaxCore
        /// </summary>
        /// <returns></returns>
        /// <remarks>CateAppTax only supports 2 datasources - TPS and APP</remarks>
        public IEnumerable<object> GetDataSources()
        {
            // The list is filled lazily on the first call and reused afterwards; a non-empty list
            // is returned as is, so both sources are created only once.
            if (0 == myDataSources.Count)
            {
                myDataSources.Add(new TpsDataSource(TPS_DATASOURCE_NAME));
                myDataSources.Add(new AppDataSource(APP_DATASOURCE_NAME));
            }

            // The caller gets the live list rather than a copy.
            return myDataSources;
        }

        public string InvokeStringCallback(string action, ICollection<string> parameters)
        {
            // The tax application callback takes an array, so the collection is copied in its own
            // enumeration order; an empty collection yields an empty array, and a null collection
            // throws on Count.
            string[] parameterArray;
            parameterArray = new string[parameters.Count];
            int i;
            i = 0;
            foreach (string item in parameters)
            {
                parameterArray[i] = item;
                i++;
            }
            return AppInteropShared.Instance.TaxAppInterface.CateStringCallback(action, parameterArray);
        }

        public void SendEasyStepResultCode(EasyStepResultCodeType code)
        {
            AppInteropShared.Instance.TaxAppInterface.SendEasyStepResultCode((int)code);
        }

        public void SendEasyStepResultCodeString(string resultCode)
        {
            // Strings missing from the map, including differently cased ones such as "done", are
            // sent as ERC_Unknown rather than rejected.
            EasyStepResultCodeType code = EasyStepResultCodeType.ERC_Unknown;
            if (myResultCodeMap.ContainsKey(resultCode))
            {
                code = myResultCodeMap[resultCode];
            }
            AppInteropShared.Instance.TaxAppInterface.SendEasyStepResultCode((int)code);
        }

        public void EasyStepStartFlow(string flow)
        {
            EasyStepStartFlowEvent(this, new EasyStepStartFlowEventArgs(flow));
        }

        public void CalcsStarted()
        {
            CalcsStartedEvent(this, new EventArgs());
        }

        public void CalcsCompleted()
        {
            CalcsCompletedEvent(this, new EventArgs());
        }


        #endregion

        /// <summary>
        /// Forwards string actions raised by the content aggregation service to the tax application
        /// </summary>
        private void ContentAggregationService_StringAction(object sender, StringActionEventArgs e)
        {
            // A null event argument is ignored, so no result is set and the raiser keeps its
            // default.
            if (null != e)
            {
                e.Result = InvokeStringCallback(e.Action, e.Params);
            }
        }

        #region Singleton Pattern

        /// <summary>
        /// This property provides access to the singleton instance of this service
        /// </summary>
        public static TaxCoreService Instance
        {
            get { return instance; }
        }

        #endregion

        #region Member Variables

        private const string TPS_DATASOURCE_NAME = "tps";

        private const string APP_DATASOURCE_NAME = "app";

        /// <summary>
        /// The content aggregation service
        /// </summary>
        private IContentAggregationService myContentAggregationService = null;

        /// <summary>
        /// TaxCore data sources
        /// </summary>
        private List<object> myDataSources = new List<object>();

        /// <summary>
        /// Created by the static initializer before first use of the type, so every caller shares
        /// one instance.
        /// </summary>
        private static readonly TaxCoreService instance = new TaxCoreService();

        /// <summary>
        /// Keys are case-sensitive; "True" and "False" map to the yes and no codes.
        /// </summary>
        private Dictionary<string, EasyStepResultCodeType> myResultCodeMap = new Dictionary<string, EasyStepResultCodeType>
        { 
            { "Button1", EasyStepResultCodeType.ERC_Button1 }, 
            { "Button2", EasyStepResultCodeType.ERC_Button2 }, 
            { "Button3", EasyStepResultCodeType.ERC_Button3 }, 
            { "Done", EasyStepResultCodeType.ERC_Done }, 
            { "Enter", EasyStepResultCodeType.ERC_Enter }, 
            { "False", EasyStepResultCodeType.ERC_No }, 
            { "None", EasyStepResultCodeType.ERC_None }, 
            { "True", EasyStepResultCodeType.ERC_Yes }, 
            { "Unknown", EasyStepResultCodeType.ERC_Unknown },
            { "Back", EasyStepResultCodeType.ERC_Back }
        };

        #endregion
        
        
        #region Constructors

        /// <summary>
        /// This class is a singleton, constructor is private
        /// </summary>
        TaxCoreService()
        {
        }
        #endregion
    }
}

/*
 * Tests that the tax-core module answers data requests, result codes, flow events and string
 * callbacks by calling a recording fake host. Each test builds a fresh module tree and a fresh
 * FakeHost, and the constructor puts that host into the process-wide interop slots before any
 * service is used. Most tests then check the host's Calls log, or its return values, for what
 * reached it and in what order. The slots are static, so these tests share the "CATE sessions"
 * collection with the WinForms tests and never run alongside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Client.Tests.LocalAdapter;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;
using Intuit.Engine.Cate.Datasource;
using Microsoft.Practices.CompositeUI;
using Xunit;

namespace Client.Tests.TaxCore
{
    /// <summary>The host's side, as little of it as the tests reach; it records what it is asked.</summary>
    internal class FakeHost : ITaxAppCore, ITpsDataSourceCore, IAppDataSourceCore, ITpsCompositionService
    {
        /// <summary>
        /// Only SetValue, GetCateValue and SendEasyStepResultCode append here, so each test's
        /// expected list holds nothing else.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public void SendEasyStepResultCode(int code) { Calls.Add("code " + code); }
        /// <summary>
        /// Members no test expects to reach throw, so a stray call fails the test instead of
        /// returning a made-up answer.
        /// </summary>
        public void SendWtaError(int code, string message) { throw new NotSupportedException(); }
        /// <summary>
        /// Echoes the action with its arguments joined by commas, e.g. "open" with a and b gives
        /// "open(a,b)", so tests can see the arguments arrived in order.
        /// </summary>
        public string CateStringCallback(string action, string[] parameters) { return action + "(" + string.Join(",", parameters) + ")"; }

        public TpsCateValue GetCateValue(string localAddress, TpsCateContext context, bool initializeValidation)
        {
            Calls.Add("get " + localAddress + " in " + context.Id);
            // Answers "42" for any address, with a "tps" context carrying the caller's id.
            return new TpsCateValue(localAddress, new TpsCateContext("tps", context.Id, ""), "42", null);
        }
        public string GetValue(string localAddress, TpsCateContext context) { throw new NotSupportedException(); }
        public void SetValue(string localAddress, TpsCateContext context, string inValue) { Calls.Add("set " + localAddress + "=" + inValue); }
        public TpsCateValueValidation GetValueValidation(string localAddress) { throw new NotSupportedException(); }
        public TpsCateContext CreateContext(string localAddress, TpsCateContext parentContext) { throw new NotSupportedException(); }
        public void DeleteContext(TpsCateContext targetContext) { throw new NotSupportedException(); }
        public ICollection<TpsCateContextStruct> ListContexts(string localAddress, TpsCateContext parentContext) { throw new NotSupportedException(); }
        public ICollection<TpsCateOption> GetCateOptionList(string localAddress, TpsCateContext parentContext) { throw new NotSupportedException(); }

        public ICollection<StateTableItem> GetStateList() { throw new NotSupportedException(); }
        public ICollection<NonFinalFormItem> GetNonFinalForms()
        {
            // One form, so the app source's "nonfinalforms" list has exactly one context.
            return new NonFinalFormItem[] { new NonFinalFormItem { FormName = "Sch A", FormDesc = "Itemized" } };
        }
        public string AuditDefenseHasPaid() { throw new NotSupportedException(); }
        public string UpgradeOneOption() { throw new NotSupportedException(); }
        public string ApplicationName() { return "TaxApp"; }

        public void GetFormSetTemplateList(IList<TpsFormSetTemplate> templateList) { templateList.Add(new TpsFormSetTemplate()); }
        public void GetFormTemplateList(TpsFormSetTemplate formSetTemplate, IList<TpsFormTemplate> templateList) { throw new NotSupportedException(); }
        public void ExtractTpsDataModelAsXml(string converterName) { throw new NotSupportedException(); }
    }

    [Collection("CATE sessions")]
    public class TaxCoreTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test loads its own module tree and
        /// gets its own host.
        /// </summary>
        private readonly WorkItem myRoot = ModuleTestApp.Load(typeof(TaxCoreModuleInit).Assembly);
        private readonly FakeHost myHost = new FakeHost();

        public TaxCoreTests()
        {
            // The static slots must point at this test's host before any service is fetched, or
            // calls would go to the previous test's host.
            AppInteropShared.Instance.TaxAppInterface = myHost;
            AppInteropShared.Instance.TpsDataSourceInterface = myHost;
            AppInteropShared.Instance.AppDataSourceInterface = myHost;
            TpsCompositionServiceProxy.TheTpsCompsitionService = myHost;
        }

        [Fact]
        public void DataSourcesAnswerTpsAndAppAddressesThroughTheHost()
        {
            ITaxCoreService taxCore = myRoot.Services.Get<ITaxCoreService>();
            CateValueDatasource[] sources = taxCore.GetDataSources().Cast<CateValueDatasource>().ToArray();
            // Index 0 is the tps source and index 1 the app source, as the Schema assertion below
            // confirms.
            CateValueDatasource tps = sources[0];
            CateValueDatasource app = sources[1];

            // Runs before the read below, which is why the log expects the set first and the get
            // second.
            tps.SetValue("F1040.Wages", null, "100");
            // Listing contexts does not touch Calls, so the log still holds only the set and the
            // get.
            CateContext form = app.ListContexts("nonfinalforms", null)[0];

            // A second GetDataSources call must hand back the same first instance, not a new one.
            Assert.Same(sources[0], taxCore.GetDataSources().First());
            Assert.Equal(new string[] { "tps", "app" }, sources.Select(s => s.Schema));
            // Context id "7" travels to the host, which logs "get F1040.Wages in 7" and answers
            // "42".
            Assert.Equal("42", tps.GetValue("F1040.Wages", new DataSourceContext("tps", "7")));
            Assert.Equal(new string[] { "set F1040.Wages=100", "get F1040.Wages in 7" }, myHost.Calls);
            Assert.Equal("TaxApp", app.GetValue("applicationname", null));
            Assert.Equal("Itemized", app.GetField("nonfinalforms.desc", form).Value);
            // An address the app source does not know is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => app.GetValue("refund.amount", null));
            // A field address is not a list, so asking it for contexts is also rejected.
            Assert.Throws<ArgumentException>(() => app.ListContexts("nonfinalforms.desc", null));
        }

        [Fact]
        public void EasyStepStartFlowRaisesItsEvent()
        {
            ITaxCoreService taxCore = myRoot.Services.Get<ITaxCoreService>();
            List<string> flows = new List<string>();
            EventHandler<EasyStepStartFlowEventArgs> handler = (s, e) => flows.Add(e.Flow);
            taxCore.EasyStepStartFlowEvent += handler;

            taxCore.EasyStepStartFlow("interview");
            taxCore.EasyStepStartFlowEvent -= handler;

            Assert.Equal(new string[] { "interview" }, flows);
        }

        [Fact]
        public void ResultCodeStringsMapToTheirCodesAndOthersToUnknown()
        {
            ITaxCoreService taxCore = myRoot.Services.Get<ITaxCoreService>();

            // "True" maps to ERC_Yes and "done" to ERC_Unknown. The enum call passes Abandon
            // through unchanged.
            taxCore.SendEasyStepResultCodeString("True");
            taxCore.SendEasyStepResultCodeString("done");
            taxCore.SendEasyStepResultCode(EasyStepResultCodeType.Abandon);

            Assert.Equal(new string[] { "code " + (int)EasyStepResultCodeType.ERC_Yes, "code " + (int)EasyStepResultCodeType.ERC_Unknown,
                "code " + (int)EasyStepResultCodeType.Abandon }, myHost.Calls);
        }

        [Fact]
        public void StringCallbacksAndCompositionCallsReachTheHost()
        {
            ITaxCoreService taxCore = myRoot.Services.Get<ITaxCoreService>();
            List<TpsFormSetTemplate> formSets = new List<TpsFormSetTemplate>();

            // Fetched from the module tree, the composition service must reach the host through
            // the proxy, which adds one template.
            myRoot.Services.Get<ITpsCompositionService>().GetFormSetTemplateList(formSets);

            Assert.Equal("open(a,b)", taxCore.InvokeStringCallback("open", new List<string> { "a", "b" }));
            Assert.Single(formSets);
        }

        [Fact]
        public void ContentStringActionsAreAnsweredByTheHost()
        {
            // Loads both assemblies so the local content service and the tax-core module share one
            // tree, letting the callback reach the host.
            WorkItem root = ModuleTestApp.Load(typeof(LocalContentAggregationService).Assembly, typeof(TaxCoreModuleInit).Assembly);
            StringActionEventArgs action = new StringActionEventArgs { Action = "refund", Params = new string[] { "2007" } };

            ((LocalContentAggregationService)root.Services.Get<IContentAggregationService>()).StringCallback(action);

            // The host's echo is written back into the event args' Result.
            Assert.Equal("refund(2007)", action.Result);
        }
    }
}

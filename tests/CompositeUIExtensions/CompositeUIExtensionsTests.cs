/*
 * Runs each late-loading test in a fresh application domain whose configuration file points
 * LateLoader at catalogs written to a temporary folder. InDomain writes a profile catalog that
 * loads the extensions module, a late-load catalog listing one module-info file, and that file,
 * which maps IGreeting and IGreetingView to this test assembly. The test delegate is handed to the
 * new domain as domain data and run there by RunTest; any failure text it leaves is rethrown in
 * the calling domain. The domain is unloaded and the folder deleted after each test, so static
 * state such as GreetingModuleInit.Loads starts at zero every time.
 */
using System;
using System.IO;
using System.Linq;
using Intuit.Dalvevik.Map.Security;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Xunit;

namespace Client.Tests.CompositeUIExtensions
{
    /// <summary>
    /// LateLoader is a process-wide singleton configured from appSettings, so every test runs in its own
    /// application domain with its own configuration and catalogs.
    /// </summary>
    public class CompositeUIExtensionsTests
    {
        /// <summary>
        /// moduleToken goes into the module-info file's publicKeyToken attribute, and
        /// catalogSignature is appended after the late-load catalog's root element.
        /// </summary>
        private static void InDomain(string moduleToken, string catalogSignature, CrossAppDomainDelegate test)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cab-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The module to be late-loaded is this test assembly itself, named by its file name.
            string testAssembly = typeof(IGreeting).Assembly.GetName().Name + ".dll";
            File.WriteAllText(Path.Combine(dir, "ProfileCatalog.xml"),
                "<SolutionProfile><Modules><ModuleInfo AssemblyFile=\"Intuit.Dalvevik.Wte.CompositeUI.Extensions.dll\"/></Modules></SolutionProfile>");
            File.WriteAllText(Path.Combine(dir, "LateLoadProfileCatalog.xml"),
                "<SolutionProfile xmlns=\"http://intuit.com/Dalvevik/Wte/LateLoadProfile.xsd\"><LateBindModules>" +
                "<ModuleInfo AssemblyInfoFile=\"" + Path.Combine(dir, "Greeting.moduleinfo.xml") + "\"/></LateBindModules></SolutionProfile>" +
                catalogSignature);
            File.WriteAllText(Path.Combine(dir, "Greeting.moduleinfo.xml"),
                "<module xmlns=\"http://intuit.com/Dalvevik/Wte/LateLoadModuleInfo.xsd\" assemblyName=\"" + testAssembly +
                "\" publicKeyToken=\"" + moduleToken + "\"><interfaces>" +
                "<interface type=\"" + typeof(IGreeting).FullName + "\" typeAssembly=\"" + testAssembly + "\"/>" +
                "<interface type=\"" + typeof(IGreetingView).FullName + "\" typeAssembly=\"" + testAssembly + "\"/>" +
                "</interfaces></module>");
            File.WriteAllText(Path.Combine(dir, "app.config"),
                "<configuration><appSettings>" +
                "<add key=\"LateLoadProfileCatalogFile\" value=\"" + Path.Combine(dir, "LateLoadProfileCatalog.xml") + "\"/>" +
                "<add key=\"LateLoadProfileCatalogFileSigned\" value=\"" + (catalogSignature.Length > 0 ? "true" : "false") + "\"/>" +
                "</appSettings></configuration>");

            AppDomainSetup setup = new AppDomainSetup();
            // The new domain loads assemblies from the test host's folder but reads its
            // configuration from the temporary app.config.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = Path.Combine(dir, "app.config");
            AppDomain domain = AppDomain.CreateDomain("CompositeUIExtensionsTests", null, setup);
            try
            {
                // CabTestApp reads the profile catalog path back from this domain data, and
                // RunTest reads the test.
                domain.SetData("ProfileCatalog", Path.Combine(dir, "ProfileCatalog.xml"));
                domain.SetData("Test", test);
                domain.DoCallBack(RunTest);
                // A non-null Failure means the test threw inside the domain; raising its text here
                // lets xUnit report the failure.
                string failure = (string)domain.GetData("Failure");
                if (failure != null)
                    throw new Xunit.Sdk.XunitException(failure);
            }
            finally
            {
                // Unloading discards the LateLoader singleton and every static counter along with
                // the domain.
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Runs the stored test in its domain; assertion exceptions cannot cross domains, so their text is passed back.</summary>
        private static void RunTest()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("Test"))();
            }
            catch (Exception e)
            {
                // The exception is stored rather than rethrown, so DoCallBack returns normally and
                // the caller raises the failure text.
                AppDomain.CurrentDomain.SetData("Failure", e.ToString());
            }
        }

        private static void InDomain(CrossAppDomainDelegate test)
        {
            // With an empty token and no signature, the module-info carries an empty
            // publicKeyToken and the catalog is read as unsigned.
            InDomain("", "", test);
        }

        [Fact]
        public void CatalogModuleIsLoadedAndRegistersItsServices()
        {
            InDomain(() =>
            {
                // Running the app loads the profile catalog's module, after which the root is
                // expected to hold a late-load type catalog wrapping the standard type catalog
                // service.
                LateLoadWorkItem root = CabTestApp.RunRoot();
                LateLoadTypeCatalogService catalog = root.Services.Get<LateLoadTypeCatalogService>();
                Assert.NotNull(catalog);
                Assert.Same(root.Services.Get<ITypeCatalogService>(), catalog.TypeCatalogService);
            });
        }

        [Fact]
        public void LateLoadServicesLoadsTheMappedModuleOnceIntoTheRoot()
        {
            InDomain(() =>
            {
                LateLoadWorkItem root = CabTestApp.RunRoot();
                LateLoadWorkItem child = root.WorkItems.AddNew<LateLoadWorkItem>();
                // Nothing is loaded up front: the root has no IGreeting until a late-load lookup
                // asks for it.
                Assert.Null(root.Services.Get<IGreeting>());

                // Asking through the child loads the module, whose AddServices puts the greeting
                // into the root, so the root's late-load lookup returns the same instance.
                IGreeting greeting = child.LateLoadServices.Get<IGreeting>();
                Assert.NotNull(greeting);
                Assert.Same(greeting, root.LateLoadServices.Get<IGreeting>());
                // A further explicit late load of the same type must not run the module again, so
                // Loads stays at 1.
                LateLoader.Instance.LateLoad(typeof(IGreeting));
                Assert.Equal(1, GreetingModuleInit.Loads);
            });
        }

        [Fact]
        public void LateLoadServiceDependencyInjectsALateLoadedService()
        {
            InDomain(() =>
            {
                LateLoadWorkItem root = CabTestApp.RunRoot();
                // Creating the consumer through the container fills its LateLoadServiceDependency
                // property, loading the module along the way.
                GreetingConsumer consumer = root.Items.AddNew<GreetingConsumer>();
                Assert.Same(root.Services.Get<IGreeting>(), consumer.Greeting);
                Assert.NotNull(consumer.Greeting);
            });
        }

        [Fact]
        public void LateLoadTypeCatalogServiceCreatesTheRegisteredType()
        {
            InDomain(() =>
            {
                LateLoadWorkItem root = CabTestApp.RunRoot();
                LateLoadTypeCatalogService catalog = root.Services.Get<LateLoadTypeCatalogService>();
                // GreetingView is registered only by the module's Load, so this first call relies
                // on the late load.
                Assert.IsType<GreetingView>(catalog.CreateSingleType<IGreetingView>(root));
                // Each call creates a new view, while the module is still loaded only once.
                Assert.NotSame(catalog.CreateSingleType<IGreetingView>(root), catalog.CreateSingleType<IGreetingView>(root));
                Assert.Equal(1, GreetingModuleInit.Loads);
            });
        }

        [Fact]
        public void ModuleWithAWrongPublicKeyTokenIsRefused()
        {
            // A non-empty publicKeyToken that doesn't match the test assembly makes the lookup
            // throw before the module initializes.
            InDomain("0123456789abcdef", "", () =>
            {
                LateLoadWorkItem root = CabTestApp.RunRoot();
                Assert.Throws<FileLoadException>(() => root.LateLoadServices.Get<IGreeting>());
                Assert.Equal(0, GreetingModuleInit.Loads);
            });
        }

        [Fact]
        public void SignedCatalogWithABadSignatureIsRefused()
        {
            // A signature is appended and signing switched on, but the signature doesn't verify,
            // so the lookup throws and no module loads.
            InDomain("", "<!--Signature:0badc0de-->", () =>
            {
                LateLoadWorkItem root = CabTestApp.RunRoot();
                Assert.Throws<InvalidSignatureException>(() => root.LateLoadServices.Get<IGreeting>());
                Assert.Equal(0, GreetingModuleInit.Loads);
            });
        }

        [Fact]
        public void SingleViewWorkItemHelperShowsItsViewInAWorkspace()
        {
            InDomain(() =>
            {
                LateLoadWorkItem root = CabTestApp.RunRoot();
                // Creating the helper through the root's items is expected to create its view and
                // presenter and add both to those items.
                SingleViewWorkItemHelper<IGreetingView, GreetingPresenter> helper =
                    root.Items.AddNew<SingleViewWorkItemHelper<IGreetingView, GreetingPresenter>>();
                Assert.IsType<GreetingView>(helper.ActiveView);
                Assert.True(root.Items.ContainsObject(helper.ActiveView));
                Assert.True(root.Items.ContainsObject(helper.ActivePresenter));

                using (DeckWorkspaceEX workspace = new DeckWorkspaceEX())
                {
                    // CreateControl gives the workspace its control without showing any form.
                    workspace.CreateControl();
                    helper.Show(workspace);
                    // Showing twice must leave exactly one control in the workspace: the active
                    // view.
                    helper.Show(workspace);
                    Assert.Equal(new object[] { helper.ActiveView }, workspace.Controls.Cast<object>());
                }
            });
        }
    }
}

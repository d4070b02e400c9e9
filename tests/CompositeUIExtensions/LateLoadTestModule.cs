/*
 * Supplies the late-loadable module the CompositeUI tests load and the application that hosts it:
 * two marker interfaces with their implementations, a consumer with a late-load dependency, and a
 * module initializer that counts its loads. The initializer adds a Greeting to the root work item
 * as IGreeting and registers GreetingView as the default view type. CabTestApp runs the
 * application over a LateLoadWorkItem without showing a shell, taking its profile catalog path
 * from the current domain's data.
 */
using System;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Client.Tests.CompositeUIExtensions
{
    // A late-loadable module living in the test assembly; the test catalogs map IGreeting and IGreetingView to it.
    public interface IGreeting
    {
    }

    public interface IGreetingView
    {
    }

    public class Greeting : IGreeting
    {
    }

    public class GreetingView : UserControl, IGreetingView
    {
    }

    public class GreetingPresenter
    {
    }

    public class GreetingConsumer
    {
        [LateLoadServiceDependency]
        public IGreeting Greeting { get; set; }
    }

    public class GreetingModuleInit : ModuleInit
    {
        /// <summary>
        /// Static fields are per application domain, so each test's fresh domain starts this count
        /// at zero.
        /// </summary>
        public static int Loads;

        [ServiceDependency]
        public WorkItem RootWorkItem { get; set; }

        [ServiceDependency]
        public ITypeCatalogService TypeCatalog { get; set; }

        /// <summary>
        /// The service goes into the root work item, not into the work item whose lookup triggered
        /// the load.
        /// </summary>
        public override void AddServices()
        {
            Loads++;
            RootWorkItem.Services.AddNew<Greeting, IGreeting>();
        }

        public override void Load()
        {
            TypeCatalog.RegisterDefaultType<GreetingView>();
        }
    }

    /// <summary>Runs the application without showing its shell; the module catalog comes from the test.</summary>
    public class CabTestApp : WindowsFormsApplication<LateLoadWorkItem, Form>
    {
        /// <summary>
        /// The cast requires the registered module enumerator to be the file catalog one; its path
        /// is set from the domain data the test stored.
        /// </summary>
        protected override void AfterShellCreated()
        {
            ((FileCatalogModuleEnumerator)RootWorkItem.Services.Get<IModuleEnumerator>()).CatalogFilePath =
                (string)AppDomain.CurrentDomain.GetData("ProfileCatalog");
        }

        /// <summary>
        /// Left empty so Run returns without displaying the shell form.
        /// </summary>
        protected override void Start()
        {
        }

        public static LateLoadWorkItem RunRoot()
        {
            CabTestApp app = new CabTestApp();
            app.Run();
            return app.RootWorkItem;
        }
    }
}

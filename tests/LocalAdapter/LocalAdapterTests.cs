/*
 * A minimal Windows Forms application builds a root work item and loads module assemblies into it
 * through the module loader service. Each test instance loads the local adapter module this way,
 * so runtimes, projects and event subscriptions start fresh for every test. The tests take the
 * runtime, project and composition services from the root's services, subscribe to their events
 * and check the order in which the events arrive. LocalAddressService is static, so its mappings
 * are shared across tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Xunit;

namespace Client.Tests.LocalAdapter
{
    /// <summary>A root work item with the given module assemblies loaded, as the shell loads them.</summary>
    public class ModuleTestApp : WindowsFormsApplication<LateLoadWorkItem, Form>
    {
        /// <summary>
        /// Start does nothing here, so running the app shows no shell form.
        /// </summary>
        protected override void Start()
        {
        }

        public static WorkItem Load(params Assembly[] modules)
        {
            ModuleTestApp app = new ModuleTestApp();
            app.Run();
            // Modules are loaded only after Run, because the root work item and its services are
            // used here only once Run has returned.
            app.RootWorkItem.Services.Get<IModuleLoaderService>().Load(app.RootWorkItem, modules);
            return app.RootWorkItem;
        }
    }

    public class LocalAdapterTests
    {
        private readonly WorkItem myRoot = ModuleTestApp.Load(typeof(LocalAdapterModuleInit).Assembly);

        [Fact]
        public void FirstRuntimeBecomesActiveAndAVetoedStopLeavesItRunning()
        {
            IRuntimeService runtimes = myRoot.Services.Get<IRuntimeService>();
            List<ContextKey> activated = new List<ContextKey>();
            // Every key the service reports as newly active is recorded; the test expects only the
            // first created runtime, so creating a second one and the vetoed stop both leave the
            // active runtime unchanged.
            runtimes.ActiveRuntimeChanged += (s, e) => activated.Add(e.RuntimeKey);

            ContextKey first = runtimes.Create(DataModelType.TPE_DATA_MODEL_V5);
            ContextKey second = runtimes.Create(DataModelType.TPE_DATA_MODEL_V5);
            // The handler is attached after both runtimes exist and cancels every stop, so
            // Stop(first) must leave the runtime READY and still active.
            runtimes.RuntimeStopping += (s, e) => e.Cancel = true;
            runtimes.Stop(first);

            Assert.Equal(first, runtimes.ActiveRuntime.Key);
            Assert.Equal(new ContextKey[] { first }, activated);
            Assert.Equal(RuntimeStatus.RUN_TIME_READY, runtimes.GetRuntime(first).Status);
            Assert.Equal(2, runtimes.Enumerate().Count);
            // An undefined data model value throws at once from the plain overload, while the
            // callback overload is expected to report a null key instead.
            Assert.Throws<ArgumentOutOfRangeException>(() => runtimes.Create((DataModelType)7));
            // The variable starts as a non-null key, so a null afterwards shows that the callback
            // really ran and passed null.
            ContextKey refused = first;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                runtimes.Create((DataModelType)7, key => { refused = key; done.Set(); });
                // The wait has a 5-second limit because the callback may arrive on another thread.
                Assert.True(done.WaitOne(5000));
            }
            Assert.Null(refused);
        }

        [Fact]
        public void StoppingTheActiveRuntimeClosesItsProjectsAndClearsIt()
        {
            IRuntimeService runtimes = myRoot.Services.Get<IRuntimeService>();
            IProjectService projects = myRoot.Services.Get<IProjectService>();
            ContextKey runtime = runtimes.Create(DataModelType.TPE_DATA_MODEL_V5);
            ContextKey project = projects.Create(runtime);
            List<string> events = new List<string>();
            projects.ProjectClosing += (s, e) => events.Add("closing " + e.ProjectKey);
            projects.ProjectClosed += (s, e) => events.Add("closed " + e.ProjectKey);
            runtimes.RuntimeStopped += (s, e) => events.Add("stopped " + e.RuntimeKey);

            // Stopping the active runtime is expected to close its project first, raising closing
            // and then closed, before the stopped event, and then to leave no active runtime.
            runtimes.Stop(runtime);

            Assert.Null(runtimes.ActiveRuntime);
            Assert.False(projects.Contains(project));
            Assert.Equal(new string[] { "closing " + project, "closed " + project, "stopped " + runtime }, events);
        }

        [Fact]
        public void ProjectIsCreatedSavedLoadedAndClosedWithItsEvents()
        {
            IProjectService projects = myRoot.Services.Get<IProjectService>();
            // A generated key with no runtime behind it is enough for the project service.
            ContextKey runtime = ContextKey.GenerateKey();
            List<string> events = new List<string>();
            projects.ProjectCreated += (s, e) => events.Add("created " + e.ProjectKey);
            projects.ProjectClosing += (s, e) => events.Add("closing " + e.ProjectKey);
            projects.ProjectClosed += (s, e) => events.Add("closed " + e.ProjectKey);

            ContextKey created = projects.Create(runtime);
            MemoryStream saved = new MemoryStream();
            projects.Save(created, saved);
            // The stream is rewound so that Load reads from the start of what Save wrote.
            saved.Position = 0;
            ContextKey loaded = projects.Load(runtime, saved);
            projects.Close(created);

            // Save writes this fixed text whatever the project holds.
            Assert.Equal("Dummy TPE Project", Encoding.ASCII.GetString(saved.ToArray()));
            Assert.Equal(ProjectStatus.Waiting, projects.GetProject(loaded).Status);
            Assert.Equal(runtime, projects.GetProject(loaded).RuntimeKey);
            // Closing the first project leaves only the loaded one, which has its own new key.
            Assert.Equal(new ContextKey[] { loaded }, projects.Enumerate());
            Assert.Equal(new string[] { "created " + created, "created " + loaded, "closing " + created, "closed " + created }, events);
        }

        [Fact]
        public void PersistableSectionSavesItsProjectAndLoadsANewOne()
        {
            IProjectService projects = myRoot.Services.Get<IProjectService>();
            ContextKey runtime = ContextKey.GenerateKey();
            ContextKey project = projects.Create(runtime);
            MemoryStream saved = new MemoryStream();

            // A section made for a project saves it, and a section taken for a runtime creates a
            // new project when it deserializes.
            projects.CreatePersistableSection(project).Serialize(saved, null);
            saved.Position = 0;
            ITpePersistableSection loading = (ITpePersistableSection)projects.GetPersistableSection(runtime);
            loading.Deserialize(saved, null);

            // 17 is the length of the fixed saved text: 5 + 1 + 3 + 1 + 7 characters.
            Assert.Equal(17, saved.Length);
            Assert.True(projects.Contains(loading.Key));
            Assert.NotEqual(project, loading.Key);
            // A section made with a null project fails only when it serializes, not when it is
            // created.
            Assert.Throws<InvalidOperationException>(() => projects.CreatePersistableSection(null).Serialize(saved, null));
        }

        [Fact]
        public void CompositionChecksItsArgumentsBeforeRefusing()
        {
            ICompositionService composition = myRoot.Services.Get<ICompositionService>();

            // Given the same null argument, GetFields is expected to throw ArgumentNullException
            // and GetContainers NotSupportedException.
            Assert.Throws<ArgumentNullException>(() => composition.GetFields(new ProjectContext(), null));
            Assert.Throws<NotSupportedException>(() => composition.GetContainers(new ProjectContext(), null));
        }

        [Fact]
        public void AddressServiceGivesBackTheObjectUntilReleased()
        {
            object addressed = new object();

            string address = LocalAddressService.GetAddress(addressed);

            Assert.Same(addressed, LocalAddressService.GetObject<object>(address));
            // Asking for the address with the wrong type yields null instead of throwing.
            Assert.Null(LocalAddressService.GetObject<string>(address));
            // Releasing returns true and drops the mapping, so the address no longer resolves.
            Assert.True(LocalAddressService.ReleaseObject(addressed));
            Assert.Null(LocalAddressService.GetObject<object>(address));
        }
    }
}

/*
 * Starts the individual program in a separate application domain for each test, then checks its
 * shell, its root work item and the errors it sends to the host. InProgram builds each domain from
 * a program folder and a configuration file. It hands the test delegate over through domain data,
 * runs it with RunTest inside the domain, and turns a recorded failure back into an exception
 * outside. Tests call Start first, which fills the host slots and starts the shell, and then use
 * the root work item's return, project and session calls. Helper folders come from NewFolder and
 * are removed by Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IndividualHost;
using Intuit.Dalvevik.Tax.Individual;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.IDImport;
using Xunit;

namespace Client.Tests.Individual
{
    /// <summary>
    /// IndividualShellApp is a process-wide singleton, so each test starts the program in its own application
    /// domain: the program folder bin/ (or a copy of it made of links, with a file left out or replaced) and
    /// the example host's signed configuration file. SendWtaError reaches the host stand-in (libTTax.exe.so),
    /// which appends "code TAB message" lines to the file TTAX_ERROR_LOG names.
    /// </summary>
    public class IndividualShellAppTests : IDisposable
    {
        /// <summary>
        /// Static fields are set up again in every application domain, so inside a test domain this
        /// is that domain's ApplicationBase, which may be a copy made by ProgramFolderWithout.
        /// </summary>
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string HostConfig = Path.Combine(ProgramFolder, "IndividualHost.exe.config");

        /// <summary>
        /// Holds the folders made in the current domain. Folders made inside a test domain go into
        /// that domain's own list, which is never cleared, but they lie under its scratch folder,
        /// which sits in the outer list and is deleted with it.
        /// </summary>
        private static readonly List<string> myFolders = new List<string>();

        /// <summary>A new temporary folder; inside a test's domain it lies in that test's scratch folder.</summary>
        private static string NewFolder()
        {
            // InProgram sets Scratch only on test domains; elsewhere GetData returns null and the
            // system temporary folder is used. The random name keeps the folders of different
            // calls apart.
            string dir = Path.Combine((string)AppDomain.CurrentDomain.GetData("Scratch") ?? Path.GetTempPath(),
                "individual-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            myFolders.Add(dir);
            return dir;
        }

        public void Dispose()
        {
            // Deletes each folder with its contents; the list is static, so clearing it keeps a
            // later test instance from deleting the same folders again.
            foreach (string dir in myFolders)
                Directory.Delete(dir, true);
            myFolders.Clear();
        }

        /// <summary>A copy of the program folder without the file or folder named, which the test may replace.</summary>
        private static string ProgramFolderWithout(string name)
        {
            string dir = NewFolder();
            foreach (string file in Directory.GetFiles(ProgramFolder, "*", SearchOption.AllDirectories))
            {
                // Gives the path below the program folder whether or not the base directory ends
                // with a separator; for a file content/a.xml below the folder it gives
                // content/a.xml.
                string relative = file.Substring(ProgramFolder.Length).TrimStart(Path.DirectorySeparatorChar);
                // Only the first segment is compared, so naming a folder leaves out everything
                // below it, while naming a file leaves out only a file at the top level: with name
                // content, content/a.xml is skipped but data/content is copied.
                if (relative.Split(Path.DirectorySeparatorChar)[0] != name)
                {
                    // File.Copy does not create folders, so each file's parent folder is made
                    // first; CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, relative)));
                    File.Copy(file, Path.Combine(dir, relative));
                }
            }
            return dir;
        }

        /// <summary>Runs the test in a domain of its own; returns the lines SendWtaError wrote.</summary>
        private static string[] InProgram(string folder, string config, CrossAppDomainDelegate test)
        {
            // The scratch folder holds the error log and every folder the test makes inside the
            // domain.
            string scratch = NewFolder();
            string log = Path.Combine(scratch, "errors.log");
            // Environment variables belong to the process, so code in the new domain sees this log
            // path; it is set before the domain starts and cleared in the finally block.
            Environment.SetEnvironmentVariable("TTAX_ERROR_LOG", log);
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = folder;
            setup.ConfigurationFile = config;
            // The new domain loads assemblies from the given folder and reads the given
            // configuration file, so a test can start the program from a broken copy or with an
            // altered configuration.
            AppDomain domain = AppDomain.CreateDomain("IndividualShellAppTests", null, setup);
            try
            {
                domain.SetData("Scratch", scratch);
                // The delegate reaches the domain as domain data; RunTest reads it back under the
                // key Test.
                domain.SetData("Test", test);
                // DoCallBack runs the static RunTest inside the new domain, so the singleton
                // created there is separate from any other test's.
                domain.DoCallBack(RunTest);
                // RunTest stores the exception text under Failure; null means the test delegate
                // returned normally.
                string failure = (string)domain.GetData("Failure");
                if (failure != null)
                    throw new Xunit.Sdk.XunitException(failure);
            }
            finally
            {
                // Unloading in finally ends the domain and its singleton even when the test
                // failed, and the log variable is cleared for the next test.
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("TTAX_ERROR_LOG", null);
            }
            // The log is read only after the domain is gone; if no file exists, nothing was sent
            // to the host and an empty array is returned.
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        private static string[] InProgram(CrossAppDomainDelegate test)
        {
            // Runs in the unchanged program folder with the shipped signed configuration.
            return InProgram(ProgramFolder, HostConfig, test);
        }

        private static void RunTest()
        {
            // Any exception is caught here, so only its text, not the exception object, has to
            // cross back to the calling domain.
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("Test"))();
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData("Failure", e.ToString());
            }
        }

        /// <summary>The host's start: the stand-ins in the host's slots, then StartCab.</summary>
        private static HostStandIns Start()
        {
            // The slots are filled before StartCab, as in the host; Running confirms that the
            // start did not fail, unlike the cases in StartFailuresReachTheHostWithCodeTwo.
            HostStandIns host = Program.FillHostSlots();
            IndividualShellApp.Instance.StartCab();
            Assert.True(IndividualShellApp.Instance.Running);
            return host;
        }

        private static IndividualWorkItem Root
        {
            // Read anew on each use, so after Dispose it gives whatever RootWorkItem the instance
            // then holds.
            get { return IndividualShellApp.Instance.RootWorkItem; }
        }

        private static IContentAggregationService Sessions(IndividualWorkItem root)
        {
            // The content-aggregation service comes from the root's late-load services; its
            // Enumerate lists the keys of the open sessions.
            return root.LateLoadServices.Get<IContentAggregationService>();
        }

        [Fact]
        public void StartCabSucceedsAndLeavesNoSessionOpen()
        {
            string[] errors = InProgram(() =>
            {
                // A plain start opens neither a session nor a project and writes no line to the
                // error log.
                Start();
                IndividualWorkItem root = Root;
                Assert.Empty(Sessions(root).Enumerate());
                Assert.Empty(root.LateLoadServices.Get<IProjectService>().Enumerate());
            });
            Assert.Empty(errors);
        }

        [Fact]
        public void StartFailuresReachTheHostWithCodeTwo()
        {
            // Shared by the three starts below; each must end with Running false and exactly one
            // log line with code 2.
            CrossAppDomainDelegate start = () =>
            {
                Program.FillHostSlots();
                IndividualShellApp.Instance.StartCab();
                Assert.False(IndividualShellApp.Instance.Running);
            };

            // Without the content folder, the start fails on the content path.
            Assert.Equal(new[] { "2\tInvalid Tax Content Path; Please re-install TurboTax" },
                InProgram(ProgramFolderWithout("content"), HostConfig, start));

            string config = Path.Combine(NewFolder(), "IndividualHost.exe.config");
            // Adding a space after the catalog name changes the configuration text, so its
            // signature no longer matches, and the message names the altered file's path.
            File.WriteAllText(config, File.ReadAllText(HostConfig).Replace("LateLoadProfileCatalog.xml", "LateLoadProfileCatalog.xml "));
            Assert.Equal(new[] { "2\tThe signature for the file \"" + config + "\" is invalid. Please reinstall the application." },
                InProgram(ProgramFolder, config, start));

            string folder = ProgramFolderWithout("Intuit.Dalvevik.Tax.Interview.dll");
            // The interview assembly exists but holds plain text, so loading the required
            // components fails.
            File.WriteAllText(Path.Combine(folder, "Intuit.Dalvevik.Tax.Interview.dll"), "not an assembly");
            Assert.Equal(new[] { "2\tCould not load required components of TurboTax; Please re-install TurboTax." },
                InProgram(folder, HostConfig, start));
        }

        [Fact]
        public void CreateReturnMakesOneSessionAndCloseReturnClosesIt()
        {
            InProgram(() =>
            {
                Start();
                IndividualWorkItem root = Root;
                // CreateReturn opens a session; a second call gives the same key without opening
                // another, and no project exists for that key yet.
                ContextKey key = root.CreateReturn();
                Assert.Equal(new[] { key }, Sessions(root).Enumerate());
                Assert.Equal(key, root.CreateReturn());
                Assert.False(root.LateLoadServices.Get<IProjectService>().Contains(key));

                // CloseReturn closes the one session, leaving none open.
                root.CloseReturn();
                Assert.Empty(Sessions(root).Enumerate());
            });
        }

        [Fact]
        public void SaveProjectThenLoadProjectKeepTheProject()
        {
            InProgram(() =>
            {
                Start();
                IndividualWorkItem root = Root;
                string dir = NewFolder();
                string saved = Path.Combine(dir, "saved.prj"), again = Path.Combine(dir, "again.prj");
                File.WriteAllText(saved, "a project of the host");

                // Without installed features (no runtime) the project's bytes are kept as they are, until the
                // return closes.
                root.LoadProject(saved);
                root.SaveProject(again);
                Assert.Equal(File.ReadAllBytes(saved), File.ReadAllBytes(again));
                // After CloseReturn nothing is left to save, and SaveProject still writes the
                // file, now empty, without throwing.
                root.CloseReturn();
                root.SaveProject(again);
                Assert.Equal(0, new FileInfo(again).Length);
            });
        }

        /// <summary>Starts the shipped interview in the session and gives its name field.</summary>
        private static CavControl NameField(IContentAggregationService sessions, ContextKey key)
        {
            // The flow address interview starts the shipped interview in the given session.
            FlowContext flow = new FlowContext();
            flow.Address = "interview";
            sessions.StartFlow(key, flow);
            ActionContext reload = new ActionContext();
            reload.Type = ActionType.ReloadView;
            CavView view = sessions.GetCurrentView(key, new ViewCategoryContext("Interview"), reload).CavView;
            // The field is searched among the view's own controls and those of its sub views;
            // SubViews may be null, and Single throws unless exactly one control has the id
            // nameField.
            return view.Controls.Concat((view.SubViews ?? new CavSubView[0]).SelectMany(v => v.Controls)).Single(c => c.Id == "nameField");
        }

        [Fact]
        public void SaveCavSessionThenLoadCavSessionKeepTheAnswers()
        {
            InProgram(() =>
            {
                Start();
                IndividualWorkItem root = Root;
                IContentAggregationService sessions = Sessions(root);
                ContextKey key = root.CreateReturn();
                ValueContext name = new ValueContext();
                // The value is set through the address the reloaded view reports for the field.
                name.ValueAddress = NameField(sessions, key).Address;
                sessions.SetValue(key, name, "Ada");
                string file = Path.Combine(NewFolder(), "interview.cav");
                root.SaveCavSession(file);
                // Closing after the save means the later load has to rebuild the session from the
                // file alone.
                root.CloseReturn();

                root.LoadCavSession(file);
                // Enumerate().Single() finds the loaded session whatever key it has, and fails
                // unless exactly one session is open.
                Assert.Equal("Ada", NameField(sessions, sessions.Enumerate().Single()).Value);
            });
        }

        [Fact]
        public void TransferReportsWhyItCannotImport()
        {
            InProgram(() =>
            {
                HostStandIns host = Start();
                IndividualWorkItem root = Root;
                // A host value is set first, so the transfer has data to export.
                host.TpsData.SetValue("Demo.Name", null, "Ada");

                InvalidOperationException none = Assert.Throws<InvalidOperationException>(
                    () => root.TransfersController.UpdateTpeDataModelFromTpsDataModel("Individual.1040"));
                // With no project, the transfer stops at once with InvalidOperationException.
                Assert.Contains("No Tpe Project Exists", none.Message);

                // Creating a project for a new runtime key removes the first reason, and the
                // second call then fails with a different exception type.
                ContextKey runtime = Program.CreateRuntime();
                root.LateLoadServices.Get<IProjectService>().Create(runtime);
                // The local project service imports nothing; the export and its transform ran before it.
                Assert.Throws<NotSupportedException>(
                    () => root.TransfersController.UpdateTpeDataModelFromTpsDataModel("Individual.1040"));
            });
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Yields every control below the parent, each one before its own children, so a match
            // at any depth is found.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void TheHostWindowShowsTheFormsScreenAndTheDonationLookup()
        {
            InProgram(() =>
            {
                HostStandIns host = Start();
                Root.CreateReturn();
                Program.CreateRuntime();
                using (HostWindow window = new HostWindow(host))
                {
                    // CreateControl builds the window's child controls without showing the window,
                    // which is enough to count the views in it.
                    window.CreateControl();
                    // Exactly one forms view and one deductions valuation view must be present in
                    // the whole control tree.
                    Assert.Single(Descendants(window).OfType<IContentAggregationViewForms>());
                    Assert.Single(Descendants(window).OfType<IDeductionsValuationView>());
                }
                // The host's shutdown after its window is gone.
                Root.CloseReturn();
                // Disposing the shell app tears down the root work item, which leaves it with no
                // items.
                IndividualShellApp.Instance.Dispose();
                Assert.Empty(Root.Items);
            });
        }

        [Fact]
        public void GetIsDirtyAnswersAndDisposeTearsTheRootWorkItemDown()
        {
            InProgram(() =>
            {
                Start();
                IndividualWorkItem root = Root;
                // Right after the start, GetIsDirty answers true and the root work item already
                // holds items.
                Assert.True(IndividualShellApp.Instance.GetIsDirty());
                Assert.NotEmpty(root.Items);

                // Dispose empties the same root object that was read before it, and disposes the
                // shell.
                IndividualShellApp.Instance.Dispose();
                Assert.Empty(root.Items);
                Assert.True(IndividualShellApp.Instance.Shell.IsDisposed);
            });
        }
    }
}

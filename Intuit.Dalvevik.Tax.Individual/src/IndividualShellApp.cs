using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Map.Security;
using Intuit.Dalvevik.Wte.Kernel;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Primary.Config;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Primary.Xml;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.Services;

namespace Intuit.Dalvevik.Tax.Individual
{
    /// <summary>
    /// Process-wide singleton that starts the composite UI inside the native host and reports
    /// startup failures to it.
    /// </summary>
    public class IndividualShellApp : UserControlShellApplication<IndividualWorkItem, IndividualAppForm>
    {
        private static readonly IndividualShellApp instance = new IndividualShellApp();
        /// <summary>
        /// Error codes passed to SendWtaError: 1 is a general startup exception and 2 is an error
        /// that shuts startup down.
        /// </summary>
        private const int kStartupException = 1;
        private const int kStartupErrorShutdown = 2;

        private bool myRunning;

        // Class for handling of assembly signing
        private static FileSignatureHandler myFileSignatureHandler = new FileSignatureHandler();

        // object to lock for thread safety
        private static readonly object padlock = new object();

        /// <summary>
        /// Returns the single instance of the IndvidualShellApp class.
        /// </summary>
        public static IndividualShellApp Instance
        {
            // The instance is created once in the static initializer, so the lock only orders this
            // read against other locked sections.
            get
            {
                IndividualShellApp returnValue;
                // make sure this code block is exclusively accessed synchronously by locking on an 
                // object that is not exposed externally
                lock (padlock)
                {
                    returnValue = instance;
                }

                return returnValue;
            }
        }


        /// <summary>
        /// Set whether the run of the application has been started or not
        /// </summary>
        public bool Running
        {
            // Set to true only after base.Run succeeds, so it tells whether the framework services
            // are up.
            get
            {
                bool returnValue;
                //make sure this code block is exclusively accessed synchronously by locking on an 
                // object that is not exposed externally
                lock (padlock)
                {
                    returnValue = myRunning;
                }
                return (returnValue);
            }
            set
            {
                //make sure this code block is exclusively accessed synchronously by locking on an 
                // object that is not exposed externally
                lock (padlock)
                {
                    myRunning = value;
                }
            }
        }

        /// <summary>
        /// External interface for starting the CAB Individual app
        /// </summary>
        public void StartCab()
        {
            SpcfSystem.RunningAsPlatformVersionString = "2.0";
            // To prevent errors if an error occurs on the background thread, UI thread load or 
            // when loading subsequent dialogs a MessageBox will be shown first to pint the user to an application error
            Application.ThreadException += ThreadExceptionFunction;

            try
            {
                //Tests the config file signature
                myFileSignatureHandler.VerifySignature(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            }
            catch (InvalidSignatureException e)
            {
                SendStartupExceptionToCore(e, e.Message, kStartupErrorShutdown);
                return;
            }

            // start CAB in the foreground if Visualizer element exists (eg debug mode)
            // otherwise start CAB in background thread.
            object section = System.Configuration.ConfigurationManager.GetSection("CompositeUI");
            SettingsSection settingsSection = section as SettingsSection;

            // A section that is missing or of the wrong type counts as having no visualizer, so
            // startup goes to the background thread.
            if (settingsSection != null && settingsSection.Visualizer != null &&
                settingsSection.Visualizer.Count > 0)
            {
                Logger.Instance().Info("Configuration includes a Visualizer; CAB startup proceeding in forground thread");
                StartCab(false);
                return;
            }

            Logger.Instance().Info("CAB startup proceeding in background thread");
            // Start the CAB program -- must be done in a background thread if any object showing an MDI interface needs to be shown
            Thread cabThread = new Thread(StartCabInBackground);
            cabThread.Priority = ThreadPriority.BelowNormal;
            cabThread.IsBackground = true;
            cabThread.Start();
        }

        /// <summary>
        /// Check to see if the IndividualData dataset is Dirty
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public bool GetIsDirty()
        {
            return RootWorkItem.GetIsDirty();
        }

        /// <summary>
        /// Returns true only when the content directory from the local adapter configuration exists
        /// on disk.
        /// </summary>
        private static bool ConfigPathExists()
        {
            bool returnValue = false;

            ISpcfConfiguration fwConfiguration = SpcfConfigurationManager.Instance.GetConfiguration(
                ConfigurationStrings.LocalAdapterConfigurationModuleName);

            string contentPath = fwConfiguration.GetString(ConfigurationStrings.LocalAdapter.CateViewContentPathEntryId);
            string fullPath = PathFinder.CombineWithAbsolutePathOfCallingAssembly(contentPath);
            // This overwrites the result of the line above, so the path is resolved from the
            // execution path.
            fullPath = PathFinder.GetCompleteExecutionPath(contentPath);
            if (Directory.Exists(fullPath))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Logs the exception, its inner messages and its stack trace, then passes the code and
        /// message to the native host.
        /// </summary>
        private static void SendStartupExceptionToCore(Exception exceptionToThrow, string messageToCore, int error)
        {
            StringBuilder exceptionInfo = new StringBuilder("A dual-stack UI IndividualShellApp exception occurred");
            exceptionInfo.Append(".\r\n\r\n");
            // A null exception means startup succeeded, so nothing is logged or sent.
            if (exceptionToThrow != null)
            {
                exceptionInfo.Append(exceptionToThrow.Message);
                Exception innerException = exceptionToThrow.InnerException;
                while (innerException != null)
                {
                    exceptionInfo.AppendFormat("\r\n{0}", innerException.Message);
                    innerException = innerException.InnerException;
                }

                exceptionInfo.AppendFormat("\r\n\r\nStack Trace:\r\n{0}", exceptionToThrow.StackTrace);

                Logger.Instance().Fatal(exceptionInfo.ToString());

                // The fixed user messages are sent when they are set, and the full exception text
                // is sent otherwise.
                if (string.IsNullOrEmpty(messageToCore))
                {
                    messageToCore = exceptionInfo.ToString();
                }


                NativeMethods.SendWtaError(error, messageToCore);
            }
        }

        /// <summary>
        /// Checks the module catalog signature once the shell exists and before any modules load
        /// from it. A failure throws out of the run.
        /// </summary>
        protected override void AfterShellCreated()
        {
             base.AfterShellCreated();

             FileCatalogModuleEnumerator fileCatalogEnumerator =
                RootWorkItem.Services.Get<IModuleEnumerator>() as FileCatalogModuleEnumerator;

             if (fileCatalogEnumerator != null)
             {
                  // Catalog paths are resolved against the execution path, the same way as the
                  // content path.
                  myFileSignatureHandler.VerifySignature(PathFinder.GetCompleteExecutionPath(fileCatalogEnumerator.CatalogFilePath));
             }
        }


        /// <summary>
        /// eg See MSDN "ms-help://MS.VSCC.v90/MS.MSDNQTR.v90.en/dnforms/htm/hosting_a_composite_ui_application.htm" for out to start.
        /// If running on a background thread, any exceptions must be caught and marshaled for 
        /// throwing on the UI thread.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Marshaling exceptions to the core side to get handled.")]
        private void StartCab(bool isInBackgroundThread)
        {
            // Holding the lock for the whole startup makes Running and Instance wait until startup
            // ends.
            lock (padlock)
            {
                Exception exceptionToThrow = null;
                string messageToCore = "";

                StringBuilder exceptionInfo = new StringBuilder("A dual-stack UI IndividualShellApp exception occurred");
                if (isInBackgroundThread)
                {
                    exceptionInfo.Append(" in background startup thread");
                }

                exceptionInfo.Append(".\r\n\r\n");

                // These values default to starting CAB. The core side will display the notification window.
                int errorOccurredAtLevel = kStartupException;

                // 
                // Check for Config Path Exists
                //
                try
                {
                    if (!ConfigPathExists())
                    {
                        // The missing content path is reported directly, since the return skips
                        // the shared reporting at the end.
                        NativeMethods.SendWtaError(kStartupErrorShutdown,
                                                   "Invalid Tax Content Path; Please re-install TurboTax");
                        return;
                    }

                    DateTime startTime = DateTime.Now;

                    //run CAB first (needed for service finder / localization utilities
                    base.Run();

                    // Set before the return is created, so other threads see the app as running
                    // while the screens preload.
                    Running = true;

                    // create empty return (and all domains under new return)
                    RootWorkItem.CreateReturn();

                    // by using the master UC -- we pre-load all UI controls
                    EasyStepUserControl master = new EasyStepUserControl();
                    // The control is built only to load the UI types and then thrown away.
                    master.Destroy();
                    master.Dispose();

                    // close the return that we created earlier
                    RootWorkItem.CloseReturn();

                    DateTime endingTime = DateTime.Now;
                    Logger.Instance().Debug("StartThread in " +
                                            endingTime.Subtract(startTime).TotalSeconds + " seconds.");
                }

                //
                // Identify and catch any known errors
                //
                catch (ContentAggregationSessionException e)
                {
                    errorOccurredAtLevel = kStartupErrorShutdown;
                    exceptionToThrow = e;
                    messageToCore = "Invalid Tax Content Data; Please re-install TurboTax";
                }
                catch (SpcfInvalidXmlException e)
                {
                    errorOccurredAtLevel = kStartupErrorShutdown;
                    exceptionToThrow = e;
                    messageToCore = "Invalid Tax Content Data; Please re-install TurboTax";
                }
                catch (ModuleLoadException e)
                {
                    errorOccurredAtLevel = kStartupErrorShutdown;
                    exceptionToThrow = e;
                    messageToCore = "Could not load required components of TurboTax; Please re-install TurboTax.";
                }

                //
                // Check for CAV Content exceptions
                //
                catch (Exception e)
                {
                    exceptionToThrow = e;
                    Exception tempEx = e;

                    while (tempEx != null)
                    {
                        // The exact type is matched here, so subclasses of these exceptions keep
                        // code 1.
                        if (tempEx.GetType() == typeof(CavContentException))
                        {
                            errorOccurredAtLevel = kStartupErrorShutdown;
                            exceptionToThrow = tempEx;
                            messageToCore = "Invalid Tax Content Data; Please re-install TurboTax";
                            break;
                        }

                        if (tempEx.GetType() == typeof(InvalidSignatureException))
                        {
                            errorOccurredAtLevel = kStartupErrorShutdown;
                            exceptionToThrow = tempEx;
                            // A signature failure passes its own message to the host.
                            messageToCore = tempEx.Message;
                            break;
                        }

                        tempEx = tempEx.InnerException;
                    }
                }

                //
                // Marshal any errors to the core side
                //
                SendStartupExceptionToCore(exceptionToThrow, messageToCore, errorOccurredAtLevel);
            }
        }

        private void StartCabInBackground()
        {
            StartCab(true /* isInBackgroundThread */);
        }

        protected override void Start()
        {
            base.Start();
        }

        // If any exceptions get caused later on the UI thread (still in this appdomain) then show the dialog first

        private void ThreadExceptionFunction(object sender, ThreadExceptionEventArgs e)
        {
            string exceptionInfo =
                "A dual-stack UI IndividualShellApp exception occurred. Exception will be re-thrown.\r\n\r\n";
            exceptionInfo += e.Exception.Message + "\r\n\r\nStack Trace:\r\n" + e.Exception.StackTrace;
            Logger.Instance().Log(SpcfLevel.Fatal, exceptionInfo);

            // Rethrow the exception anyway, if the core is already in the 
            // appdomain of the hosted form then the core will handle the exception.
            // But if the background interface is already showing then error loading.
            throw e.Exception;
        }

        internal class NativeMethods
        {
            /// <summary>
            /// Calls the error entry point exported by the host executable, so it works only inside
            /// that process.
            /// </summary>
            [DllImport("TTax.exe")]
            internal static extern void SendWtaError(int code, string message);

            private NativeMethods()
            {
            }
        }
    }
}

using System;

using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability {
    /// <summary>
    /// Static facade over one lazily created platform instance; every public member calls
    /// Initialize first.
    /// </summary>
    public abstract class SpcfSystem {
        /// <summary>
        /// Shared by all callers; created on the first use of any static member.
        /// </summary>
        protected static SpcfSystem sSystem = null;
        protected abstract String DoGetNewLine();
        protected abstract String DoGetUserName();
        protected abstract String DoGetFileSeparator();
        protected abstract String DoGetPathSeparator();
        protected abstract String DoGetCurrentDirectory();
        protected abstract void DoExit(int exitCode);
        protected abstract void DoGC();

        protected abstract String DoReadConsoleLine();
        protected abstract bool DoIsJavaPlatform();
        protected abstract void DoSystemWriteError(String strError);
        protected abstract void DoSystemWriteOut(String strOut);
        protected abstract String DoGetCommonDirectory(SpcfCommonDirectoryEnum commonDirectory);
        protected abstract String DoGetOSArchitecture();
        protected abstract String DoGetOSName();
        protected abstract String DoGetOSVersion();
        protected abstract String DoGenerateGUID();
        protected abstract String DoGetCurrentProcessID();
        public abstract SpcfVersion DoGetPlatformVersion();
        public abstract SpcfVersion DoGetRunningAsPlatformVersion();
        public abstract String DoGetRunningAsPlatformVersionString();
        public abstract void DoSetRunningAsPlatformVersion(SpcfVersion sv);
        public abstract void DoSetRunningAsPlatformVersionString(String sv);
        protected abstract void DoRedirectConsoleError();
        protected abstract void DoSetBackConsoleError();
        protected abstract void DoRedirectConsoleOut();
        protected abstract void DoSetBackConsoleOut();

        /// <summary>
        /// The null check carries no lock, so concurrent first calls may each create an instance
        /// and the last assignment wins.
        /// </summary>
        protected static void Initialize() {
            if (sSystem == null) {
                sSystem = SpcfFactory.Instance.CreateSystem();
            }
        }

        /// <summary>
        /// Forwarded to the platform implementation, so whether the process ends is up to that
        /// implementation.
        /// </summary>
        public static void Exit(int exitCode) {
            Initialize();
            sSystem.DoExit(exitCode);
        }

        public static void Gc() {
            Initialize();
            sSystem.DoGC();
        }

        public static String ReadConsoleLine() {
            Initialize();
            return sSystem.DoReadConsoleLine();
        }

        /// <summary>
        /// Lets shared code branch on the running platform without referencing platform types.
        /// </summary>
        public static bool IsJavaPlatform() {
            Initialize();
            return sSystem.DoIsJavaPlatform();
        }

        public static void SystemWriteError(String strError) {
            Initialize();
            sSystem.DoSystemWriteError(strError);
        }

        public static void SystemWriteOut(String strOut) {
            Initialize();
            sSystem.DoSystemWriteOut(strOut);
        }

        public static String GetCommonDirectory(SpcfCommonDirectoryEnum commonDirectory) {
            Initialize();
            return sSystem.DoGetCommonDirectory(commonDirectory);
        }


        /// <summary>
        /// Marked obsolete; calls still reach the platform implementation.
        /// </summary>
        [Obsolete()]
        public static String GenerateGUID() {
            Initialize();
            return sSystem.DoGenerateGUID();
        }


        /// <summary>
        /// Returns a new instance from the factory, separate from the shared one used by the static
        /// members.
        /// </summary>
        public static SpcfSystem CreateInstance() {
            return SpcfFactory.Instance.CreateSystem();
        }

        /**
         * Redirects subsequent console error output.
         */
        public static void RedirectConsoleError() {
            Initialize();
            sSystem.DoRedirectConsoleError();
        }

        /**
         * Resets console error output so information goes to the console again.
         */
        public static void SetBackConsoleError() {
            Initialize();
            sSystem.DoSetBackConsoleError();
        }

        /**
         * Redirects subsequent console standard output.
         */
        public static void RedirectConsoleOut() {
            Initialize();
            sSystem.DoRedirectConsoleOut();
        }

        /**
         * Resets console standard output so information goes to the console again.
         */
        public static void SetBackConsoleOut() {
            Initialize();
            sSystem.DoSetBackConsoleOut();
        }


        /**
         * Retrieves the {@link SpcfVersion} of the core portability module being
         * used at run time.
         * @return a possibly null value.
         */
        public static SpcfVersion PlatformVersion {
            get {
                Initialize();
                return sSystem.DoGetPlatformVersion();
            }
        }

        /**
         * Retrieves the {@link SpcfVersion} of the portability suite, this program
         * is running as.
         * @return a possibly null value.
         */
        public static SpcfVersion RunningAsPlatformVersion {
            // Setting this changes the value seen by every caller in the process.
            set {
                Initialize();
                sSystem.DoSetRunningAsPlatformVersion(value);
            }
            get {
                Initialize();
                return sSystem.DoGetRunningAsPlatformVersion();
            }
        }

        /**
         * Retrieves the version string of the portability suite, this program is
         * running as.
         * @return a possibly null value.
         */
        public static String RunningAsPlatformVersionString {
            set {
                Initialize();
                sSystem.DoSetRunningAsPlatformVersionString(value);
            }
            get {
                Initialize();
                return sSystem.DoGetRunningAsPlatformVersionString();
            }
        }

        /// <summary>
        /// Get New Line property.
        /// </summary>
        /// <value>String</value>
        public static String NewLine {
            get {
                Initialize();
                return sSystem.DoGetNewLine();
            }
        }

        /// <summary>
        /// Get User Name.
        /// </summary>
        /// <value>String</value>
        public static String UserName {
            get {
                Initialize();
                return sSystem.DoGetUserName();
            }
        }

        /// <summary>
        /// Get File Separator property.
        /// </summary>
        /// <value>String</value>
        public static String FileSeparator {

            get {
                Initialize();
                return sSystem.DoGetFileSeparator();
            }
        }

        /// <summary>
        /// Get Path Separator proerty.
        /// </summary>
        /// <value>String</value>
        public static String PathSeparator {
            get {
                Initialize();
                return sSystem.DoGetPathSeparator();
            }
        }
        /// <summary>
        /// Get Current Directory path.
        /// </summary>
        /// <value>String</value>
        public static String CurrentDirectory {
            get {
                Initialize();
                return sSystem.DoGetCurrentDirectory();
            }
        }
        /// <summary>
        /// Get OS Architecture.
        /// </summary>
        /// <value>String</value>
        public static String OSArchitecture {
            get {
                Initialize();
                return sSystem.DoGetOSArchitecture();
            }
        }

        /// <summary>
        /// Get OS name.
        /// </summary>
        /// <value>String</value>
        public static String OSName {
            get {
                Initialize();
                return sSystem.DoGetOSName();
            }
        }

        /// <summary>
        /// Get OS version.
        /// </summary>
        /// <value>String</value>
        public static String OSVersion {
            get {
                Initialize();
                return sSystem.DoGetOSVersion();
            }
        }

        /// <summary>
        /// Get Current Process.
        /// </summary>
        /// <value>String</value>
        public static String CurrentProcessID {
            get {
                Initialize();
                return sSystem.DoGetCurrentProcessID();
            }
        }
    }
}

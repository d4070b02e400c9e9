using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using System.Runtime.InteropServices;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    /// <summary>
    /// <para>Provide platform-specific definitions of static
    /// <c>SpcfSystem</c> methods.
    /// </para>
    /// <para>See the platform-specific files for more details.</para>
    /// </summary>
    public class SpcfSystemImpl: SpcfSystem
    {
        #region member variables

        /// <summary>
        /// Shared by every instance, and starts at "2.0" whatever is installed. Only
        /// DoSetRunningAsPlatformVersion changes it.
        /// </summary>
        protected static SpcfVersion runningAsPlatformVersion = new SpcfVersionImpl("2.0");
        #endregion

        #region operation overrides
        /// <summary>
        /// This method determine what version of .NET is installed 
        /// on this machine. It assumes that the framework of the 
        /// highest version is the latest.
        /// </summary>
        /// <remarks>
        /// This Function takes the information from an entry in the 
        /// registy of the machine and gets the version from there.
        /// </remarks>
        /// <returns>
        /// <para>
        /// If the versions the setup installed are 2.0.50727 and 3.0 
        /// only, it will return 3.0. If 2.0.50727 only is installed,
        /// will return 2.0 and so on.
        /// </para>
        /// </returns>
        public override SpcfVersion DoGetPlatformVersion()
        {
            // Registry.GetValue returns null when the key is missing, and the given default string
            // when only the value is missing. Neither equals 1, so both count as not installed.
            object install = Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727",
                "Install", "No such value name: Install");
            object installSuccess = Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\Setup",
                "InstallSuccess", "No such value name: InstallSuccess");

            // Check for Framework 3.0
            if (installSuccess != null && installSuccess.Equals(1))
            {
                // Checked before 2.0, so 3.0 is reported when both are installed. Null is returned
                // when neither is found.
                return new SpcfVersionImpl("3.0");
            }
            else
            {
                // Equals(1) matches only a boxed int, which is how a DWORD value comes back; a
                // string "1" would not match.
                if (install != null && install.Equals(1))
                {
                    return new SpcfVersionImpl("2.0");
                }
                // Install value not found, just return null //
                return null;                         
            }
        }

        /// <summary>
        /// This method returns the Framework that the JALRATO is running as.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method returns the Framework that the JALRATO is running as.
        /// </para>
        /// <para>
        /// Can return other versions other than 2.0 or 3.0
        /// </para>
        /// </remarks>
        /// <returns>
        /// <para>
        /// The SpcfVersion of the framework that the JALRATO is running as.
        /// </para>
        /// </returns>
        public override SpcfVersion DoGetRunningAsPlatformVersion()
        {
            // Reflects the last accepted set call, not the registry, and is "2.0" until then.
            return runningAsPlatformVersion;
        }

        /// <summary>
        /// This method returns the Framework that the JALRATO is running as.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method returns the Framework that the JALRATO is running as.
        /// </para>
        /// <para>
        /// Can return other versions other than 2.0 or 3.0
        /// </para>
        /// </remarks>
        /// <returns>
        /// <para>
        /// The SpcfVersion of the framework that the JALRATO is running as.
        /// </para>
        /// </returns>
        public override string DoGetRunningAsPlatformVersionString()
        {
            // Same value as DoGetRunningAsPlatformVersion in string form, e.g. "2.0".
            return runningAsPlatformVersion.ToString();
        }

        /// <summary>
        /// This method allows to set the Framework (2.0 or 3.0) that the JALRATO
        /// is running as.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method allows to set the Framework (2.0 or 3.0) that the JALRATO 
        /// is running as.
        /// </para>
        /// <para>
        /// This should be use in the cases that the user wants the JALRATO to 
        /// work for a specific Framework. If this method is not invoked,
        /// the JALRATO always runs as the highest (latest) Framework found
        /// in the host machine. It can not be set to 2.0 if the machine
        /// does not have 2.0 installed. Also it can not be set to 3.0 if 
        /// the maching does not have 3.0 installed.
        /// </para>
        /// </remarks>
        /// <param name="sv">
        /// Version of the framework that the JALRATO will be running as.
        /// Should be a SpcfVersion with sping either 2.0 or 3.0.
        /// </param>
        public override void DoSetRunningAsPlatformVersion(SpcfVersion sv)
        {
            //// Checking that 3.0 is installed if they are setting the value to 3.0
            if ((SpcfSystem.PlatformVersion == null || !SpcfSystem.PlatformVersion.ToString().Equals("3.0")) &&
                    sv.ToString().Equals("3.0"))
                throw new SpcfInvalidOperationException("Cannot set the Running As Platform Version to 3.0"
                    + " while the Platform Version is not 3.0. .Net 3.0 needs to be installed"
                    + " in the system in order to set the Running As Platform Version to 3.0");

            //// Only accepting versions 3.0 and 2.0
            if (sv.ToString().Equals("2.0") || sv.ToString().Equals("3.0"))
                runningAsPlatformVersion = sv;
            else
                throw new SpcfInvalidOperationException("Cannot set the Running As Platform Version to other than"
                        + " 2.0 or 3.0");
        }

        /// <summary>
        /// This method allows to set the Framework (2.0 or 3.0) that the JALRATO
        /// is running as.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method allows to set the Framework (2.0 or 3.0) that the JALRATO 
        /// is running as.
        /// </para>
        /// <para>
        /// This should be use in the cases that the user wants the JALRATO to 
        /// work for a specific Framework. If this method is not invoked,
        /// the JALRATO always runs as the highest (latest) Framework found
        /// in the host machine. It can not be set to 2.0 if the machine
        /// does not have 2.0 installed. Also it can not be set to 3.0 if 
        /// the maching does not have 3.0 installed.
        /// </para>
        /// </remarks>
        /// <param name="sv">
        /// Version of the framework that the JALRATO will be running as.
        /// Should be a SpcfVersion with sping either 2.0 or 3.0.
        /// </param>
        public override void DoSetRunningAsPlatformVersionString(string sv)
        {
            // Goes through the same checks: only "2.0" and "3.0" are accepted, and "3.0" only
            // while PlatformVersion reads "3.0". Matching uses exact strings, so "3.0.0" is
            // rejected.
            DoSetRunningAsPlatformVersion(new SpcfVersionImpl(sv));
        }
        #endregion operation overrides

        #region implementations

        /// <summary>
        /// Implementation for the getNewLine method of the SpcfSystem
        /// </summary>
        /// <returns>
        /// The line feed string on this platform.
        /// </returns>
        protected override string DoGetNewLine()
        {
            // "\r\n" on Windows.
            return Environment.NewLine;
        }

        /// <summary>
        /// Implementation for the GetUserName method of the SpcfSystem
        /// </summary>
        /// <returns>
        /// The name of the current user on this platform.
        /// </returns>
        protected override string DoGetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Implementation for the getFileSeparator method of the SpcfSystem
        /// </summary>
        /// <returns>
        /// The file path separator on this platform.
        /// </returns>
        protected override string DoGetFileSeparator()
        {
            // '\' on Windows.
            char directorySeparator = System.IO.Path.DirectorySeparatorChar;
            return directorySeparator.ToString();
        }

        /// <summary>
        /// Implementation for the getPathSeparator method of the SpcfSystem
        /// </summary>
        protected override string DoGetPathSeparator()
        {
            // ';' on Windows, the separator between entries of PATH-style lists.
            char pathSeparator = System.IO.Path.PathSeparator;
            return pathSeparator.ToString();
        }

        /// <summary>
        /// Implementation for the getCurrentDirectory method of the SpcfSystem
        /// </summary>
        protected override string DoGetCurrentDirectory()
        {
            return Environment.CurrentDirectory;
        }

        /// <summary>
        /// Implementation for the exit method of the SpcfSystem
        /// </summary>
        /// <param name="exitCode">
        /// exit code to pass to system
        /// </param>
        protected override void DoExit(int exitCode)
        {
            // Ends the process, so this method does not return to its caller.
            Environment.Exit(exitCode);            
        }

        /// <summary>
        /// Implementation of the garbageCollect method of the SpcfSystem
        /// </summary>
        protected override void DoGC()
        {
            // Forces an immediate collection of all generations.
            System.GC.Collect();
        }

        /// <summary>
        /// Implementation of the read method of the SpcfSystem - 
        /// read a line off of stdin.
        /// <para>Will block until a complete line is read from stdin.</para>
        /// </summary>
        /// <returns>
        /// The line that was read from stdin
        /// </returns>
        protected override string DoReadConsoleLine()
        {
            // Returns null at end of input, e.g. when stdin is redirected from a file that has
            // been read through. Otherwise returns the line without its terminator.
            return System.Console.ReadLine();
        }
        
        /// <summary>
        /// Implementation for the IsJavaPlatform method of the SpcfSystem
        /// </summary>
        /// <returns>
        /// false
        /// </returns>
        protected override bool DoIsJavaPlatform()
        {
            return false;
        }

        /// <summary>
        /// Implementation of systemWrite method of the SpcfSystem
        /// </summary>
        /// <param name="strError">
        /// The string to write as a line to the error output stream.
        /// </param>
        protected override void DoSystemWriteError(string strError)
        {
            // Writes to whatever Console.Error currently is. While DoRedirectConsoleError is in
            // effect, the text goes into a StringWriter that nothing reads.
            System.Console.Error.WriteLine(strError);
        }

        /// <summary>
        /// Implementation of systemWrite method of the SpcfSystem
        /// </summary>
        /// <param name="strOut">
        /// The string to write as a line to the output stream.
        /// </param>
        protected override void DoSystemWriteOut(string strOut)
        {
            // Likewise follows Console.Out, including a redirect made by DoRedirectConsoleOut.
            System.Console.Out.WriteLine(strOut);
        }
        
        /// <summary>
        /// Implementation of getOSArchitecture
        /// </summary>
        /// <returns>
        /// operating system platform
        /// </returns>
        protected override string DoGetOSArchitecture()
        {
            // Gives the PlatformID name, e.g. "Win32NT" on Windows NT based systems.
            return Environment.OSVersion.Platform.ToString();
        }

        /// <summary>
        /// Implementation of getOsName
        /// </summary>
        /// <returns>
        /// operating system information
        /// </returns>
        protected override string DoGetOSName()
        {
            // Combines platform, version and service pack into one string.
            return Environment.OSVersion.ToString();
        }

        /// <summary>
        /// Implementation of getOsVersion
        /// </summary>
        /// <returns>
        /// operating system version information
        /// </returns>
        protected override string DoGetOSVersion()
        {
            return Environment.OSVersion.Version.ToString();
        }
        
        /// <summary>
        /// Implementation of getCommonDirectory
        /// </summary>
        /// 
        /// <param name="commonDirectory">
        /// The common directory, <see cref="SpcfCommonDirectoryEnum"/>.
        /// </param>
        /// <returns>
        /// The path to the common directory.
        /// </returns>
        protected override string DoGetCommonDirectory(SpcfCommonDirectoryEnum commonDirectory)
        {
            // Starts empty. Unknown values return "" directly, without going through
            // SpcfDirectoryImpl.
            string commonDirectoryPath = "";
            
            if (commonDirectory == SpcfCommonDirectoryEnum.UserApplicationData)
            {
                // This points at the roaming folder
                commonDirectoryPath = Environment.GetFolderPath(
                                Environment.SpecialFolder.ApplicationData);
            }
            else if (commonDirectory == SpcfCommonDirectoryEnum.AllUsersApplicationData)
            {
                commonDirectoryPath = Environment.GetFolderPath(
                                Environment.SpecialFolder.CommonApplicationData);
            }
            else if (commonDirectory == SpcfCommonDirectoryEnum.Temporary)
            {
                // GetTempPath ends with a directory separator.
                commonDirectoryPath = System.IO.Path.GetTempPath();
            }
            else if (commonDirectory == SpcfCommonDirectoryEnum.UserDocuments)
            {
                // The profile root, taken from the USERPROFILE environment variable. It is null if
                // the variable is unset.
                commonDirectoryPath = Environment.GetEnvironmentVariable("USERPROFILE");
            }
            else
            {
                return "";
            }
            // Every known folder is passed through SpcfDirectoryImpl, and its Path is what callers
            // get.
            return new SpcfDirectoryImpl(commonDirectoryPath).Path;
        }
        
        /// <summary>
        /// Implementation of generateGUID
        /// </summary>
        protected override string DoGenerateGUID()
        {
            // Default "D" format upper-cased: 36 characters in the form
            // XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX.
            return Guid.NewGuid().ToString().ToUpper();
        }
        
        /// <summary>
        /// Implementation of getCurrentProcessID
        /// </summary>
        protected override string DoGetCurrentProcessID()
        {
            // The process id in decimal, e.g. "4312".
            return Process.GetCurrentProcess().Id.ToString();
        }

        #region Console Utilities

        /// <summary>
        /// Captured once when the type is initialized, before any redirect made through this class.
        /// DoSetBackConsoleOut and DoSetBackConsoleError restore these writers. If something
        /// replaced the console writers before then, that replacement is what gets restored.
        /// </summary>
        private static TextWriter standardOutput = System.Console.Out;
        private static TextWriter standardError  = System.Console.Error;

        /// <summary>
        /// <para>Implementation of RedirectConsoleError</para>
        /// </summary>
        protected override void DoRedirectConsoleError()
        {
            // Each call installs a fresh StringWriter that nothing reads, so error output is
            // discarded. Redirects do not nest: one set-back restores the captured writer, however
            // many redirects came before.
            Console.SetError(new StringWriter());
        }

        /// <summary>
        /// <para>Implementation of SetBackConsoleError</para>
        /// </summary>
        protected override void DoSetBackConsoleError()
        {
            Console.SetError(standardError);
        }

        /// <summary>
        /// <para>Implementation of RedirectConsoleOut</para>
        /// </summary>
        protected override void DoRedirectConsoleOut()
        {
            // Same as DoRedirectConsoleError, for standard output.
            Console.SetOut(new StringWriter());
        }

        /// <summary>
        /// <para>Implementation of SetBackConsoleOut</para>
        /// </summary>
        protected override void DoSetBackConsoleOut()
        {
            Console.SetOut(standardOutput);
        }
        #endregion Console Utilities
        #endregion implementations
    }
}

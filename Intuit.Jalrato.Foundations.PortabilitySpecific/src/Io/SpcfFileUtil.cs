using System;
using System.IO;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    /// <summary>
    /// Copies files and folder trees. A missing source or a bad argument gives false. Path,
    /// directory and I/O failures are rethrown as SpcfIOException, and denied access as
    /// SpcfSecurityException.
    /// </summary>
    static class SpcfFileUtil
    {
        /// <summary>
        /// Copy an individual file.
        /// </summary>
        /// <param name="sourcePath">the filepath of the existing file to copy</param>
        /// <param name="targetPath">the filepath of the file to copy too</param>
        /// <returns>true if the file copy successful, else false</returns>
// ReSharper disable UnusedMethodReturnValue.Global
        public static Boolean CopyFile(String sourcePath, String targetPath)
// ReSharper restore UnusedMethodReturnValue.Global
        {
            if (!File.Exists(sourcePath))
            {
                // A missing source is reported as false, not as an exception.
                return false;
            }
            //C#, does not have a way to restrict the target from been over written,
            //so explicitly check since we use this to copy to new target.
            if (File.Exists(targetPath))
            {
                throw new SpcfFileAlreadyExistsException();
            }
            /*
            * File Copy Exception documentation
            * https://msdn.microsoft.com/en-us/library/b6yzc3yz%28v=vs.110%29.aspx
            * https://msdn.microsoft.com/en-us/library/k0kczzh7%28v=vs.110%29.aspx
            * Note checked exceptions that could be thrown.
            */
            if (Directory.Exists(sourcePath))
            {
                //do not try and do a copy when just a directory
                return false;
            }
            // ArgumentNullException must stay ahead of ArgumentException, and the not-found and
            // path-too-long catches ahead of IOException, because they derive from those types.
            // Otherwise C# rejects the later catch as unreachable.
            try
            {
                // Passing false for overwrite means a target that appears after the Exists check
                // makes the copy fail with IOException instead of being replaced.
                File.Copy(sourcePath, targetPath, false);
                return true;
            }
            catch (ArgumentNullException)    //C# specific
            {
                return false;
            }
            catch (ArgumentException)   //C# specific
            {
                return false;
            }
            catch (DirectoryNotFoundException e) //checked - must handle
            {
                throw new SpcfIOException(e);
            }
            catch (FileNotFoundException) //C# Specific
            {
                return false;
            }
            catch (PathTooLongException e) //checked - must handle
            {
                throw new SpcfIOException(e);
            }
            catch (UnauthorizedAccessException e) //checked - must handle
            {
                throw new SpcfSecurityException(e);
            }
            catch (NotSupportedException e) //checked - must handle
            {
                throw new SpcfIOException(e);
            }
            catch (IOException e) //checked - must handle
            {
                throw new SpcfIOException(e);
            }
         }

        /// <summary>
        /// Copy a directory to a different location.
        /// </summary>
        /// <param name="sourcePath">directory to copy</param>
        /// <param name="targetPath">the directory to copy to</param>
        /// <returns>true if copy successful, else false</returns>
        /// <remarks>Logic from  http://stackoverflow.com/questions/1232252/how-do-i-copy-an-entire-directory-of-files-into-an-existing-directory-using-c-sh  </remarks>
        public static bool CopyDirectory(String sourcePath, String targetPath)
        {
            /*
             * Directory Copy Exception documentation
             * https://msdn.microsoft.com/en-us/library/b6yzc3yz%28v=vs.110%29.aspx
             * https://msdn.microsoft.com/en-us/library/k0kczzh7%28v=vs.110%29.aspx
             * Note checked exceptions that could be thrown.
             */
            try
            {
                // A missing source returns false before anything is created under the target.
                if (!Directory.Exists(sourcePath))
                {
                    return false;
                }

                if (!Directory.Exists(targetPath))
                {
                    // CreateDirectory also creates any missing parent folders of the target.
                    Directory.CreateDirectory(targetPath);
                }

                //create the sub directory structure first
                String[] directories = Directory.GetDirectories(sourcePath, "*",
                                                            SearchOption.AllDirectories);
                // Folders are made before any file is copied so that every file copy finds its
                // folder. Empty subfolders are recreated too.
                for (int x = 0; x < directories.Length; x++)
                {
                    // This keeps the part after the source root, without its leading separator.
                    // For example, source "C:\a" and entry "C:\a\b\c" give "b\c", which is
                    // combined with the target to make "C:\t\b\c".
                    var newDir = directories[x].Substring(sourcePath.Length)
                        .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    if (!Directory.Exists(Path.Combine(targetPath, newDir)))
                    {
                        Directory.CreateDirectory(Path.Combine(targetPath, newDir));
                    }
                }

                //now do copy of the files
                bool fileCopyAllSuccess = true;
                String[] files = Directory.GetFiles(sourcePath, "*",
                                                            SearchOption.AllDirectories);
                // The loop stops at the first file whose copy returns false. Files copied before
                // that point stay in the target.
                for (int x = 0; x < files.Length && fileCopyAllSuccess; x++)
                {
                    var newFile = files[x].Substring(sourcePath.Length)
                        .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    fileCopyAllSuccess = CopyFile(files[x], Path.Combine(targetPath, newFile));
                }
                return fileCopyAllSuccess;
            }
            catch (ArgumentNullException)   //C# only
            {
                return false;
            }
            catch (ArgumentOutOfRangeException)    //C# only
            {
                return false;
            }
            catch (ArgumentException)     //C# only
            {
                return false;
            }
            catch (DirectoryNotFoundException e)   //checked - must handle
            {
                throw new SpcfIOException(e);
            }
            catch (FileNotFoundException)   //C# only
            {
                return false;
            }
            catch (PathTooLongException e)     //checked - must handle
            {
                throw new SpcfIOException(e);
            }
            catch (UnauthorizedAccessException e)      //checked - must handle
            {
                throw new SpcfSecurityException(e);
            }
            catch (NotSupportedException e)      //checked - must handle
            {
                throw new SpcfIOException(e);
            }
            catch (IOException e)      //checked - must handle
            {
                throw new SpcfIOException(e);
            }
        }


        /// <summary>
        /// Get the full path of the file or directory.
        /// </summary>
        /// <param name="path">the  path to get the full path of</param>
        /// <returns>the full path</returns>
        public static String GetFullPath(String path)
        {
            // If Path.GetFullPath throws (null, empty or bad characters), the input is returned as
            // given, or "" for null. So the result is never null.
            String returnString = "";
            try
            {
                returnString = Path.GetFullPath(path);
            }
            catch (Exception)
            {
               if(path == null)
                    returnString = "";
               else
                    returnString = path;
            }
            //C# is inconsistent in keeping path separators so for consistency, removed any trailing path separators
            String fileSeparatorString = SpcfSystem.FileSeparator;
            // Every trailing separator is removed. With "\" as the separator, "C:\dir\\" becomes
            // "C:\dir" and "C:\" becomes "C:".
            while (returnString.EndsWith(fileSeparatorString))
            {
                returnString = returnString.Substring(0, returnString.Length - 1);
            }
            return returnString;
        }
    }
}

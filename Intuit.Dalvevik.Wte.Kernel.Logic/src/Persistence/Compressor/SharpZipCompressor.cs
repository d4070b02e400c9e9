/*
 * Packs a list of files into one zip archive and extracts either every entry or a single named
 * entry into a target folder, using the streams of the third-party zip library. Archives are flat:
 * packing drops each source's directory part, and unpacking strips any path from entry names, so
 * directory entries make unpacking fail. Both unpack paths first make sure the target folder
 * exists through CreateDirectory and build every output path with CreateFullName. Zip library
 * errors, folder creation errors and any failure inside the unpack loops reach callers as
 * PersistenceException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Compressor
{
    public class SharpZipCompressor : ICompressor
    {
        /// <summary>
        /// Writes the whole archive in one pass. Each entry is named by the text after the last
        /// platform directory separator, so "dir\a.txt" on Windows is stored as "a.txt". Each
        /// source is read fully into memory before its entry is written. Only ZipException is
        /// translated here; failures while opening or creating files propagate unchanged.
        /// </summary>
        public void Pack(IList<string> sourceFiles, string destinationFile, int compressionLevel)
        {
            ZipOutputStream os = null;
            try
            {
                os = new ZipOutputStream(File.Create(destinationFile));
                os.SetLevel(compressionLevel);
                for (int i = 0; i < sourceFiles.Count; ++i)
                {
                    using (FileStream fs = File.OpenRead(sourceFiles[i]))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        string file = sourceFiles[i];
                        // When the path has no separator, LastIndexOf returns -1 and Substring(0)
                        // keeps the whole name.
                        int pos = file.LastIndexOf(Path.DirectorySeparatorChar);
                        file = file.Substring(pos + 1);
                        ZipEntry entry = new ZipEntry(file);
                        os.PutNextEntry(entry);
                        os.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            catch (ZipException ex)
            {
                string message = "Can not unzip the file: ";
                throw new PersistenceException(message, ex);
            }
            finally
            {
                // Finish completes the archive before Close. Because this runs in finally, an
                // archive that fails partway is still closed.
                if (null != os)
                {
                    os.Finish();
                    os.Close();
                }
            }
        }

        /// <summary>
        /// Extracts every file entry into targetFolderName and returns the full paths written, in
        /// archive order. A missing source file yields an empty list instead of an error, and
        /// File.Create overwrites output files that already exist.
        /// </summary>
        public IList<string> Unpack(string sourceFile, string targetFolderName)
        {
            List<string> unzippedFiles = new List<string>();
            if (false == File.Exists(sourceFile))
            {
                return unzippedFiles;
            }

            CreateDirectory(targetFolderName);

            // The archive is opened read-only with read sharing, so other readers can hold it at
            // the same time.
            ZipInputStream zipInputStream = new ZipInputStream(File.Open(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read));
            if (false == zipInputStream.CanRead)
            {
                return unzippedFiles;
            }

            try
            {
                // blockSize starts as the buffer length and is then reused to hold the byte count
                // returned by each Read.
                int blockSize = 2048;
                byte[] blockData = new byte[blockSize];
                ZipEntry entry;
                while (null != (entry = zipInputStream.GetNextEntry()))
                {
                    // A directory entry aborts the whole extraction, and files already written
                    // stay on disk. This PersistenceException is itself caught and wrapped again
                    // by one of the catch clauses below.
                    if (entry.IsDirectory)
                    {
                        string message = "Unpacking Error: Can not zip folders.";
                        throw new PersistenceException(message);
                    }
                    else
                    {
                        string newFileName = CreateFullName(targetFolderName, entry.Name);
                        unzippedFiles.Add(newFileName);
                        using (FileStream fileStream = File.Create(newFileName))
                        {
                            // Read returns 0 at the end of the current entry's data. That ends the
                            // copy, and GetNextEntry then moves to the next entry.
                            while (0 < (blockSize = zipInputStream.Read(blockData, 0, blockData.Length)))
                            {
                                fileStream.Write(blockData, 0, blockSize);
                            }
                        }
                    }
                }
            }
            catch (ZipException ze)
            {
                string message = "Can not unzip the file: ";
                throw new PersistenceException(message, ze);
            }
            catch (Exception e)
            {
                string message = "Error in unpacking.";
                throw new PersistenceException(message, e);
            }
            finally
            {
                // Closing in finally releases the archive file on both success and exception.
                zipInputStream.Close();
            }
            return unzippedFiles;
        }

        /// <summary>
        /// Extracts only the first entry whose Name equals fileToLookFor by exact, case-sensitive
        /// comparison. It returns true once that entry is written and false when the archive is
        /// missing or has no such entry. The match uses the full stored name, so for "sub/a.txt"
        /// the caller must pass "sub/a.txt", while the output file becomes targetFolderName plus
        /// "a.txt".
        /// </summary>
        public bool Unpack(string zipFile, string targetFolderName, string fileToLookFor)
        {
            if (false == File.Exists(zipFile))
            {
                return false;
            }

            CreateDirectory(targetFolderName);

            ZipInputStream zipInputStream = new ZipInputStream(File.Open(zipFile, FileMode.Open, FileAccess.Read, FileShare.Read));
            if (false == zipInputStream.CanRead)
            {
                return false;
            }

            try
            {
                int blockSize = 2048;
                // set the size of your reading block to whatever you like
                byte[] blockData = new byte[blockSize];
                ZipEntry entry;
                while (null != (entry = zipInputStream.GetNextEntry()))
                {
                    // Directory entries fail even when they come before the wanted file.
                    if (entry.IsDirectory)
                    {
                        string message = "Unpacking Error: Can not zip folders.";
                        throw new PersistenceException(message);
                    }
                    if (entry.Name == fileToLookFor)
                    {
                        string newFileName = CreateFullName(targetFolderName, entry.Name);
                        using (FileStream fileStream = File.Create(newFileName))
                        {
                            while (0 < (blockSize = zipInputStream.Read(blockData, 0, blockData.Length)))
                            {
                                fileStream.Write(blockData, 0, blockSize);
                            }
                            // Returning from inside the using and try still disposes the output
                            // file and runs the finally that closes the archive.
                            return true;
                        }
                    }
                }
            }
            catch (ZipException ze)
            {
                string message = "Can not unzip the file: ";
                throw new PersistenceException(message, ze);
            }
            catch (Exception e)
            {
                string message = "Error in unpacking.";
                throw new PersistenceException(message, e);
            }
            finally
            {
                zipInputStream.Close();
            }
            return false;
        }


        /// <summary>
        /// Returns folderName, then the platform separator, then the part of fileName after its
        /// last '/' or '\'. For example, folder "out" and entry "docs/a.txt" give "out\a.txt" on
        /// Windows.
        /// </summary>
        private static string CreateFullName(string folderName, string fileName)
        {
            int pathSepIndex = fileName.LastIndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
            if (pathSepIndex >= 0)
            {
                // unzip source files might have a complete path
                // remove it (or it should not exist anyway) and use given target folder
                fileName = fileName.Remove(0, pathSepIndex + 1);
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder(folderName);
            sb.Append(Path.DirectorySeparatorChar);
            sb.Append(fileName);
            return sb.ToString();
        }

        /// <summary>
        /// Creates the folder only when it is absent, and maps each creation failure to a
        /// PersistenceException with a fixed message. PathTooLongException and
        /// DirectoryNotFoundException derive from IOException, so their handlers must stay above
        /// the IOException one or C# rejects the code.
        /// </summary>
        private static void CreateDirectory(string targetFolderName)
        {
            try
            {
                if (false == Directory.Exists(targetFolderName))
                {
                    Directory.CreateDirectory(targetFolderName);
                }
            }
            catch (PathTooLongException e)
            {
                string message = "Unpacking Error: In windows-based platforms, paths must be less than 248 characters and file names must be less than 260 characters.";
                throw new PersistenceException(message, e);
            }
            catch (DirectoryNotFoundException e)
            {
                string message = "Unpacking Error: The specified path is invalid (for example, it is on an unmapped drive).";
                throw new PersistenceException(message, e);
            }
            catch (NotSupportedException e)
            {
                string message = "Unpacking Error: An attempt was made to create a directory with only the colon character (:).";
                throw new PersistenceException(message, e);
            }
            catch (UnauthorizedAccessException e)
            {
                string message = "Unpacking Error: The caller does not have the required permission.";
                throw new PersistenceException(message, e);
            }
            catch (ArgumentException e)
            {
                string message = "Unpacking Error: Path is a zero-length string, contains only white space, or contains one or more invalid characters.";
                throw new PersistenceException(message, e);
            }
            catch (IOException e)
            {
                string message = "Unpacking Error: The directory specified by path is read-only or is not empty. Or a file with the same name and location specified by path exists.";
                throw new PersistenceException(message, e);
            }
        }
    }
}

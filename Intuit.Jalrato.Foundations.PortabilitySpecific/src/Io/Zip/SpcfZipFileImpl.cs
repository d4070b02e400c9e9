/*
 * A constructor checks the mode, records the name and mode, and opens a SharpZipLib ZipFile,
 * turning its exceptions into the portable ones. GetEntry, GetInputStream and Iterator look
 * entries up in that archive, wrap each in the fork's ZipEntry and then in SpcfZipEntryImpl. Close
 * shuts the archive and then deletes the file when the OpenDelete bit is set. GetInputStream looks
 * entries up by name, so any SpcfZipEntry with a matching name reads its data.
 */
using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// Reads a zip file on disk, entries in any order, over the SharpZipLib ZipFile that the
    /// zip fork hands on to. Opened with OpenRead | OpenDelete, the file is deleted when closed.
    /// </summary>
    public class SpcfZipFileImpl : SpcfZipFile
    {
        /// <summary>
        /// The open archive, set by Open in each constructor and used by every later call.
        /// </summary>
        private ICSharpCode.SharpZipLib.Zip.ZipFile mPlatformSpecific;
        private string mName;
        /// <summary>
        /// The mode bits are kept so Close can tell whether to delete the file.
        /// </summary>
        private int mMode;

        /// <summary>
        /// The default mode is OpenRead alone, so closing does not delete the file.
        /// </summary>
        public SpcfZipFileImpl(SpcfFile file) : this(file, OpenRead)
        {
        }

        public SpcfZipFileImpl(string name)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(name, "name");
            // This path takes no mode and opens with OpenRead, so it skips the mode check.
            Open(name, OpenRead);
        }

        public SpcfZipFileImpl(SpcfFile file, int mode)
        {
            SpcfParamValidator.CheckIsNotNull(file, "file");
            // Read is required and Delete is the only other flag, as in Java's ZipFile.
            if ((mode & OpenRead) == 0 || (mode & ~(OpenRead | OpenDelete)) != 0)
            {
                // OpenRead or OpenRead | OpenDelete pass; OpenDelete alone fails the first test,
                // and any other bit fails the second.
                throw new SpcfIllegalArgumentException("invalid zip file mode: " + mode);
            }
            Open(file.Path, mode);
        }

        private void Open(string name, int mode)
        {
            mName = name;
            mMode = mode;
            try
            {
                mPlatformSpecific = new ICSharpCode.SharpZipLib.Zip.ZipFile(name);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new SpcfFileNotFoundException(e);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                throw new SpcfFileNotFoundException(e);
            }
            catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
            {
                // The SharpZipLib message is kept and the original exception is passed as the
                // cause.
                throw new SpcfZipException(e.Message, e);
            }
            catch (System.IO.IOException e)
            {
                // This catch comes after the not-found catches because both of those exceptions
                // derive from IOException and would otherwise end up here.
                throw new SpcfIOException(e);
            }
        }

        /// <summary>
        /// The entry of the given name, or null when the file has none.
        /// </summary>
        public override SpcfZipEntry GetEntry(string name)
        {
            SpcfParamValidator.CheckIsNotNull(name, "name");
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = mPlatformSpecific.GetEntry(name);
            // Each call returns a new wrapper around a new fork ZipEntry copied from the
            // SharpZipLib one.
            return (entry == null) ? null : new SpcfZipEntryImpl(new ZipEntry(entry));
        }

        /// <summary>
        /// The uncompressed data of the entry of that name, or null when the file has none.
        /// </summary>
        public override SpcfStream GetInputStream(SpcfZipEntry entry)
        {
            SpcfParamValidator.CheckIsNotNull(entry, "entry");
            // The entry is looked up again by its name, so the SharpZipLib entry read is the one
            // in this archive.
            ICSharpCode.SharpZipLib.Zip.ZipEntry nativeEntry = mPlatformSpecific.GetEntry(entry.Name);
            if (nativeEntry == null)
            {
                return null;
            }
            try
            {
                // The SharpZipLib entry stream is wrapped in SpcfStreamImpl for portable callers.
                return new SpcfStreamImpl(mPlatformSpecific.GetInputStream(nativeEntry));
            }
            catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
            {
                throw new SpcfZipException(e.Message, e);
            }
            catch (System.IO.IOException e)
            {
                throw new SpcfIOException(e);
            }
        }

        public override void Close()
        {
            try
            {
                // The archive is closed first, so it no longer holds the file open when
                // File.Delete removes it.
                mPlatformSpecific.Close();
                if ((mMode & OpenDelete) != 0)
                {
                    // mName is the path the archive was opened with; File.Delete does not throw
                    // when the file is already gone.
                    System.IO.File.Delete(mName);
                }
            }
            catch (System.IO.IOException e)
            {
                // Errors from closing or deleting both come out as SpcfIOException.
                throw new SpcfIOException(e);
            }
        }

        public override string Name
        {
            get { return mName; }
        }

        public override ISpcfIterator<SpcfZipEntry> Iterator
        {
            get
            {
                // Each read of Iterator makes a new snapshot list of every entry, so its cost
                // grows with the entry count.
                List<SpcfZipEntry> entries = new List<SpcfZipEntry>();
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in mPlatformSpecific)
                {
                    entries.Add(new SpcfZipEntryImpl(new ZipEntry(entry)));
                }
                return new SpcfIteratorImpl<SpcfZipEntry>(entries.GetEnumerator());
            }
        }

        public override int ZipEntriesCount
        {
            get { return (int)mPlatformSpecific.Count; }
        }
    }
}

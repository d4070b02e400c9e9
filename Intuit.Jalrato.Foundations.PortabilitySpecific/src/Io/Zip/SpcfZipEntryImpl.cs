/*
 * Wraps a third-party ZipEntry so the portable zip API can read and set entry metadata. Each
 * property forwards to the one wrapped entry. Setters turn the library's
 * ArgumentOutOfRangeException into SpcfIllegalArgumentException. Getters report a zero size,
 * compressed size or CRC as -1, and a zero DOS time as a null calendar. An instance is built from
 * a name, from another wrapper, or around an existing library entry, and ToSpecific hands that
 * entry back.
 */
using System;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// Extends {@code ZipEntry} to implement advanced zip file handling
    /// functionality.
    /// </summary>
    public class SpcfZipEntryImpl : SpcfZipEntry
    {
        /// <summary>
        /// The platform specific ZipEntry to wrap.
        /// </summary>
        private ZipEntry mPlatformSpecific;

        /// <summary>
        /// <para>Creates a new <c>SpcfZipEntryImpl</c>.</para>
        /// </summary>
        /// <param name="zipEntryName">
        /// The name of the zip entry.
        /// </param>
        public SpcfZipEntryImpl(string zipEntryName)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(zipEntryName, "zipEntryName");
            
            // 0xFFFF is 65535, the largest value the zip format's 16-bit name-length field holds.
            // A 65536-character name is rejected here, and the count is in characters, not encoded
            // bytes. This reads zipEntryName.Length, so it relies on the validation above having
            // run first.
            if (zipEntryName.Length > 0xFFFF)
            {
                throw new SpcfIllegalArgumentException("entry name too long");
            }
            
            try
            {
                // Any range error the library raises for the name is rethrown below as the
                // portable exception, so callers see one exception type.
                mPlatformSpecific = new ZipEntry(zipEntryName);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// <para>Creates a new Portable <c>SpcfZipEntry</c> with the same
        /// fields as the one passed in.</para>
        /// </summary>
        /// <param name="zipEntry">
        /// The <c>SpcfZipEntry</c> to copy.
        /// </param>
        public SpcfZipEntryImpl(SpcfZipEntry zipEntry)
        {
            SpcfParamValidator.CheckIsNotNull(zipEntry, "zipEntry");

            // The cast means the source must be a SpcfZipEntryImpl. The new library entry is built
            // from the source's wrapped entry rather than reusing that object.
            mPlatformSpecific = new ZipEntry(((SpcfZipEntryImpl)zipEntry).ToSpecific());
        }

        /// <summary>
        /// <para>Creates a new Specific <c>ZipEntry</c> with the same
        /// fields as the one passed in.</para>
        /// </summary>
        /// <param name="zipEntry">
        /// The <c>ZipEntry</c> to copy.
        /// </param>
        internal SpcfZipEntryImpl(ZipEntry zipEntry)
        {
            SpcfParamValidator.CheckIsNotNull(zipEntry, "zipEntry");

            // Stores the given entry itself, so changes made through this wrapper are seen by any
            // other holder of the same ZipEntry.
            mPlatformSpecific = zipEntry;
        }

        //####################################################################
        #region operation overrides
        public override bool IsDirectory()
        {
            return mPlatformSpecific.IsDirectory;
        }

        public override string Name
        {
            get
            {
                return mPlatformSpecific.Name;
            }
        }

        public override SpcfCalendar Time
        {
            get
            {
                SpcfCalendar tmpCalendar = null;
                // DosTime is the MS-DOS version of the time/date stamp
                // and a value of zero means not set.
                if (mPlatformSpecific.DosTime != 0)
                {
                    // Reached only when a stamp was set, so the calendar is built from the entry's
                    // DateTime.
                    tmpCalendar = new SpcfCalendarImpl(mPlatformSpecific.DateTime);
                }
                return tmpCalendar;
            }

            set
            {
                if (value == null)
                {
                    // A null value stamps the entry with the current local time instead of
                    // clearing it.
                    mPlatformSpecific.DateTime = DateTime.Now;
                }
                else
                {
                    // The value is expected to be the platform SpcfCalendarImpl, whose ToSpecific
                    // gives the DateTime to store.
                    SpcfCalendarImpl tmpCal = value as SpcfCalendarImpl;
                    mPlatformSpecific.DateTime = tmpCal.ToSpecific();
                }
            }
        }

        public override long Size
        {
            get
            {
                // Zero is treated as unknown and read as -1. An entry that really holds 0 bytes
                // therefore also reads -1.
                return mPlatformSpecific.Size == 0 ? -1 : mPlatformSpecific.Size;
            }

            set
            {
                try
                {
                    mPlatformSpecific.Size = value;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
        }

        public override long CompressedSize
        {
            get
            {
                // Same convention as Size: a stored compressed size of 0 is reported as -1.
                return mPlatformSpecific.CompressedSize == 0 ? -1 :
                    mPlatformSpecific.CompressedSize;
            }

            set
            {
                try
                {
                    mPlatformSpecific.CompressedSize = value;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
        }

        public override long Crc
        {
            get
            {
                // A CRC of 0 is reported as -1, so a real CRC-32 of zero cannot be told apart from
                // an unset one.
                return (mPlatformSpecific.Crc == 0) ? -1 :
                    mPlatformSpecific.Crc;
            }

            set
            {
                // Accepts only the unsigned 32-bit CRC-32 range, 0 to 4294967295. For example, -1
                // or 0x100000000 is rejected here before the library sees it.
                if ((value < 0) || (value > 0xFFFFFFFFL))
                {
                    throw new SpcfIllegalArgumentException(
                        "invalid entry crc-32");
                }
                try
                {
                    mPlatformSpecific.Crc = value;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
        }

        public override SpcfCompressionMethod CompressionMethod
        {
            get
            {
                // Only Stored and Deflated have portable equivalents; any other library method
                // falls through to Unknown.
                if (mPlatformSpecific.CompressionMethod ==
                    ThirdParty.Zip.CompressionMethod.Stored)
                {
                    return SpcfCompressionMethod.Stored;
                }
                else if (mPlatformSpecific.CompressionMethod ==
                    ThirdParty.Zip.CompressionMethod.Deflated)
                {
                    return SpcfCompressionMethod.Deflated;
                }
                return SpcfCompressionMethod.Unknown;
            }
            set
            {
                //only if Compression Method is Stored or Deflated.
                if (value == SpcfCompressionMethod.Stored)
                {
                    mPlatformSpecific.CompressionMethod = ThirdParty.Zip.CompressionMethod.Stored;
                }
                else if (value == SpcfCompressionMethod.Deflated)
                {
                    mPlatformSpecific.CompressionMethod = ThirdParty.Zip.CompressionMethod.Deflated;
                }
                else
                {
                    // Unknown, and any value other than Stored or Deflated, cannot be written
                    // back, so the entry's method is left unchanged.
                    throw new SpcfIllegalArgumentException(
                        "invalid compression method");
                }
            }
        }

        public override string Comment
        {
            get
            {
                return mPlatformSpecific.Comment;
            }
            set
            {
                try
                {
                    // Range errors from the library are rethrown as the portable argument
                    // exception, as in the other setters.
                    mPlatformSpecific.Comment = value;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
        }
        #endregion operation overrides

        #region generic utilities

        /// <summary>
        /// Convert this portable <c>SpcfZipEntryImpl</c> 
        /// to its platform specific <c>ZipEntry</c>.
        /// </summary>
        /// <returns></returns>
        public ZipEntry ToSpecific()
        {
            // Returns the live wrapped entry, so changes made to it show through this wrapper's
            // properties.
            return mPlatformSpecific;
        }
        #endregion
    }
}

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// <para><b>[Spec file version 2.1 ("Dynamic Implementation" version)]</b></para>
    /// <para>C# platform specific <code>System.IO.Stream</code> implementation of the 
    /// &lt;see cref="SpcfZipReader" /> interface.</para>
    /// </summary>
    public class SpcfZipReaderImpl : SpcfZipReader
    {
        private ZipInputStream mPlatformSpecific;

        private bool mClosed = false;

        /// <summary>
        ///	<para><b>Constructor</b></para>
        /// </summary>
        /// <param name="zipIn">The JALRATO wrapper of the native file stream.</param>
        /// <exception cref="SpcfNullPointerException">If <code><i>zipIn</i> == null</code>.</exception>
        public SpcfZipReaderImpl(SpcfStream zipIn)
        {
            // The reported parameter name is "zipFile" even though the argument is zipIn.
            SpcfParamValidator.CheckIsNotNull(zipIn, "zipFile");

            mPlatformSpecific = new ZipInputStream(new SpcfNativeStream(zipIn));
        }

        /// <exception cref="SpcfIOException">If the inputStream is closed.</exception>
        private void EnsureOpen()
        {
            // Every read or navigation call checks this first so use after Close fails with an IO
            // exception.
            if (mClosed)
            {
                throw new SpcfIOException("Stream closed");
            }
        }

        /// <summary>
        ///	<para><b>[Level 2]</b> Closes the current ZIP entry and positions the stream for reading the next entry.</para>
        /// </summary>
        /// <exception cref="SpcfZipException">
        ///	If a Zip format error has occurred.
        /// </exception>
        /// <exception cref="SpcfIOException">If an error occurs closing the underlying zip file.</exception>
        public override void CloseEntry()
        {
            EnsureOpen();

            try
            {
                mPlatformSpecific.CloseEntry();
            }
            catch (ZipException ze)
            {
                throw new SpcfZipException(ze);
            }
            catch (InvalidOperationException ioe)
            {
                throw new SpcfIOException(ioe);
            }
        }

        /// <summary>
        ///	<para><b>[Level 2]</b> Returns the number of uncompressed bytes remaining to be read from the data of the current ZipEntry.</para>
        ///	<para>Calls to a get method for ZipEntry objects and to getNextEntry for this stream always set this to zero (as we 
        ///can't read any more bytes than that available in the current entry).</para>
        /// </summary>
        /// <returns>
        ///	<para>An <code>int</code> amount remaining to be read, generally this is zero.</para>
        /// </returns>
        /// <remarks>
        ///<para>This is not a contiguous block that can be read.</para>
        ///</remarks>
        public override int Available()
        {
            EnsureOpen();

            // Reports whatever the wrapped zip stream returns for the current entry.
            return mPlatformSpecific.Available;
        }

        /// <summary>
        ///	<para><b>[Level 2]</b> Reads bytes into an array.</para>
        /// </summary>
        /// <param name="destination">Byte array to place the data read in.</param>
        /// <param name="index">Index into the byte array.</param>
        /// <param name="count">Number of bytes to read.</param>
        /// <returns>
        /// <para>The number of bytes read, or <code>-1</code> if at the end of the underlying input stream.</para>
        /// </returns>
        /// <exception cref="SpcfIOException">If the stream has been closed, or another IO error occrred.</exception>
        public override int Read(byte[] destination, int index, int count)
        {
            EnsureOpen();
            SpcfParamValidator.CheckArrayParams(destination, index, count);

            // A zero-length request returns 0 before reading, so -1 always means end of entry
            // rather than an empty request.
            if (count == 0)
                return 0;

            try
            {
                int read = mPlatformSpecific.Read(destination, index, count);
                // Zero or negative from the native read is mapped to -1, matching stream
                // end-of-data conventions.
                return (read <= 0) ? -1 : read;
            }
            catch (ZipException ze)
            {
                throw new SpcfZipException(ze);
            }
            catch (InvalidOperationException ioe)
            {
                throw new SpcfIOException(ioe);
            }
        }

        /// <summary>
        ///	<para><b>[Level 2]</b> Skips a specified number of bytes in the ZIP file.</para>
        /// </summary>
        /// <param name="n">Position to move to.</param>
        /// <returns>
        /// <para>The actual number of bytes skipped.</para>
        /// </returns>
        /// <exception cref="SpcfIllegalArgumentException">If <code>n &lt;= 0</code></exception>
        /// <exception cref="SpcfIOException">If the stream has been closed.</exception>
        public override long Skip(long n)
        {
            // Zero and negative lengths are rejected even before the closed check.
            if (n <= 0)
                throw new SpcfIllegalArgumentException("invalid skip length");

            EnsureOpen();

            try
            {
                return mPlatformSpecific.Skip(n);
            }
            catch (ZipException ze)
            {
                throw new SpcfZipException(ze);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        ///	<para><b>[Level 2]</b> Closes the input stream and release any system resources associated with it.</para>
        /// </summary>
        public override void Close()
        {
            // Close does not call EnsureOpen, so calling it twice closes and disposes the native
            // stream again.
            mPlatformSpecific.Close();
            mPlatformSpecific.Dispose();
            mClosed = true;
        }

        /// <summary>
        ///	<para><b>[Level 2]</b> Gets the next ZIP entry and positions the stream at the beginning of the entry data.</para>
        /// </summary>
        /// <returns>
        ///	<para>The next ZIP entry or <code>null</code> if there are no more.</para>
        /// </returns>
        /// <exception cref="SpcfZipException">If a Zip format error occurred.</exception>
        /// <exception cref="SpcfIOException">If the stream is closed.</exception>
        public override SpcfZipEntry NextEntry
        {
            get
            {
                EnsureOpen();

                try
                {
                    SpcfZipEntry ret = null;

                    ZipEntry entry = mPlatformSpecific.GetNextEntry();

                    if (entry != null)
                    {

                        // Compressed entries are copied field by field; stored entries are wrapped
                        // whole.
                        if (entry.CompressionMethod != CompressionMethod.Stored)
                        {
                            ret = new SpcfZipEntryImpl(entry.Name);

                            ret.Comment = entry.Comment;

                            if (entry.CompressionMethod == CompressionMethod.Deflated)
                            {
                                // Compression methods other than deflated leave the entry's
                                // compression method at its default.
                                ret.CompressionMethod = SpcfCompressionMethod.DEFLATED;
                            }

                            /*
                             * When entry.DosTime is 0, we will not populate the instance variable.
                             * This will allow the users to mimic J2SE behavior [ i.e. 
                             * do not get getTime() if setTime() not invoked on this instance ]. 
                             */
                            if (entry.DosTime != 0)
                            {
                                ret.Time = new SpcfCalendarImpl(entry.DateTime);
                            }
                        }
                        else
                        {
                            // Stored entries are wrapped together with all their native metadata.
                            ret = new SpcfZipEntryImpl(entry);
                        }
                    }

                    // Null signals there are no more entries.
                    return ret;
                }
                catch (ZipException ze)
                {
                    throw new SpcfZipException(ze);
                }
                catch (InvalidOperationException ioe)
                {
                    throw new SpcfIOException(ioe);
                }
            }
        }

        /// <summary>
        /// <para>The representation of this class in platform specific stream form.</para>
        /// </summary>        
        /// <returns>The platform specific stream form of this SpcfZipInputStreamImpl.</returns>
        virtual public System.IO.Stream ToInputStream()
        {
            // Returns the native stream itself; reading it directly moves this reader's position
            // too.
            return mPlatformSpecific;
        }

        public override SpcfByteOrderEnum ByteOrder
        {
            get { return base.ByteOrder; }
            set { base.ByteOrder = value; }
        }

        public override bool CanRead()
        {
            return true;
        }

        public override bool CanSeek()
        {
            return false;
        }

        public override bool CanWrite()
        {
            return false;
        }

        public override void Flush()
        {
        }

        public override long Length
        {
            // Length and Position are fixed at zero because the stream cannot seek.
            get { return 0; }
        }

        public override long Position
        {
            get { return 0; }
        }

        public override byte PeekByte()
        {
            throw new SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override byte ReadByte()
        {
            int r = 0;

            try
            {
                // ReadByte skips the closed check, so after Close the native stream decides what
                // happens.
                r = mPlatformSpecific.ReadByte();
            }
            catch (System.IO.IOException e)
            {
                throw new SpcfIOException(e);
            }

            // End of data throws rather than returning a sentinel because the return type is a
            // byte.
            if (r == -1) throw new SpcfEofException();

            return (byte)r;
        }

        public override long Seek(long position, SpcfSeekOriginEnum origin)
        {
            throw new SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override void Write(byte b)
        {
            throw new SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new SpcfInvalidOperationException("The method or operation is not implemented.");
        }
    }
}

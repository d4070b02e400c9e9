/*
 * Each Stream member hands on to the matching SpcfStream call, changing only end-of-stream
 * results, seek origins and disposal. CanRead, CanWrite and CanSeek come from the SpcfStream, so
 * callers should check CanSeek before using Length, Position or Seek.
 */
using System;
using System.IO;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    /// <summary>
    /// A System.IO.Stream over an SpcfStream, so .NET readers, writers and the zip streams can work
    /// on portable streams. It is the reverse of SpcfStreamImpl. The end of the stream, which
    /// SpcfStream reports as -1 from Read and as SpcfEofException from ReadByte, becomes the .NET
    /// 0 and -1. Closing this stream closes the SpcfStream.
    /// </summary>
    public class SpcfNativeStream : Stream
    {
        private readonly SpcfStream mSpcfStream;

        public SpcfNativeStream(SpcfStream spcfStream)
        {
            SpcfParamValidator.CheckIsNotNull(spcfStream, "spcfStream");
            mSpcfStream = spcfStream;
        }

        public SpcfStream ToPortable()
        {
            return mSpcfStream;
        }

        public override bool CanRead
        {
            get { return mSpcfStream.CanRead(); }
        }

        public override bool CanWrite
        {
            get { return mSpcfStream.CanWrite(); }
        }

        public override bool CanSeek
        {
            get { return mSpcfStream.CanSeek(); }
        }

        public override long Length
        {
            get { return mSpcfStream.Length; }
        }

        public override long Position
        {
            get { return mSpcfStream.Position; }
            // Setting Position seeks from the beginning; the position Seek returns is dropped.
            set { mSpcfStream.Seek(value, SpcfSeekOriginEnum.FromBeginning); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // A zero-byte request is answered with 0 without calling the SpcfStream.
            if (count == 0)
            {
                return 0;
            }
            int read = mSpcfStream.Read(buffer, offset, count);
            // Any negative result, such as SpcfStream's -1 at the end, becomes 0, the .NET end of
            // stream; a positive count passes through unchanged.
            return read < 0 ? 0 : read;
        }

        public override int ReadByte()
        {
            try
            {
                return mSpcfStream.ReadByte();
            }
            catch (SpcfEofException)
            {
                // The end of the stream becomes -1, as Stream.ReadByte requires.
                return -1;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            mSpcfStream.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            mSpcfStream.Write(value);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // FromBeginning is the default, so any origin other than Current or End seeks from the
            // beginning, SeekOrigin.Begin included.
            SpcfSeekOriginEnum spcfOrigin = SpcfSeekOriginEnum.FromBeginning;
            if (origin == SeekOrigin.Current)
            {
                spcfOrigin = SpcfSeekOriginEnum.FromCurrentPosition;
            }
            else if (origin == SeekOrigin.End)
            {
                spcfOrigin = SpcfSeekOriginEnum.FromEnd;
            }
            return mSpcfStream.Seek(offset, spcfOrigin);
        }

        public override void SetLength(long value)
        {
            // Always throws, so callers that need to resize the stream cannot use this wrapper.
            throw new NotSupportedException("SpcfStream has no SetLength.");
        }

        public override void Flush()
        {
            mSpcfStream.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Close runs only on an explicit Dispose or Close, not on the finalizer path.
                if (disposing)
                {
                    mSpcfStream.Close();
                }
            }
            finally
            {
                // In finally so the base Stream is still marked disposed when closing the
                // SpcfStream throws.
                base.Dispose(disposing);
            }
        }
    }
}

using System;
using System.IO;


using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;


namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    /// <summary>
    /// The file API is a simple cross-platform file API based around IO Streams. Where platforms allow direct disk access, the common functionality is presented 
    /// here. Platforms implement similar (but not identical) file API, which are wrappers around IO streams.
    /// <para/>
    /// Whether an API is present in a server or device environment it always provides a backing IO Stream. The stream is provided to the implementor via a constructor.
    /// <para/>
    /// Usage
    /// <para/>
    /// <pre class="code">
    /// byte[] buffer = new byte[bufferSize];
    /// Stream inStream = new SpcfMemoryStream(new byte[bufferSize] );
    /// for (int i = 0; i < bufferSize; i++)
    /// {
    ///     SpcfStream stream = SpcfStreamFactoryImpl.CreateFileStream(filename, ESpcfFileStreamMode.FileOpenOrCreate);
    ///     stream.Write( buffer );
    ///     stream.Close();
    /// }
    /// </pre>
    /// </summary>
    public class SpcfStreamImpl : SpcfStream
    {

        /// <summary>The underlying stream for this stream wrapper.</summary>
        private Stream stream;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stream">The underlying stream that will also be accessible via this wrapper interface.</param>
        public SpcfStreamImpl(Stream stream)
        {
            // The wrapper keeps this exact stream rather than a copy, and Close closes it, so
            // closing the wrapper ends the stream for every other holder too.
            SpcfParamValidator.CheckIsNotNull(stream, "stream");

            this.stream = stream;
        }

        public override bool CanRead()
        {
            return stream.CanRead;
        }

        public override bool CanWrite()
        {
            return stream.CanWrite;
        }

        public override bool CanSeek()
        {
            return stream.CanSeek;
        }

        public override void Close()
        {
            // IOException
            stream.Close();
        }

        public override void Flush()
        {
            try
            {
                stream.Flush();
            }
            catch (IOException ioe)
            {
                throw new SpcfIOException(ioe);
            }
        }

        /// <summary>
        /// An unseekable stream throws NotSupportedException for Length, which is reported as
        /// SpcfInvalidOperationException. Use after disposal is reported as SpcfIOException, the
        /// same way as a device error.
        /// </summary>
        public override long Length
        {
            get
            {
                try
                {
                    return stream.Length;
                }
                catch (NotSupportedException nse)
                {
                    throw new SpcfInvalidOperationException(nse);
                }
                catch (ObjectDisposedException ode)
                {
                    throw new SpcfIOException(ode);
                }
            }
        }

        /// <summary>
        /// The errors are mapped the same way as for Length. In addition, a device failure while
        /// reading the position becomes SpcfIOException.
        /// </summary>
        public override long Position
        {
            get
            {
                try
                {
                    return stream.Position;
                }
                catch (IOException ioe)
                {
                    throw new SpcfIOException(ioe);
                }
                catch (NotSupportedException nse)
                {
                    throw new SpcfInvalidOperationException(nse);
                }
                catch (ObjectDisposedException ode)
                {
                    throw new SpcfIOException(ode);
                }
            }
        }

        /// <summary>
        /// A peek is a one-byte read followed by a one-byte seek back. Both abilities are checked
        /// before anything is consumed, because otherwise a byte could be read from an unseekable
        /// stream and never put back.
        /// </summary>
        public override byte PeekByte()
        {
            if( !stream.CanSeek || !stream.CanRead ) {
                throw new SpcfInvalidOperationException();
            }
            
            try
            {
                // At end of stream ReadByte throws before the seek back runs, so the position is
                // not moved.
                byte ret = ReadByte();
                // Seeking -1 from Current undoes exactly the byte just read. For example, position
                // 10 becomes 11 after the read and returns to 10 here.
                stream.Seek(-1, System.IO.SeekOrigin.Current);
                return ret;
            }
            catch (IOException ioe)
            {
                throw new SpcfIOException(ioe);
            }
            catch (NotSupportedException nse)
            {
                throw new SpcfInvalidOperationException(nse);
            }
            catch (ObjectDisposedException ode)
            {
                throw new SpcfIOException(ode);
            }
        }

        /// <summary>
        /// Unlike ReadByte, reaching end of stream is not an error here. The underlying Read
        /// returns 0 at the end, and it may return fewer bytes than count before that.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // Contract: The request can also fail in that the source (for example the file system) cannot be deduced 
            // or we are attempting to read from a write only or append only stream.
            if( ! stream.CanRead ) {
                throw new SpcfInvalidOperationException();
            }
            
            // The read-support check runs before the argument check, so an unreadable stream
            // reports SpcfInvalidOperationException even when the arguments are also bad.
            SpcfParamValidator.CheckArrayParams(buffer, offset, count);
            
            // ArgumentNullException and ArgumentOutOfRangeException derive from ArgumentException,
            // so they must be caught before it or the later catch will not compile. Argument
            // errors raised by the stream are reported as SpcfIOException, not as argument errors.
            try
            {
                // Contract: If the request failed for device reasons, for example a disk error or a network outage, an IOException will be thrown
                return stream.Read(buffer, offset, count);
            }
            catch (ArgumentNullException ane)
            {
                throw new SpcfIOException( ane );
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                throw new SpcfIOException( aoore );
            }
            catch (ArgumentException ae)
            {
                throw new SpcfIOException( ae );
            }
            catch (IOException ioe)
            {
                throw new SpcfIOException(ioe);
            }
            catch (ObjectDisposedException ode)
            {
                throw new SpcfIOException(ode);
            }
            catch (NotSupportedException nse)
            {
                throw new SpcfInvalidOperationException(nse);
            }
        }

        public override byte ReadByte()
        {
            // Contract: The request can also fail in that the source (for example the file system) cannot be deduced
            // or we are attempting to read from a write only or append only stream.
            if( ! stream.CanRead ) {
                throw new SpcfInvalidOperationException();
            }
            
            try
            {
                // Contract: If the request failed for device reasons, for example a disk error or a network outage, an IOException will be thrown
                int ret = stream.ReadByte();
                // The byte return type cannot carry the -1 end marker, so end of stream becomes an
                // exception. Any other value is in the range 0 to 255 and converts to a byte
                // unchanged.
                if (ret == -1)
                    throw new SpcfIOException();//end of stream
                return (byte)ret;
            }
            catch (NotSupportedException ne)
            {
                throw new SpcfInvalidOperationException(ne);
            }
            catch (ObjectDisposedException ode)
            {
                throw new SpcfIOException(ode);
            }
        }

        public override long Seek(long position, SpcfSeekOriginEnum origin)
        {
            // Contract: If the stream cannot seek (for example when it originated from a web socket), an InvalidOperationException will be thrown
            if( ! stream.CanSeek ) {
                throw new SpcfInvalidOperationException();
            }

            // The explicit mapping keeps the layer's enum independent of the numeric values of
            // SeekOrigin. Any unrecognised origin is treated as Current.
            SeekOrigin o;
            switch (origin)
            {
                case SpcfSeekOriginEnum.Begin:
                    o = SeekOrigin.Begin;
                    break;
                case SpcfSeekOriginEnum.End:
                    o = SeekOrigin.End;
                    break;
                case SpcfSeekOriginEnum.Current:
                default:
                    o = SeekOrigin.Current;
                    break;
            }
            // With Begin, the new position equals the argument. With Current or End it is an
            // offset, for example -4 from End on a 100 byte stream gives 96.
            try
            {
                // Contract: If the request failed for device reasons, for example a disk error or a network outage, an IOException will be thrown
                return stream.Seek(position, o);
            }
            catch (IOException ioe)
            {
                throw new SpcfIOException(ioe);
            }
            catch (NotSupportedException nse)
            {
                throw new SpcfInvalidOperationException(nse);
            }
            catch (ObjectDisposedException ode)
            {
                throw new SpcfIOException(ode);
            }
        }

        public override void Write(byte b)
        {
            // Contract: The request can also fail because the stream is backed by a read only file or socket
            if( ! stream.CanWrite ) {
                throw new SpcfInvalidOperationException();
            }
            
            try
            {
                // Contract: If the request failed for device reasons, for example a disk error or a network outage, an IOException will be thrown
                stream.WriteByte(b);
            }
            catch (IOException ioe)
            {
                throw new SpcfIOException(ioe);

            }
            catch (NotSupportedException nse)
            {
                throw new SpcfInvalidOperationException(nse);

            }
            catch (ObjectDisposedException ode)
            {
                throw new SpcfIOException(ode);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Contract: The request can also fail because the stream is backed by a read only file or socket
            if( ! stream.CanWrite ) {
                throw new SpcfInvalidOperationException();
            }


            // As in Read, the write-support check comes before argument validation, so a read-only
            // stream fails with SpcfInvalidOperationException first.
            SpcfParamValidator.CheckArrayParams(buffer, offset, count);
            
            try
            {
                // Contract: If the request failed for device reasons, for example a disk error or a network outage, an IOException will be thrown
                stream.Write(buffer, offset, count);
            }
            catch (ArgumentNullException ane)
            {
                throw new SpcfIOException(ane);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                throw new SpcfIOException(aoore);
            }
            catch (ArgumentException ae)
            {
                throw new SpcfIOException(ae);
            }
            catch (IOException ioe)
            {
                throw new SpcfIOException(ioe);
            }
            catch (NotSupportedException nse)
            {
                throw new SpcfInvalidOperationException(nse);
            }
            catch (ObjectDisposedException ode)
            {
                throw new SpcfIOException(ode);
            }
        }
    }
}

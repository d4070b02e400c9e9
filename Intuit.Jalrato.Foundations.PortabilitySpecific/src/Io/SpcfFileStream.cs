using System;

using System.IO;
using System.Security;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    /// <summary>
    /// Byte stream for performing IO on a file.
    /// </summary>
    public class SpcfFileStream : SpcfStream, IDisposable
    {

        /// <summary>
        /// The file.FileAccess setting used when this object was constructed.
        /// </summary>
        protected SpcfFileAccessEnum mFileAccess;

        /// <summary>
        /// The underlying C# FileStream.
        /// </summary>
        protected FileStream mFileStream = null;

        /// <summary>
        /// True if this stream can read from the file (i.e. opened with mFileAccess
        /// == SpcfFile.FileAccess.READ or mFileAccess == SpcfFile.FileAccess.READ_WRITE).
        /// </summary>
        protected bool mCanRead = false;

        /// <summary>
        /// True if this stream can seek within the file.
        /// </summary>
        protected bool mCanSeek = false;

        /// <summary>
        /// True if this stream can write to the file (i.e. opened with mFileAccess == 
        /// SpcfFileAccessEnum.APPEND, mFileAccess == SpcfFileAccessEnum.OVERWRITE,
        /// or mFileAccess == SpcfFileAccessEnum.READ_WRITE.
        /// </summary>
        protected bool mCanWrite = false;

        /// <summary>
        /// Creates a file stream from a file.
        /// 
        /// <EM>
        /// throws SpcfInvalidParameterException
        /// </EM>
        /// </summary>
        /// <param name="file"> The file to use with the stream. </param>
        /// <param name="fileAccess"> The access method to the file to open. </param>
        /// <param name="fileLock"> The lock to place on the file. </param>
        public SpcfFileStream(SpcfFileImpl file, SpcfFileAccessEnum fileAccess, SpcfFileLockEnum fileLock)
            : base()
        {

            // Make sure the file is not null.
            SpcfParamValidator.CheckIsNotNull(file, "File");

            // Make sure the file path is not null or blank and that it is not to a
            // directory.
            if (string.IsNullOrEmpty(file.Path) || SpcfFileSystemEntry.IsDirectory(file.Path))
                throw new SpcfFileNotFoundException("File path cannot be null or blank.");

            // Seeking starts out allowed for every mode. Read and write ability are granted only
            // by the matching access branch below.
            mCanRead = false;
            mCanWrite = false;
            mCanSeek = true;

            // Kept so that Seek can refuse backwards moves when the file was opened for appending.
            mFileAccess = fileAccess;

            FileMode iFileMode;
            FileAccess iFileAccess;
            FileShare iFileShare;

            // Convert the file lock to a C# FileShare type.
            if (fileLock == SpcfFileLockEnum.EXCLUSIVE)
            {
                // No other handle, in this process or another, may open the file while this stream
                // holds it.
                iFileShare = FileShare.None;
            }
            else if (fileLock == SpcfFileLockEnum.SHARED)
            {
                // Other handles may read the file but not write to it.
                iFileShare = FileShare.Read;
            }
            else
            {
                // Any other lock value lets other handles both read and write the file.
                iFileShare = FileShare.ReadWrite;
            }

            // Determine the mode and access type for the file handle.
            if (fileAccess == SpcfFileAccessEnum.APPEND)
            {
                // SHARED is refused for every write mode, so a writer can only hold an exclusive
                // lock or the FileShare.ReadWrite lock. The refusal happens before any file is
                // opened.
                if (fileLock == SpcfFileLockEnum.SHARED) throw new SpcfFileLockException("Cannot request shared locking when opening a file for writing.");
                // FileStream accepts FileMode.Append only together with FileAccess.Write. It
                // creates a missing file and starts writing at its current end.
                iFileMode = FileMode.Append;
                iFileAccess = FileAccess.Write;

                mCanWrite = true;
            }
            else if (fileAccess == SpcfFileAccessEnum.OVERWRITE)
            {
                if (fileLock == SpcfFileLockEnum.SHARED) throw new SpcfFileLockException("Cannot request shared locking when opening a file for writing.");
                // FileMode.Create truncates an existing file to zero length or creates a new one.
                iFileMode = FileMode.Create;
                iFileAccess = FileAccess.Write;

                mCanWrite = true;
            }
            else if (fileAccess == SpcfFileAccessEnum.READ_WRITE)
            {

                if (fileLock == SpcfFileLockEnum.SHARED) throw new SpcfFileLockException("Cannot request shared locking when opening a file for writing.");
                // OpenOrCreate keeps existing content and starts at position 0. A missing file is
                // created.
                iFileMode = FileMode.OpenOrCreate;
                iFileAccess = FileAccess.ReadWrite;

                mCanRead = true;
                mCanWrite = true;
            }
            else
            {

                // Every access value other than the three above is treated as read-only. EXCLUSIVE
                // is refused here, while SHARED and the third lock value are accepted.
                if (fileLock == SpcfFileLockEnum.EXCLUSIVE) throw new SpcfFileLockException("Cannot request exclusive locking when opening a file for reading.");
                // FileMode.Open fails on a missing file, which surfaces as
                // SpcfFileNotFoundException.
                iFileMode = FileMode.Open;
                iFileAccess = FileAccess.Read;

                mCanRead = true;
            }

            // Set only after FileStream construction returns. Any exception before that leaves it
            // false, so the finally block closes the object.
            bool iFileOpenSuccessful = false;

            try
            {
                // Create the C# FileStream.
                mFileStream = new FileStream(file.Path, iFileMode, iFileAccess, iFileShare);
                iFileOpenSuccessful = true;
            }
            catch (ArgumentNullException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (FileNotFoundException lException)
            {
                throw new SpcfFileNotFoundException(lException);
            }
            catch (SecurityException lException)
            {
                throw new SpcfSecurityException(lException);
            }
            catch (DirectoryNotFoundException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (UnauthorizedAccessException lException)
            {
                throw new SpcfSecurityException(lException);
            }
            catch (PathTooLongException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (ArgumentOutOfRangeException lException)
            {
                // ArgumentOutOfRangeException derives from ArgumentException, so it must be caught
                // first. The compiler rejects the reverse order.
                throw new SpcfIOException(lException);
            }
            catch (ArgumentException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (IOException lException)
            {

                // FileNotFoundException, DirectoryNotFoundException and PathTooLongException
                // derive from IOException and are caught above, so only the remaining IO failures
                // reach this block.
                Exception iException;
                // A sharing violation is recognised only by its English message text. On a runtime
                // with localized messages the text will not match, and the failure is reported as
                // a plain SpcfIOException.
                string lowerMessage = (lException.Message ?? string.Empty).ToLower();
                if ((mFileStream == null) && // In the lock exception scenario, the CTOR fails with an exception during the C# FileStream constructed, thus leaving the mFileStream member variable null. 
                    (lowerMessage.Contains("process cannot access the file") && lowerMessage.Contains("another process")))
                {
                    iException = new SpcfFileLockException(lException);
                }
                else
                {
                    iException = new SpcfIOException(lException);
                }


                throw iException;
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfIOException(lException);
            }
            finally
            {
                // This runs on every failure path, including exceptions not caught above. It
                // resets all capability flags, so a partly built object reports no read, write or
                // seek ability.
                if (!iFileOpenSuccessful) Close();
            }
        }

        /////
        // ISpcfStream interface implementation.

        /// <summary>
        /// Determines whether or not you can read from this stream.
        /// </summary>
        /// <returns> True if you may read, false otherwise. </returns>
        public override bool CanRead()
        {
            return this.mCanRead;
        }

        /// <summary>
        /// Determines whether or not you can seek within this stream.
        /// </summary>
        /// <returns> True if you can seek, false otherwise. </returns>
        public override bool CanSeek()
        {
            return this.mCanSeek;
        }

        /// <summary>
        /// Determines whether or not you can write to this stream.
        /// </summary>
        /// <returns> True if you may write, false otherwise. </returns>
        public override bool CanWrite()
        {
            return this.mCanWrite;
        }

        /// <summary>
        /// Closes this stream. This method should be called when you are done
        /// using the stream to free up system resources and file locks.
        /// 
        /// <EM>
        /// throws SpcfIOException
        /// </EM>
        /// </summary>
        public override void Close()
        {
            // Calling Close again after the first call only clears the flags. Once closed, every
            // other member throws SpcfIOException because mFileStream is null.
            if (this.mFileStream != null)
            {
                this.mFileStream.Close();
                this.mFileStream.Dispose();
                this.mFileStream = null;
            }

            // The flags are cleared even when no FileStream was ever opened.
            this.mCanRead = false;
            this.mCanSeek = false;
            this.mCanWrite = false;
        }

        /// <summary>
        /// Immediately writes any unwritten bytes to the underlying stream.
        /// 
        /// <EM>
        /// throws SpcfIOException
        /// </EM>
        /// </summary>
        public override void Flush()
        {
            if (this.mFileStream == null) throw new SpcfIOException();

            this.mFileStream.Flush();
        }

        /// <summary>
        /// Returns the length of the stream.
        /// 
        /// <EM>
        /// throws SpcfIOException
        /// </EM>
        /// </summary>
        /// <returns> The length of the stream. </returns>
        public override Int64 Length
        {
            get
            {
                if (this.mFileStream == null) throw new SpcfIOException();

                try
                {
                    return this.mFileStream.Length;
                }
                catch (NotSupportedException lException)
                {
                    throw new SpcfIOException(lException);
                }
                catch (IOException lException)
                {
                    throw new SpcfIOException(lException);
                }
            }
        }

        /// <summary>
        /// Gets the next byte from the underlying stream without moving the read 
        /// position forward.
        /// <EM>
        /// throws SpcfIOException
        /// throws SpcfEofException
        /// </EM>
        /// </summary>
        /// <returns>The next byte from the underlying stream without moving the read 
        /// position forward. </returns>
        public override byte PeekByte()
        {
            if (this.mFileStream == null) throw new SpcfIOException();
            // A stream opened for APPEND or OVERWRITE cannot peek, because peeking reads.
            if (!this.mCanRead) throw new SpcfInvalidOperationException("Peeking is not supported.");

            try
            {
                // The position is saved, one byte is read, and the position is restored, so the
                // next Read or ReadByte sees the same byte again.
                Int64 pos = this.mFileStream.Position;
                int peekedByte = this.mFileStream.ReadByte();
                // At end of file no byte was consumed, so the position is left as it was and EOF
                // is raised instead.
                if (peekedByte == -1) throw new SpcfEofException();
                this.mFileStream.Position = pos;
                return (byte)peekedByte;
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfInvalidOperationException(lException);
            }
            catch (ArgumentOutOfRangeException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (EndOfStreamException lException)
            {
                throw new SpcfEofException(lException);
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (IOException lException)
            {
                throw new SpcfIOException(lException);
            }
        }

        /// <summary>
        /// Returns the position the stream.
        /// 
        /// <EM>
        /// throws SpcfIOException
        /// </EM>
        /// </summary>
        /// <returns>The position the stream.</returns>
        public override Int64 Position
        {
            get
            {
                if (this.mFileStream == null) throw new SpcfIOException();

                try
                {
                    return this.mFileStream.Position;
                }
                catch (NotSupportedException lException)
                {
                    throw new SpcfIOException(lException);
                }
                catch (ArgumentOutOfRangeException lException)
                {
                    throw new SpcfIOException(lException);
                }
                catch (EndOfStreamException lException)
                {
                    throw new SpcfEofException(lException);
                }
                catch (IOException lException)
                {
                    throw new SpcfIOException(lException);
                }
            }
        }

        /// <summary>
        /// Reads up to count bytes from the underlying stream beginning at offset
        /// into the given array buffer. This method blocks until at least one byte 
        /// of data is available, end-of-stream is detected, or an exception is 
        /// thrown.
        /// <EM>
        /// throws SpcfEofException
        /// throws SpcfIndexOutOfBoundsException
        /// throws SpcfIOException
        /// throws SpcfArgumentNullException
        /// </EM>
        /// </summary>
        /// <param name="buffer"> Where the bytes read will be stored. </param>
        /// <param name="offset"> The position in the buffer to start storing the byte 
        ///                       that is read. </param>
        /// <param name="count"> The maximum amount of bytes to read. </param>
        /// <returns> The number of bytes read. </returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.mFileStream == null) throw new SpcfIOException();
            if (!this.mCanRead) throw new SpcfInvalidOperationException("Reading is not supported.");

            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            // A zero count returns 0 without touching the file, even at end of file.
            if (count == 0) return 0;

            try
            {
                // At end of file FileStream.Read returns 0 instead of throwing, so the caller
                // receives 0 here for any count.
                return this.mFileStream.Read(buffer, offset, count);
            }
            catch (ArgumentNullException lException)
            {
                throw new SpcfArgumentNullException(lException);
            }
            catch (ArgumentOutOfRangeException lException)
            {
                throw new SpcfIndexOutOfBoundsException(lException);
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (IOException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (ArgumentException lException)
            {
                throw new SpcfIndexOutOfBoundsException(lException);
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfIOException(lException);
            }
        }

        /// <summary>
        /// Reads the next byte from the underlying stream.
        /// <EM>
        /// throws SpcfIOException
        /// throws SpcfEofException
        /// </EM>
        /// </summary>
        /// <returns>The next byte.</returns>
        public override byte ReadByte()
        {
            if (this.mFileStream == null) throw new SpcfIOException();
            if (!this.mCanRead) throw new SpcfInvalidOperationException("Reading is not supported.");

            try
            {
                int readByte = this.mFileStream.ReadByte();
                // FileStream.ReadByte signals end of file with -1, which would not fit in a byte.
                if (readByte == -1) throw new SpcfEofException();
                return (byte)readByte;
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfInvalidOperationException(lException);
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (IOException lException)
            {
                throw new SpcfIOException(lException);
            }
        }

        /// <summary>
        /// Sets the report position marker to the new location.
        /// <EM>
        /// throws SpcfIOException
        /// </EM>
        /// </summary>
        /// <param name="position"> The new position. Relative to the origin parameter. </param>
        /// <param name="origin"> The base to use to set the new position. </param>
        /// <returns> The resulting read marker position. </returns>
        public override Int64 Seek(Int64 position, SpcfSeekOriginEnum origin)
        {
            if (this.mFileStream == null) throw new SpcfIOException();
            if (!this.mCanSeek) throw new SpcfInvalidOperationException("Seeking is not supported.");

            try
            {
                Int64 newPosition = 0;

                // Every origin is turned into an absolute offset from the start of the file. For
                // example, with Length 100, END and -10 gives 90, and CURRENT at 40 with +5 gives
                // 45.
                if (origin == SpcfSeekOriginEnum.BEGIN)
                {
                    newPosition = position;
                }
                else if (origin == SpcfSeekOriginEnum.CURRENT)
                {
                    newPosition = this.mFileStream.Position + position;
                }
                else if (origin == SpcfSeekOriginEnum.END)
                {
                    newPosition = this.mFileStream.Length + position;
                }

                // A result before the start is rejected. For example, END with -150 on a 100-byte
                // file gives -50.
                SpcfParamValidator.CheckIsNonNegative(newPosition, "New seek position");

                // In append mode only forward or same-position seeks are allowed. For example,
                // moving from 100 back to 90 throws, while moving to 120 is accepted.
                if (newPosition < this.Position && this.mFileAccess == SpcfFileAccessEnum.APPEND)
                {
                    throw new SpcfIOException("Backwards seek not available in append mode.");
                }

                // Offsets beyond Length are passed through unchanged. FileStream permits them, and
                // a later write extends the file.
                return this.mFileStream.Seek(newPosition, SeekOrigin.Begin);
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (ArgumentException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfEofException(lException);
            }
            catch (IOException lException)
            {
                throw new SpcfIOException(lException);
            }
        }

        /// <summary>
        /// Writes a byte to the underlying stream.
        /// <EM>
        /// throws SpcfIOException
        /// </EM>
        /// </summary>
        /// <param name="b"> The byte to write. </param>
        public override void Write(byte b)
        {
            // Write is refused for streams opened read-only.
            if (this.mFileStream == null) throw new SpcfIOException();
            if (!mCanWrite) throw new SpcfInvalidOperationException("Writing is not supported.");

            try
            {
                this.mFileStream.WriteByte(b);
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfInvalidOperationException(lException);
            }
        }

        /// <summary>
        /// Write count bytes of the given array buffer beginning at the given offset
        /// to the underlying stream.
        /// <EM>
        /// throws SpcfIOException
        /// throws SpcfIndexOutOfBoundsException
        /// throws SpcfArgumentNullException
        /// </EM>
        /// </summary>
        /// <param name="buffer"> The array of bytes to write. </param>
        /// <param name="offset"> The starting position of the first byte in the buffer.</param>
        /// <param name="count"> The number of bytes to write. </param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (this.mFileStream == null) throw new SpcfIOException();
            if (!mCanWrite) throw new SpcfInvalidOperationException("Writing is not supported.");

            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            try
            {
                this.mFileStream.Write(buffer, offset, count);
            }
            catch (ArgumentNullException lException)
            {
                throw new SpcfArgumentNullException(lException);
            }
            catch (ArgumentOutOfRangeException lException)
            {
                throw new SpcfIndexOutOfBoundsException(lException);
            }
            catch (ArgumentException lException)
            {
                throw new SpcfIndexOutOfBoundsException(lException);
            }
            catch (IOException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (ObjectDisposedException lException)
            {
                throw new SpcfIOException(lException);
            }
            catch (NotSupportedException lException)
            {
                throw new SpcfInvalidOperationException(lException);
            }
        }


        /////
        // IDisposable implementation.

        /// <summary>
        /// Cleanup.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Any exception from Close is swallowed, so disposing never throws.
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

    }

}

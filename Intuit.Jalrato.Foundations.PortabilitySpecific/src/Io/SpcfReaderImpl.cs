namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
	using System.IO;
	using Intuit.Jalrato.Foundations.Portability;
	using Intuit.Jalrato.Foundations.Portability.Io;
	using Intuit.Jalrato.Foundations.Portability.Text;
	using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;

	/// <summary>
	/// Text reader over a file or an SpcfStream; once Close has run, every read throws
	/// SpcfIOException.
	/// </summary>
	public class SpcfReaderImpl : SpcfReader, System.IDisposable
	{
		protected System.IO.StreamReader mStreamReader = null;
		protected SpcfEncoding mEncoding = null;

		public SpcfReaderImpl(SpcfFileImpl file, SpcfEncoding encoding, SpcfFileLockEnum fileLock)
		{
			SpcfParamValidator.CheckIsNotNull(file, "File");
			SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");
			// A directory path is reported as a missing file, the same as an empty path.
			if(System.String.IsNullOrEmpty(file.Path) || SpcfFileSystemEntry.IsDirectory(file.Path))
			{
				throw new SpcfFileNotFoundException("File path cannot be null or blank.");
			}

			// Set file access and share privileges.
			System.IO.FileShare shareAccess;
			// SHARED lets others read but not write; NONE lets others read and write; EXCLUDE is
			// refused for reading.
			if(fileLock == SpcfFileLockEnum.SPCF_LK_SHARED)
			{
				shareAccess = System.IO.FileShare.Read;
			}
			else if(fileLock == SpcfFileLockEnum.SPCF_LK_EXCLUDE)
			{
				throw new SpcfFileLockException("Cannot request exclusive locking when opening a file for reading.");
			}
			else // SpcfFileLockEnum.SPCF_LK_NONE
			{
				shareAccess = System.IO.FileShare.ReadWrite;
			}

			// Create file lock.
			mEncoding = encoding;
			// Stays false if any step below throws, so the finally block closes whatever was
			// opened.
			bool initSucceeded = false;
			try
			{
				System.IO.FileStream fileStream = new System.IO.FileStream(file.Path, System.IO.FileMode.Open, System.IO.FileAccess.Read, shareAccess);
				// If this constructor throws, the FileStream is not owned by any reader and is
				// left for the garbage collector.
				mStreamReader = new System.IO.StreamReader(fileStream, SpcfEncodingUtility.GetEncoding(encoding.Encoding));
				initSucceeded = true;
			}
			catch(System.IO.DirectoryNotFoundException de)
			{
				throw new SpcfFileNotFoundException(de);
			}
			catch(System.IO.FileNotFoundException ffe)
			{
				throw new SpcfFileNotFoundException(ffe);
			}
			catch(System.NotSupportedException nse)
			{
				throw new SpcfIOException(nse);
			}
			catch(System.ArgumentNullException ane)
			{
				throw new SpcfArgumentNullException(ane);
			}
			catch(System.UnauthorizedAccessException uae)
			{
				throw new SpcfSecurityException(uae);
			}
			catch(System.Security.SecurityException se)
			{
				throw new SpcfSecurityException(se);
			}
			catch(System.ArgumentOutOfRangeException aoore)
			{
				throw new SpcfIOException(aoore);
			}
			catch (System.ArgumentException ae)
			{
				throw new SpcfIOException(ae);
			}
			catch(System.IO.PathTooLongException pe)
			{
				throw new SpcfIOException(pe);
			}
			catch(System.IO.IOException ioe)
			{
				System.Exception exceptionToThrow;
				// The lock test below matches English message text and stack text, so it holds
				// only when the system reports errors in English.
				string ioeMessage = ioe.Message + ioe.StackTrace.ToLower();
				//this exception gets thrown in winforms, if Read-only file exception is thrown, the file lock exception will occur.
				//In compact it gets thrown bottom up (file lock then RO file exception). We only want to translate to a file lock
				//if it happens to work on the desktop.
				//if the StreamReader is null, make it a lock exception. This will prevent RO and lock exceptions
				if((mStreamReader == null) && ioeMessage.Contains("process cannot access the file") && ioeMessage.Contains("another process"))
				{
					exceptionToThrow = new SpcfFileLockException(ioe);
				}
				else
				{
					exceptionToThrow = new SpcfIOException(ioe);
				}
				throw exceptionToThrow;
			}
			finally
			{
				// A failed open leaves the reader closed, so no half-built stream reader survives.
				if(!initSucceeded)
				{
					Close();
				}
			}
		}

		public SpcfReaderImpl(SpcfStream binaryStream, SpcfEncoding encoding)
		{
			// Validate incoming arguments.
			SpcfParamValidator.CheckIsNotNull(binaryStream, "Binary Stream");
			SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");

			// Create native binary stream.
			mEncoding = encoding;
			// Checked before wrapping, so a write-only stream fails here with an argument error
			// rather than later on the first read.
			if(!binaryStream.CanRead())
			{
				throw new SpcfIllegalArgumentException("Binary stream must be readable.");
			}
			SpcfNativeStream nativeStream = new SpcfNativeStream(binaryStream);

			// Open the reader over the native stream.
			try
			{
				// The reader takes ownership of the native stream; closing the reader closes it,
				// and through it the SpcfStream.
				mStreamReader = new System.IO.StreamReader(nativeStream, SpcfEncodingUtility.GetEncoding(encoding.Encoding));
			}
			catch(System.ArgumentNullException ane)
			{
				Close();
				throw new SpcfArgumentNullException(ane);
			}
			catch(System.ArgumentException ae)
			{
				Close();
				throw new SpcfIOException(ae);
			}
			catch(System.IO.IOException ioe)
			{
				Close();
				throw new SpcfIOException(ioe);
			}
		}

		/// <summary>
		/// Safe to call more than once, because the reader is cleared after the first call.
		/// </summary>
		public override void Close()
		{
			if(mStreamReader != null)
			{
				mStreamReader.Close();
				mStreamReader.Dispose();
				mStreamReader = null;
			}
		}

		public override int Read(char[] buffer, int offset, int count)
		{
			// A closed reader throws rather than reporting end of stream.
			if(mStreamReader == null) throw new SpcfIOException();

			// Validate incoming arguments.
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);

			// If no characters required, bail out immediately.
			if(count == 0) return 0;

			// Fill buffer from underlying reader.
			try
			{
				// End of stream is -1, not the 0 that StreamReader.Read gives, which keeps it
				// apart from the zero-count case.
				if(mStreamReader.EndOfStream)
				{
					return -1;
				}

				// Return the number of characters read.
				return mStreamReader.Read(buffer, offset, count);
			}
			catch(System.ArgumentNullException ane)
			{
				throw new SpcfArgumentNullException(ane);
			}
			catch(System.ArgumentOutOfRangeException aoore)
			{
				// Range errors from the reader surface as index errors, like the checks made by
				// CheckArrayParams.
				throw new SpcfIndexOutOfBoundsException(aoore);
			}
			catch(System.ArgumentException ae)
			{
				throw new SpcfIndexOutOfBoundsException(ae);
			}
			catch(System.IO.IOException ioe)
			{
				throw new SpcfIOException(ioe);
			}
		}

		public override char ReadChar()
		{
			if(mStreamReader == null) throw new SpcfIOException();

			try
			{
				// Read next character from underlying reader.
				int nextChar = mStreamReader.Read();
				// Past the end there is no char to return, so end of stream is an exception here.
				if(nextChar < 0)
					throw new SpcfEofException();

				return (char)nextChar;
			}
			catch(System.IO.IOException ioe)
			{
				throw new SpcfIOException(ioe);
			}
		}

		public override string ReadLine()
		{
			if(mStreamReader == null) throw new SpcfIOException();

			try
			{
				// Read the next line of text from the underlying reader.
				return mStreamReader.ReadLine();
			}
			catch(System.OutOfMemoryException oome)
			{
				throw new SpcfIOException(oome);
			}
			catch(System.IO.IOException ioe)
			{
				throw new SpcfIOException(ioe);
			}
		}

		public override SpcfEncoding TextEncoding
		{
			get
			{
				return mEncoding;
			}
		}
	
		/// <summary>
		/// Explicit so that using-blocks close the reader; errors from Close are dropped so
		/// disposal never throws.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			try
			{
				Close();
			}
			catch {}
		}

	}
}

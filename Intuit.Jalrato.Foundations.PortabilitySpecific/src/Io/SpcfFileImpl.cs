namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
	using Intuit.Jalrato.Foundations.Portability.Io;
	using Intuit.Jalrato.Foundations.Portability.Text;
	using Intuit.Jalrato.Foundations.Portability;
	using System;
	using System.IO;

	/// <summary>
	/// File handle built on a path; the path may be relative, and Path gives the full form.
	/// </summary>
	public class SpcfFileImpl : SpcfFile
	{
		// Path to file.
		protected String mPath = "";

		public SpcfFileImpl() : base()
		{
			// Do nothing.
		}

		public SpcfFileImpl(String path) : base()
		{
			mPath = path;
		}

		public String ToSpecific()
		{
			return mPath;
		}

		/// <summary>
		/// Proves readability by opening the file and closing it at once; any failure simply counts
		/// as not readable.
		/// </summary>
		public override bool CanRead()
		{
			try
			{
				// If the file exists, can we open it for read?
				if(System.IO.File.Exists(mPath))
				{
					// Attempt to read from the file.
					using(System.IO.FileStream fileStream = System.IO.File.OpenRead(mPath))
					{
						fileStream.Close();
					}

					// Read success.
					return true;
				}

				// File doesn't exist, can't read.
				return false;
			}
			catch(System.Exception)
			{
				// Not allowed to read file.
				return false;
			}
		}

		/// <summary>
		/// Looks only at the read-only attribute, so a file that exists but is denied by access
		/// rules can still report true.
		/// </summary>
		public override bool CanWrite()
		{
			try
			{
				// If the file exists, is it read-only?
				if(System.IO.File.Exists(mPath))
				{
					// Is file read-only?
					if((System.IO.File.GetAttributes(mPath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
						return false;

					// File is writable.
					return true;
				}

				// File doesn't exist, can't write.
				return false;
			}
			catch(System.Exception)
			{
				// No write access.
				return false;
			}
		}

		public override bool Copy(String targetPath)
		{
			// The target path is made full before copying, the same as this file's own path.
			return SpcfFileUtil.CopyFile(Path, SpcfFile.CreateInstance(targetPath).Path);
		}

		public override void CreateFile()
		{
			try
			{
				// If the file doesn't already exist, attempt to create it.
				if(!System.IO.File.Exists(mPath))
				{
					using (System.IO.FileStream fileStream = System.IO.File.Create(mPath))
					{
						fileStream.Close();
					}
				}
			}
			catch(System.ArgumentNullException ane)
			{
				throw new SpcfIOException(ane);
			}
			catch(System.ArgumentException ae)
			{
				throw new SpcfIOException(ae);
			}
			catch(System.IO.DirectoryNotFoundException dnfe)
			{
				throw new SpcfIOException(dnfe);
			}
			catch(System.IO.PathTooLongException ptle)
			{
				throw new SpcfIOException(ptle);
			}
			catch(System.UnauthorizedAccessException uae)
			{
				throw new SpcfSecurityException(uae);
			}
			catch(System.NotSupportedException nse)
			{
				throw new SpcfIOException(nse);
			}
			catch(System.IO.IOException ioe)
			{
				throw new SpcfIOException(ioe);
			}
			catch(System.Exception e)
			{
				throw new SpcfIOException(e);
			}
		}

		public override bool Delete()
		{
			try
			{
				// If the file doesn't exist, there is nothing to delete.
				if (!System.IO.File.Exists(mPath))
					return false;

				// Attempt to delete the file.
				System.IO.File.Delete(mPath);

				// If the file was deleted successfully, return success.
				if (!System.IO.File.Exists(mPath))
					return true;
			}
			catch(System.ArgumentNullException ane)
			{
				throw new SpcfIOException(ane);
			}
			catch(System.ArgumentException ae)
			{
				throw new SpcfIOException(ae);
			}
			catch(System.IO.DirectoryNotFoundException)
			{
				// Do nothing.
			}
			catch(System.IO.PathTooLongException ptle)
			{
				throw new SpcfIOException(ptle);
			}
			catch(System.UnauthorizedAccessException uae)
			{
				throw new SpcfSecurityException(uae);
			}
			catch(System.NotSupportedException nse)
			{
				throw new SpcfIOException(nse);
			}
			catch(System.IO.IOException)
			{
				// Do nothing.
			}
			catch(System.Exception e)
			{
				throw new SpcfIOException(e);
			}

			// Unable to delete the file.
			return false;
		}

		public override bool Exists()
		{
			return System.IO.File.Exists(mPath);
		}

		public override bool IsDirectory()
		{
			return System.IO.Directory.Exists(mPath);
		}

		public override bool IsFile()
		{
			return System.IO.File.Exists(mPath);
		}

		public override long Length
		{
			get
			{
				try
				{
					// Is the path pointed at a file?
					if(IsFile())
					{
						// File length.
						return new System.IO.FileInfo(mPath).Length;
					}
					// Path isn't valid.
					return 0;
				}
				catch(System.IO.FileNotFoundException)
				{
					return 0;
				}
				catch(System.IO.IOException ioe)
				{
					throw new SpcfIOException(ioe);
				}
				catch(System.Exception e)
				{
					throw new SpcfIOException(e);
				}
			}
		}

		public override bool Move(String newPath)
		{
			// If the file doesn't exist, there is nothing to rename.
			if(!Exists())
				return false;

			// Require rename to different file.
			if(System.IO.File.Exists(newPath))
				throw new SpcfFileAlreadyExistsException();

			// Attempt to rename the file.
			try
			{
				// Attempt to move the file.
				System.IO.File.Move(mPath, newPath);

				// Update current file path.
				mPath = newPath;

				// We moved it.
				return true;
			}
			catch(System.ArgumentNullException)
			{
				// Do nothing.
			}
			catch(System.ArgumentException)
			{
				// Do nothing.
			}
			catch(System.IO.FileNotFoundException)
			{
				// Do nothing.
			}
			catch(System.IO.DirectoryNotFoundException)
			{
				// Do nothing.
			}
			catch(System.IO.PathTooLongException)
			{
				// Do nothing.
			}
			catch(System.UnauthorizedAccessException uae)
			{
				// Access denial is the only move failure that throws; all others return false.
				throw new SpcfSecurityException(uae);
			}
			catch(System.NotSupportedException)
			{
				// Do nothing.
			}
			catch(System.IO.IOException)
			{
				// Do nothing.
			}
			catch(System.Exception)
			{
				// Do nothing.
			}
			return false;
		}

		public override String Path
		{
			get
			{
				// Worked out on each read, so a relative path depends on the current directory at
				// that time.
				return SpcfFileUtil.GetFullPath(mPath);
			}
		}
  
		public override SpcfStream OpenForBinaryWriting(SpcfFileLockEnum fileLock)
		{
			return new SpcfFileStream(this, SpcfFileAccessEnum.SPCF_IO_ACCESS_WRITE, fileLock);
		}

		public override SpcfStream OpenForBinaryRandomAccess(SpcfFileLockEnum fileLock)
		{
			return new SpcfFileStream(this, SpcfFileAccessEnum.SPCF_IO_ACCESS_RANDOM_ACCESS, fileLock);
		}

		public override SpcfStream OpenForBinaryReading(SpcfFileLockEnum fileLock)
		{
			return new SpcfFileStream(this, SpcfFileAccessEnum.SPCF_IO_ACCESS_READ, fileLock);
		}
		
		public override SpcfWriter OpenForTextAppending(SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			return new SpcfWriterImpl(this, encoding, fileLock, true);
		}

		public override SpcfWriter OpenForTextWriting(SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			return new SpcfWriterImpl(this, encoding, fileLock, false);
		}
 
		public override SpcfReader OpenForTextReading(SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			return new SpcfReaderImpl(this, encoding, fileLock);
		}
	}
}

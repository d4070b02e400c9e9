namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
	using Intuit.Jalrato.Foundations.Portability.Io;
	using Intuit.Jalrato.Foundations.Portability;
	using System;
	using System.IO;

	/// <summary>
	/// A directory addressed by its path, over System.IO.Directory. ListEntries gives the entries
	/// sorted ordinally by path, so loading order does not depend on the file system.
	/// </summary>
	public class SpcfDirectoryImpl : SpcfDirectory
	{
		// Path to directory.
		protected String mPath = "";

		public SpcfDirectoryImpl(String path) : base()
		{
			mPath = path;
		}

		public String ToSpecific()
		{
			return mPath;
		}

		/// <summary>
		/// Copies the directory with everything below it; the target path is made full first.
		/// </summary>
		public override bool Copy(String targetPath)
		{
			return SpcfFileUtil.CopyDirectory(Path, SpcfFileUtil.GetFullPath(targetPath));
		}

		/// <summary>
		/// Deletes the directory with its contents. A missing directory gives false.
		/// </summary>
		public override bool Delete()
		{
			try
			{
				if (!Directory.Exists(mPath))
					return false;

				Directory.Delete(mPath, true);
				return !Directory.Exists(mPath);
			}
			catch (UnauthorizedAccessException uae)
			{
				throw new SpcfSecurityException(uae);
			}
			catch (IOException)
			{
				// In use or already gone.
				return false;
			}
			catch (ArgumentException ae)
			{
				throw new SpcfIOException(ae);
			}
		}

		public override bool Exists()
		{
			return Directory.Exists(mPath);
		}

		public override bool IsDirectory()
		{
			return Directory.Exists(mPath);
		}

		public override bool IsFile()
		{
			return File.Exists(mPath);
		}

		/// <summary>
		/// Renames the directory. A missing directory gives false; an existing target throws.
		/// </summary>
		public override bool Move(String newPath)
		{
			if (!Exists())
				return false;

			if (Directory.Exists(newPath) || File.Exists(newPath))
				throw new SpcfFileAlreadyExistsException();

			try
			{
				Directory.Move(mPath, newPath);
				mPath = newPath;
				return true;
			}
			catch (UnauthorizedAccessException uae)
			{
				// Access denial is the only move failure that throws, as for files.
				throw new SpcfSecurityException(uae);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public override String Path
		{
			get
			{
				return SpcfFileUtil.GetFullPath(mPath);
			}
		}

		/// <summary>
		/// Files come back as SpcfFileImpl and subdirectories as SpcfDirectoryImpl. A path that is
		/// not a directory throws SpcfFileNotFoundException.
		/// </summary>
		public override SpcfFileSystemEntry[] ListEntries()
		{
			if (!Directory.Exists(mPath))
				throw new SpcfFileNotFoundException("Not a directory: " + mPath);

			try
			{
				String[] paths = Directory.GetFileSystemEntries(Path);
				Array.Sort(paths, StringComparer.Ordinal);
				SpcfFileSystemEntry[] entries = new SpcfFileSystemEntry[paths.Length];
				for (int i = 0; i < paths.Length; i++)
				{
					if (Directory.Exists(paths[i]))
						entries[i] = new SpcfDirectoryImpl(paths[i]);
					else
						entries[i] = new SpcfFileImpl(paths[i]);
				}
				return entries;
			}
			catch (UnauthorizedAccessException uae)
			{
				throw new SpcfSecurityException(uae);
			}
			catch (IOException ioe)
			{
				throw new SpcfIOException(ioe);
			}
		}
	}
}

using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// Instances come from the factory; the mode passed to CreateInstance combines the OpenRead and
	/// OpenDelete flags.
	/// </summary>
	public abstract class SpcfZipFile
	{
		/// <summary>
		/// Open for reading
		/// </summary>
		public const int OpenRead = 1;

		/// <summary>
		/// Delete file after opening
		/// </summary>
		public const int OpenDelete = 4;

		/**
		* Gets the zip entry for the named file.
		*
		* @param name The name of the zip file to get
		* @return The zip entry for this particular zip file
		*/
		public abstract SpcfZipEntry GetEntry(String name);

		/**
		* Gets an input stream for reading the ZIP file entry data for the specified
		* ZIP file entry.
		*
		* @param entry The entry to be read
		* @return The input stream for reading the ZIP entry data
		* @throws SpcfIOException If an I/O error has occurred
		*/
		public abstract SpcfStream GetInputStream(SpcfZipEntry entry);

		/**
		* Closes this ZIP file.
		*
		* @throws SpcfIOException If an I/O error has occurred
		*/
		public abstract void Close();

		/**
		* Returns the path name of the ZIP file.
		* @return the path name of the ZIP file
		*/
		public abstract String Name
		{
			get;
		}

		/**
		* Returns an enumerated iterator of the ZIP file entries.
		* @return an enumeration of this ZIP hFile's entries
		* @throws SpcfIOException if an I/O error has occurred
		* @throws SpcfPortabilityModuleException if creation of iterator for file in given container failed.
		*/
		public abstract ISpcfIterator<SpcfZipEntry> Iterator
		{
			get;
		}

		/**
		* Returns the number of ZIP file entries in this ZIP file.
		* @return the number of entries in the ZIP file
		*/
		public abstract int ZipEntriesCount
		{
			get;
		}

		#region FactoryMethods
		/**
		* Opens a zip file for reading.
		*/
		public static SpcfZipFile CreateInstance(SpcfFile file)
		{
			return SpcfFactory.Instance.CreateZipFile(file);
		}

		public static SpcfZipFile CreateInstance(String name)
		{
			return SpcfFactory.Instance.CreateZipFile(name);
		}

		/// <summary>
		/// The mode is a set of bit flags, for example OpenRead | OpenDelete = 5.
		/// </summary>
		public static SpcfZipFile CreateInstance(SpcfFile file, int mode)
		{
			return SpcfFactory.Instance.CreateZipFile(file, mode);
		}
		#endregion
	}
}

using System;
using System.IO;
using Intuit.Jalrato.Foundations.Portability.Text;



namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <exclude/>
	/// <summary>Jalrato Portability Wrapper implementation of the File</summary>
	/// <remarks>
	///   This class provides the sufficient implementation of the File abstraction.
	/// </remarks>
	/// <seealso cref="T:Intuit.Jalrato.Foundations.Portability.Io.SpcfFileSystemEntry">JalratoFileSystemEntry</seealso>
	/// <seealso cref="T:Intuit.Jalrato.Foundations.Portability.Io.SpcfDirectory">JalratoDirectory</seealso>
	public abstract class SpcfFile : SpcfFileSystemEntry
	{

	  #region String Constructors

	  /// <summary>Creates an instance of JalratoFile for the file path</summary>
	  /// <param name="path"> Path of the file instance to be created
	  /// </param>
	  /// <returns>An instance of JalratoFile for the given path</returns>
	  public static SpcfFile CreateInstance (string path)
	  {
			// Every path-based static helper below funnels through here, so the concrete file type
			// is whatever the platform factory creates; this class never constructs an instance
			// itself.
			return SpcfFactory.Instance.CreateFile (path);
	  }

	  /// <summary>Create an instance of JalratoFile for the name</summary>
	  /// <param name="path"> Path of the file instance (without the name)
	  /// </param>
	  /// <param name="name"> Name of the file instance
	  /// </param>
	  /// <returns>An instance of JalratoFile for the given path and name</returns>
	  public static SpcfFile CreateInstance (string path, string name)
	  {
			// The separator comes from the platform, so the same call joins paths correctly on
			// .NET and Java.
			string separator = SpcfSystem.FileSeparator;
			string fullPath = path;
			// A separator is added only when missing, so "dir" and "dir/" with "a.txt" both give
			// "dir/a.txt" rather than "dir//a.txt".
			if (!fullPath.EndsWith(separator)) fullPath = fullPath + separator;
			// Only the last segment of name is kept: with path "dir" and name "sub/a.txt", the
			// result is "dir/a.txt", not "dir/sub/a.txt".
			if (name.Contains(separator)) name = name.Substring (name.LastIndexOf(separator) + separator.Length);
			fullPath = fullPath + name;
			return SpcfFactory.Instance.CreateFile (fullPath);
	  }

	  #endregion

	  #region Static methods and Implementation

	  /// <summary>Checks the file for read access</summary>
	  /// <param name="path">Path of the file to check
	  /// </param>
	  /// <returns>true</returns>
	  public static bool CanRead (string path)
	  {
			// Builds a new wrapper on each call; no state is kept between static calls for the
			// same path.
			return CreateInstance (path).CanRead ();
	  }

	  /// <summary>Check the file for write access</summary>
	  /// <param name="path">Path of the file to check
	  /// </param>
	  /// <returns>true</returns>
	  public static bool CanWrite (string path)
	  {
			return CreateInstance (path).CanWrite ();
	  }

	  /// <summary>Copies the source file to target file path</summary>
	  /// <param name="sourcePath">Path of the file to be copied
	  /// </param>
	  /// <param name="targetPath"> Target path of the file
	  /// </param>
	  public static bool Copy (string sourcePath, string targetPath)
	  {
			// The source path decides the concrete file type; the target is passed on as a plain
			// string.
			return CreateInstance (sourcePath).Copy (targetPath);
	  }

	  /// <summary>
	  ///   <para>Create a file for the given path</para>
	  /// </summary>
	  /// <param name="path">
	  /// <para>File path to be created</para>
	  /// </param>
	  /// <returns>
	  /// <para>Created SpcfFile instance</para>
	  /// </returns>
	  public static SpcfFile CreateFile (string path)
	  {
			// Returns the wrapper even though CreateFile gives back no result, so callers learn of
			// failure only through what CreateFile itself throws.
			SpcfFile file = CreateInstance (path);
			file.CreateFile ();
			return file;
	  }

	  /// <summary>
	  ///   <para>Delete the given file path</para>
	  /// </summary>
	  /// <param name="path">
	  /// <para>File path to be deleted</para>
	  /// </param>
	  /// <returns>
	  /// <para>True if file is deleted else false is returned</para>
	  /// </returns>
	  public static bool Delete (string path)
	  {
			return CreateInstance (path).Delete ();
	  }

	  /// <summary>Checks for existance of file in the given path</summary>
	  /// <param name="path">File path to be checked for its existance</param>
	  /// <returns>true if file exists else false is returned</returns>
	  public static bool Exists (string path)
	  {
			return CreateInstance (path).Exists ();
	  }

	  /// <summary>Returns the length of the file in the given path</summary>
	  /// <param name="path">File path to look for its length</param>
	  /// <returns>Length of the file</returns>
	  public static long GetLength (string path)
	  {
			// Length is read through the abstract property, so what a missing file yields depends
			// on the platform implementation.
			return CreateInstance (path).Length;
	  }

	  /// <summary>
	  ///   <para>Move the file in the given source path to destination path</para>
	  /// </summary>
	  /// <param name="oldPath">
	  /// <para>A file source path to be moved</para>
	  /// </param>
	  /// <param name="newPath">
	  /// <para>New destination path of the file</para>
	  /// </param>
	  /// <returns>
	  /// <para>return true if file is moved successfully and a new destination path 
	  /// is returned</para>
	  /// </returns>
	  public static bool Move (string oldPath, string newPath)
	  {
			// The result is only the success flag; the returned wrapper is not updated to the new
			// path.
			return CreateInstance (oldPath).Move (newPath);
	  }

		/// <summary>
		///   <para>Opens the file for binary reading. If the file does not exist it creates a new file.</para>
		/// </summary>
		/// <param name="path">
		/// <para>The public path of the file to be opened. May not be empty or null.</para>
		/// </param>
		/// <param name="fileLock">
		/// <para>The mode in which the file is to be opened (read shared etc)</para>
		/// </param>
		/// <returns>
		/// <para>A stream positioned at the start of the file for reading the contents.</para>
		/// </returns>
	  public static SpcfStream OpenForBinaryReading (string path, SpcfFileLockEnum fileLock)
	  {
			// The path is checked here, before the factory sees it; the overloads without
			// validation (Copy, Delete, Exists and the like) pass a null or empty path straight to
			// the factory.
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForBinaryReading (fileLock);
	  }



		/// <summary>
		///   <para>Opens the file for binary reading with the Default Locking Mechanism.</para>
		/// </summary>
		/// <param name="path">
		/// <para>The public path of the file to be opened. May not be empty or null.</para>
		/// </param>
		/// <returns>
		/// <para>A stream positioned at the start of the file for reading the contents.</para>
		/// </returns>
	  public static SpcfStream OpenForBinaryReading (string path)
	  {
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForBinaryReading ();
	  }

		/// <summary>
		///   <para>Opens the file for binary Reading</para>
		/// </summary>
		/// <returns>
		/// <para>A stream positioned at the start of the file for reading the contents.</para>
		/// </returns>
		public virtual SpcfStream OpenForBinaryReading()
		{
			// With no argument, the lock mode is None; every parameterless Open method below
			// follows the same rule.
			return OpenForBinaryReading(SpcfFileLockEnum.None);
		}

		/// <summary>
		/// Opens the file at path for binary writing with the given lock mode, after the same path
		/// check as the reading overloads.
		/// </summary>
		public static SpcfStream OpenForBinaryWriting (string path, SpcfFileLockEnum fileLock)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForBinaryWriting (fileLock);
		}

		/// <summary>
		/// Opens for binary writing with lock mode None, through the instance overload.
		/// </summary>
		public static SpcfStream OpenForBinaryWriting (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForBinaryWriting ();
		}

		/// <summary>
		/// Defaults the lock mode to None.
		/// </summary>
		public virtual SpcfStream OpenForBinaryWriting()
		{
			return OpenForBinaryWriting (SpcfFileLockEnum.None);
		}

		/// <summary>
		/// Opens the file at path for binary random access with the given lock mode.
		/// </summary>
		public static SpcfStream OpenForBinaryRandomAccess (string path, SpcfFileLockEnum fileLock)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForBinaryRandomAccess (fileLock);
		}

		/// <summary>
		/// Opens for random access with lock mode None, through the instance overload.
		/// </summary>
		public static SpcfStream OpenForBinaryRandomAccess (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForBinaryRandomAccess ();
		}

		/// <summary>
		/// Defaults the lock mode to None.
		/// </summary>
		public virtual SpcfStream OpenForBinaryRandomAccess()
		{
			return OpenForBinaryRandomAccess (SpcfFileLockEnum.None);
		}

		/// <summary>
		/// Both the path and the encoding are checked, so a null encoding fails here and never
		/// reaches the platform reader.
		/// </summary>
		public static SpcfReader OpenForTextReading (string path, SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			SpcfParamValidator.CheckIsNotNull (encoding, "Encoding");
			return CreateInstance (path).OpenForTextReading (fileLock, encoding);
		}

		/// <summary>
		/// Opens for text reading with the defaults of the parameterless overload: no lock and
		/// UTF-8.
		/// </summary>
		public static SpcfReader OpenForTextReading (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForTextReading ();
		}

		/// <summary>
		/// The text defaults are lock mode None and UTF-8 encoding; the other parameterless text
		/// methods use the same pair.
		/// </summary>
		public virtual SpcfReader OpenForTextReading()
		{
			return OpenForTextReading (SpcfFileLockEnum.None, SpcfEncoding.Utf8);
		}

		/// <summary>
		/// Opens the file at path for appending text, with the given lock mode and encoding, both
		/// checked first.
		/// </summary>
		public static SpcfWriter OpenForTextAppending (string path, SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			SpcfParamValidator.CheckIsNotNull (encoding, "Encoding");
			return CreateInstance (path).OpenForTextAppending (fileLock, encoding);
		}

		/// <summary>
		/// Opens for appending with no lock and UTF-8.
		/// </summary>
		public static SpcfWriter OpenForTextAppending (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForTextAppending ();
		}

		/// <summary>
		/// Defaults to lock mode None and UTF-8.
		/// </summary>
		public virtual SpcfWriter OpenForTextAppending()
		{
			return OpenForTextAppending (SpcfFileLockEnum.None, SpcfEncoding.Utf8);
		}

		/// <summary>
		/// Opens the file at path for writing text, with the given lock mode and encoding, both
		/// checked first.
		/// </summary>
		public static SpcfWriter OpenForTextWriting (string path, SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			SpcfParamValidator.CheckIsNotNull (encoding, "Encoding");
			return CreateInstance (path).OpenForTextWriting (fileLock, encoding);
		}

		/// <summary>
		/// Opens for text writing with no lock and UTF-8.
		/// </summary>
		public static SpcfWriter OpenForTextWriting (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString (path, "Path");
			return CreateInstance (path).OpenForTextWriting ();
		}

		/// <summary>
		/// Defaults to lock mode None and UTF-8.
		/// </summary>
		public virtual SpcfWriter OpenForTextWriting ()
		{
			return OpenForTextWriting (SpcfFileLockEnum.None, SpcfEncoding.Utf8);
		}

	  #endregion



	  #region Virtual implementation of the implementation methods

		/// <summary>
		///   <para>returns the file extension (excluding the '.')</para>
		/// </summary>
		public virtual string FileExtension
		{
			get
			{
				string path = Path;
				// Only a dot after the last separator counts, so a dot in a directory name is
				// ignored when the file name has none: "a.b/c" gives "".
				int dotIndex = path.LastIndexOf('.');
				int separatorIndex = path.LastIndexOf(SpcfSystem.FileSeparator);

				// No dot gives an empty string; "name." also gives an empty string, because the
				// text after the dot is empty.
				if (dotIndex < 0 || dotIndex < separatorIndex) return "";
				else return path.Substring(dotIndex + 1, path.Length - (dotIndex + 1));
			}
		}

	  #endregion

	  #region Abstract Methods

	  /// <summary>Checks whether the given file path can be read</summary>
	  /// <returns>true if the given path can be read else false is returned</returns>
	  public abstract bool CanRead ();

	  /// <summary>Checks whether the given file path can be written</summary>
	  /// <returns>true if given path can be written else false is returned</returns>
	  public abstract bool CanWrite ();

	  /// <summary>Create a file for the given path</summary>
	  public abstract void CreateFile ();

	  /// <summary>Opens the file for binary reading with the given lock mode</summary>
	  /// <param name="fileLock">The mode in which the file is to be opened</param>
	  /// <returns>A stream positioned at the start of the file</returns>
	  public abstract SpcfStream OpenForBinaryReading (SpcfFileLockEnum fileLock);

	  /// <summary>Opens the file for binary writing with the given lock mode</summary>
	  /// <param name="fileLock">The mode in which the file is to be opened</param>
	  /// <returns>A stream for writing the contents of the file</returns>
	  public abstract SpcfStream OpenForBinaryWriting (SpcfFileLockEnum fileLock);

	  /// <summary>Opens the file for binary random access with the given lock mode</summary>
	  /// <param name="fileLock">The mode in which the file is to be opened</param>
	  /// <returns>A stream for random access to the file</returns>
	  public abstract SpcfStream OpenForBinaryRandomAccess (SpcfFileLockEnum fileLock);

	  /// <summary>Opens the file for text reading with the given lock mode and encoding</summary>
	  /// <param name="fileLock">The mode in which the file is to be opened</param>
	  /// <param name="encoding">The encoding of the text</param>
	  /// <returns>A reader for the contents of the file</returns>
	  public abstract SpcfReader OpenForTextReading (SpcfFileLockEnum fileLock, SpcfEncoding encoding);

	  /// <summary>Opens the file for text appending with the given lock mode and encoding</summary>
	  /// <param name="fileLock">The mode in which the file is to be opened</param>
	  /// <param name="encoding">The encoding of the text</param>
	  /// <returns>A writer positioned at the end of the file</returns>
	  public abstract SpcfWriter OpenForTextAppending (SpcfFileLockEnum fileLock, SpcfEncoding encoding);

	  /// <summary>Opens the file for text writing with the given lock mode and encoding</summary>
	  /// <param name="fileLock">The mode in which the file is to be opened</param>
	  /// <param name="encoding">The encoding of the text</param>
	  /// <returns>A writer for the contents of the file</returns>
	  public abstract SpcfWriter OpenForTextWriting (SpcfFileLockEnum fileLock, SpcfEncoding encoding);

	  /// <summary>Returns the length of the file in the given path</summary>
	  /// <returns>Length of the file</returns>
	  public abstract long Length
	  {
			// Each platform supplies the getter.
			get;
	  }

	  #endregion
  }
}

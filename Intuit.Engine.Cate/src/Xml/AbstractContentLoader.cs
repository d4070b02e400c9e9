using System;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Stringing;
using Intuit.Jalrato.Foundations.Primary.Xml;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Engine.Cate.Xml
{
	/// <summary> This class provides generic functionality for Loader implementations, particularly related to
	/// validation of the converted cate XML files. 
	/// </summary>
	public abstract class AbstractContentLoader
	{
		/// <summary>If this is set, we will validate the converted XML </summary>
		private XmlSchemaValidator xmlValidator;
		private static SpcfLogger logger = SpcfLogManager.GetLogger(typeof(AbstractContentLoader));

		/// <summary> Implementations need to specify files to be ignored while parsing a directory.</summary>
		/// <param name="file">Xml file FileOrDir object
		/// </param>
		/// <returns> return true if the file should be loaded or else return false.
		/// </returns>
		protected abstract bool AcceptFile(SpcfFileSystemEntry file);

		/// <summary> Invoked when a path (directory) has been finished reading.  This may
		/// delegate to the callback implementation.
		/// </summary>
		protected abstract void FinishedReading();

		// Map from compilation version mismatch messages to the files in which
		// they occur.
		protected SpcfHashMap<string, SpcfList<string>> versionProblems = SpcfFactory.Instance.CreateHashMap<string, SpcfList<string>>();

		#region Constructor

		/// <summary> Default constructor, used by most implementations.</summary>
		public AbstractContentLoader():this(null)
		{
		}

		/// <summary> 
		/// Constructs an instance of this class. If a <see cref="XmlSchemaValidator">validator</see> is passed in,
		/// we will validate the newly converted cate XML file.
		/// </summary>
		public AbstractContentLoader(XmlSchemaValidator validator)
		{
			xmlValidator = validator;
		}

		#endregion

		/// <summary> Load the contents of the specified content path to the specified handler</summary>
		/// <param name="path">Path to directory or file that should be loaded.
		/// </param>
		/// <param name="saxHandler">Handler class that should process the file(s).
		/// </param>
		/// <param name="verifyCompilationDetails">Used while loading bootstrap content, re-compiles content in case of version mismatches
		/// </param>
		/// <exception cref="CateContentException">if error occurs while loading contents
		/// </exception>
		public virtual void LoadContent(string path, SpcfSaxHandler saxHandler, bool verifyCompilationDetails)
		{
			// The path may name a single file or a directory; a directory is read one level deep
			// only.
			SpcfFile dirOrFile = SpcfFile.CreateInstance(path);
			if (!dirOrFile.IsDirectory()) //It's actually just a file
			{
				ReadFromFile(dirOrFile, saxHandler, verifyCompilationDetails);
			}
			else //Iterate through all files in directory
			{
				SpcfFileSystemEntry[] filelist = SpcfDirectory.ListEntries(path);
				SpcfFileSystemEntry fileOrDir;
				// Files are read in the order ListEntries returns them, so any order dependence in
				// the handler follows that listing.
				for (int j = 0; j < filelist.Length; j++)
				{
					fileOrDir = filelist[j];
					if (!fileOrDir.IsFile())
					{
						//ignore sub directories
						continue;
					}
					// Subclasses decide which plain files are content; subdirectories never reach
					// AcceptFile.
					if (!AcceptFile(fileOrDir))
					{
						//ignore files that are not accepted
						continue;
					}
					ReadFromFile((SpcfFile)fileOrDir, saxHandler, verifyCompilationDetails);
				}
			}
		}

		/// <summary> Select every directory created under the passed-in directory that
		/// matches the contentDirName
		/// 
		/// </summary>
		/// <param name="parentPath">Path of the parent Directory, to be scanned for subfolders;
		/// </param>
		/// <param name="contentDirName">Name of the subfolders to be searched for
		/// </param>
		/// <returns> SpcfList containing the paths for the subfolders;
		/// </returns>
		protected virtual SpcfList<string> GetContentPaths(string parentPath, string contentDirName)
		{
			// Only grandchild directories of parentPath are matched, e.g.
			// parentPath/anyId/contentDirName, never deeper or shallower.
			SpcfList<string> paths = SpcfArrayList<string>.CreateInstance<string>();
			SpcfFileSystemEntry[] allFilesAndDirs = SpcfDirectory.ListEntries(parentPath);
			foreach (SpcfFileSystemEntry entry in allFilesAndDirs)
			{
				if (!entry.IsDirectory()) continue;
				//not a directory, skip to next
				SpcfDirectory idDir = (SpcfDirectory)entry;
				SpcfFileSystemEntry[] innerFilesAndDirs = idDir.ListEntries();
				foreach (SpcfFileSystemEntry innerFileOrDir in innerFilesAndDirs)
				{
					if (!innerFileOrDir.IsDirectory()) continue;
					//not a directory, skip to next
					SpcfDirectory dir = (SpcfDirectory)innerFileOrDir;
					// Name match is exact and case-sensitive through string Equals.
					if (dir.Name.Equals(contentDirName))
					{
						paths.Add(dir.Path);
					}
				}
			}
			return paths;
		}

		/// <summary> Reads the passed-in file, with the passed-in SaxHandler implementation,
		/// and also verifies the Cate Compilation details, if instructed to do so.
		/// </summary>
		/// <param name="file">File to be loaded
		/// </param>
		/// <param name="saxHandler">SaxHandler subclass that will process the file
		/// </param>
		/// <param name="checkCompilationDetails">indicates whether to verify the compilation details or not
		/// </param>
		private void ReadFromFile(SpcfFile file, SpcfSaxHandler saxHandler, bool checkCompilationDetails)
		{
			// Schema validation runs before either parse, so an invalid file fails before the
			// version check or the handler sees it.
			if (xmlValidator != null)
			{
				xmlValidator.CheckXmlSchema(file.Path);
			}
			SpcfXmlReaderSettings settings = null;
			SpcfXmlReader parser = null;
			SpcfReader fileReader = null;
			//will be used again below
			if (checkCompilationDetails)
			{
				VersionVerifier verifyCompilationVersion = new VersionVerifier(file);
				settings = new SpcfXmlReaderSettings();
				settings.XmlResolver = new DefaultEntityResolver();
				settings.ContentHandler = verifyCompilationVersion;
				//Setting the content handler to Version Verifier
				parser = SpcfXmlReader.CreateInstance(settings);
				fileReader = file.OpenForTextReading();
				try
				{
					parser.Parse(fileReader);
					// A blank or whitespace-only warning is not recorded as a version problem.
					if ((verifyCompilationVersion.WarningMessage != null) && (verifyCompilationVersion.WarningMessage.Trim().Length > 0))
					{
						SetVersionProblems(verifyCompilationVersion.WarningMessage, file.Path);
					}
				}
				catch (SpcfInvalidXmlException e)
				{
					// A CateContentException raised inside the content handler is unwrapped and
					// rethrown as is, keeping its own message.
					if (e.InnerMostCause is CateContentException)
					{
						logger.Error(e.InnerMostCause);
						throw (CateContentException)e.InnerMostCause;
					}
					throw new CateContentException(file.Path + ": error encountered while reading XML", e);
				}
				catch (Exception e)
				{
					throw new CateContentException(file.Path + ": error encountered while reading XML", e);
				}
				finally
				{
					// The reader is closed even when parsing throws, so the second open below
					// starts from a fresh reader.
					fileReader.Close();
				}
			}
			settings = new SpcfXmlReaderSettings();
			settings.XmlResolver = new DefaultEntityResolver();
			settings.ContentHandler = saxHandler;
			parser = SpcfXmlReader.CreateInstance(settings);
			fileReader = file.OpenForTextReading();
			try
			{
				parser.Parse(fileReader);
			}
			catch (Exception e)
			{
				throw new CateContentException(file.Path + ": error encountered while reading XML", e);
			}
			finally
			{
				fileReader.Close();
			}
			// Called once per file, after its handler parse succeeds; a parse failure throws first
			// and skips it.
			FinishedReading();
		}

		/// <summary>
		/// Groups file paths by identical warning text, so one message maps to every file that
		/// produced it.
		/// </summary>
		public virtual void SetVersionProblems(string errorMessage, string fileName)
		{
			SpcfList<string> existingProblems = versionProblems.GetItem(errorMessage);
			if (existingProblems == null)
			{
				existingProblems = SpcfFactory.Instance.CreateArrayList<string>();
			}
			existingProblems.Add(fileName);
			// Re-adds the same list under the same key; for a new message this is what stores the
			// list.
			versionProblems.Add(errorMessage, existingProblems);
		}

		public virtual SpcfHashMap<string, SpcfList<string>> VersionProblems
		{
			get
			{
				return versionProblems;
			}
		}
	}
}

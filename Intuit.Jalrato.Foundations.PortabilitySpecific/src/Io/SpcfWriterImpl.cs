/*
 * Writes text to a file or to an SpcfStream through a .NET StreamWriter in the requested
 * SpcfEncoding, and rethrows .NET exceptions as Spcf exception types. Either constructor opens the
 * writer, and Write and Flush forward to it. Close releases the writer and sets it to null, after
 * which every Write and Flush throws SpcfIOException. The file constructor maps the lock choice to
 * a FileShare mode and the append flag to a FileMode before opening. Disposing calls Close and
 * ignores any error.
 */
using System;
using System.Text;
using System.IO;
using System.Security;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{ 
#region Class SpcfWriterImpl

public class SpcfWriterImpl : SpcfWriter, IDisposable
{
#region Constructors

    public SpcfWriterImpl( SpcfFileImpl file, SpcfEncoding encoding, SpcfFileLockEnum fileLock, bool append )
    {
        SpcfParamValidator.CheckIsNotNull( file, "File" );
        SpcfParamValidator.CheckIsNotNull( encoding, "Encoding" );
        SpcfParamValidator.CheckIsNotNull( fileLock, "File Lock" );

        if ( String.IsNullOrEmpty( file.Path ) || SpcfFileSystemEntry.IsDirectory( file.Path ) ) {
            throw new SpcfFileNotFoundException( "File path cannot be null or blank." );
        }

        // EXCLUSIVE opens with FileShare.None, so no other handle may share the file. SHARED is
        // rejected for writing. Any other value lets other handles read and write.
        FileShare fileShare;
        if ( fileLock == SpcfFileLockEnum.EXCLUSIVE ) {
                fileShare = FileShare.None;
        }
        else if ( fileLock == SpcfFileLockEnum.SHARED ) {
                    throw new SpcfFileLockException( "Cannot request shared locking " +
					     "when opening a file for writing." );
        }
        else {
                fileShare = FileShare.ReadWrite;
        }

        mEncoding = encoding;

        // FileMode.Create truncates an existing file or creates a new one. Append opens or creates
        // the file and positions at its end, so earlier content is kept.
        FileMode fileMode = FileMode.Create;
        if ( append ) fileMode = FileMode.Append;

        // Set only after the StreamWriter exists; the finally block uses it to close the writer on
        // every failing path.
        bool created = false;

        // Each .NET exception from opening is rethrown as an Spcf type.
        // ArgumentOutOfRangeException derives from ArgumentException, and FileNotFound,
        // DirectoryNotFound and PathTooLong derive from IOException, so their handlers must come
        // before the general ones for their own mappings to apply.
        try {
           // The StreamWriter was generating an exception when it saw
           // the edge case combination of specifying a directory name
           // with no file name - it was incorrectly treating the
           // last token in the directory path as a filename.
           // To handle this edge case we intercept this combination of 
           // parameters and raise an exception..
           if ( ( file.Path == null ) || ( file.Path == "" ) ||
                ( !SpcfFileSystemEntry.IsFile( file.Path ) &&
                  SpcfFileSystemEntry.IsDirectory( file.Path ) ) ) {
                  throw new SpcfFileNotFoundException( "File path cannot be null, blank, or point to " +
                                                        "a directory without a file name." );
           }

           FileStream fileStream = new FileStream( file.Path,
                                                   fileMode,
                                                   FileAccess.Write,
                                                   fileShare );

           mStreamWriter = new StreamWriter( fileStream,
                                             SpcfEncodingUtility.GetEncoding( encoding.Encoding ) );

           created = true;

        } catch ( DirectoryNotFoundException exc ) {
            throw new SpcfFileNotFoundException( exc );
        } catch ( FileNotFoundException exc ) {
            throw new SpcfFileNotFoundException( exc );
        } catch ( NotSupportedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( ArgumentNullException exc ) {
            throw new SpcfArgumentNullException( exc );
        } catch ( UnauthorizedAccessException exc ) {
            throw new SpcfSecurityException( exc );
        } catch ( SecurityException exc ) {
            throw new SpcfSecurityException( exc );
        } catch ( ArgumentOutOfRangeException exc ) {
            throw new SpcfIOException( exc );
        } catch ( ArgumentException exc ) {
            throw new SpcfIOException( exc );
        } catch ( PathTooLongException exc ) {
            throw new SpcfIOException( exc );
        } catch ( IOException exc ) {
            Exception spce;
            // The exception message plus the lowercased stack trace is searched for both phrases.
            // Only when both appear and no writer was built is the failure reported as
            // SpcfFileLockException; otherwise it becomes SpcfIOException.
            String errorStr = exc.Message + exc.StackTrace.ToLower();

            //
            // If we got no error but mStreamWriter is null, we failed
            // due to a file lock.
            //

            if ( ( mStreamWriter == null ) &&
                 errorStr.Contains( "process cannot access the file" ) &&
                 errorStr.Contains( "another process" ) ) {

                spce = new SpcfFileLockException( exc );
            }
            else {
                spce = new SpcfIOException( exc );
            }

            throw spce;
        }
        finally
        {
            // Releases a partly built writer whenever the try block exits through an exception.
            // Close does nothing while mStreamWriter is still null.
            if ( ! created ) Close();
        }
    }

    /// <summary>
    /// Wraps a caller-supplied SpcfStream in SpcfNativeStream so StreamWriter can write to it. A
    /// stream that cannot be written is rejected with SpcfIllegalArgumentException before anything
    /// is built.
    /// </summary>
    public SpcfWriterImpl( SpcfStream binaryStream, SpcfEncoding encoding )
    {
        SpcfParamValidator.CheckIsNotNull( binaryStream, "Binary Stream" );
        SpcfParamValidator.CheckIsNotNull( encoding, "Encoding" );

        mEncoding = encoding;

        if ( ! binaryStream.CanWrite() )
            throw new SpcfIllegalArgumentException( "Binary stream must be writable." );

        try {
            SpcfNativeStream nativeStream = new SpcfNativeStream( binaryStream );

            mStreamWriter = new StreamWriter( nativeStream,
                                SpcfEncodingUtility.GetEncoding( encoding.Encoding ) );
        } catch ( ArgumentNullException exc ) {
            Close();
            throw new SpcfIOException( exc );
        } catch ( ArgumentException exc ) {
            Close();
            throw new SpcfIOException( exc );
        }
    }

#endregion

#region Methods

    /// <summary>
    /// Can be called any number of times: the null check makes later calls do nothing, and nulling
    /// the field puts the object in the closed state that Write and Flush test first.
    /// </summary>
    public override void Close()
    {
        if ( mStreamWriter != null ) {
            mStreamWriter.Close();
            mStreamWriter.Dispose();
            mStreamWriter = null;
        }
    }

    public override void Flush()
    {
        // A null writer means the object was closed or never opened; this is reported as
        // SpcfIOException with no inner exception.
        if ( mStreamWriter == null ) throw new SpcfIOException();

        try {
            mStreamWriter.Flush();
        } catch ( ObjectDisposedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( IOException exc ) {
            throw new SpcfIOException( exc );
        }
    }

#endregion

#region Native Methods

    public override SpcfEncoding TextEncoding
    {
        get { return mEncoding; }
    }

    public override void Write( char c )
    {
        if ( mStreamWriter == null ) throw new SpcfIOException();

        try {
            mStreamWriter.Write( c );
        } catch ( ObjectDisposedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( NotSupportedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( IOException exc ) {
            throw new SpcfIOException( exc );
        }
    }

    public override void Write( char[] buffer, int offset, int count )
    {
        if ( mStreamWriter == null ) throw new SpcfIOException();

        // Offset and count are checked against the buffer before writing. If StreamWriter still
        // raises argument errors, they surface as SpcfIndexOutOfBoundsException, or as
        // SpcfArgumentNullException for a null argument.
        SpcfParamValidator.CheckArrayParams( buffer, offset, count );

        try {
            mStreamWriter.Write( buffer, offset, count );
        } catch ( ArgumentNullException exc ) {
            throw new SpcfArgumentNullException( exc );
        } catch ( ArgumentOutOfRangeException exc ) {
            throw new SpcfIndexOutOfBoundsException( exc );
        } catch ( ArgumentException exc ) {
            throw new SpcfIndexOutOfBoundsException( exc );
        } catch ( ObjectDisposedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( NotSupportedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( IOException exc ) {
            throw new SpcfIOException( exc );
        }
    }

    public override void Write( string s )
    {
        if ( mStreamWriter == null ) throw new SpcfIOException();

        // A null string is rejected here, so it never reaches StreamWriter.
        SpcfParamValidator.CheckIsNotNull( s, "s" );

        try {
            mStreamWriter.Write( s );
        } catch ( ObjectDisposedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( NotSupportedException exc ) {
            throw new SpcfIOException( exc );
        } catch ( IOException exc ) {
            throw new SpcfIOException( exc );
        }
    }

#endregion

#region Attributes

    /// <summary>
    /// Non-null only between a successful constructor and Close.
    /// </summary>
    protected StreamWriter mStreamWriter = null;
    protected SpcfEncoding mEncoding = null;

#endregion
#region Protocol: IDisposable

	/// <summary>
	/// Implemented explicitly so a using block closes the writer. Any exception from Close is
	/// discarded, so disposal itself never throws.
	/// </summary>
	void IDisposable.Dispose()
	{
		try {
			this.Close();
		}
		catch {}
	}

#endregion

}

#endregion

}

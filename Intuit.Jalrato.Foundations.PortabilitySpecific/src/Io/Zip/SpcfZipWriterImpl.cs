/*
 * Adapts a ZipOutputStream from the bundled third-party zip library to the SpcfZipWriter contract,
 * writing into the caller's SpcfStream through an SpcfNativeStream wrapper. Callers start an entry
 * with PutNextEntry, write its bytes, end it with CloseEntry, and finish the archive with Finish
 * and Close. At each call, exceptions from the library are rethrown as Spcf exception types. A
 * closed flag makes PutNextEntry, CloseEntry, Finish and the array Write throw once Close has
 * succeeded, and a table of names rejects duplicate entry names.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip;
using System.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip.Compression;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
	public class SpcfZipWriterImpl : SpcfZipWriter
	{
		private bool mClosed = false;
		/// <summary>
		/// Substituted into any entry that asks for DEFAULT_COMPRESSION; the setter below only
		/// accepts STORED or DEFLATED.
		/// </summary>
		private SpcfCompressionMethod mDefCompressionMethod = SpcfCompressionMethod.DEFLATED;
		/// <summary>
		/// Maps each name passed to PutNextEntry to its entry, for the duplicate check.
		/// </summary>
		private Hashtable mNames = new Hashtable();

		private ZipOutputStream mPlatformSpecific;

		public SpcfZipWriterImpl(SpcfStream zipOut)
		{
			SpcfParamValidator.CheckIsNotNull(zipOut, "zipOut");
			mPlatformSpecific = new ZipOutputStream(new SpcfNativeStream(zipOut));
		}

		void EnsureOpen()
		{
			if (mClosed)
			{
				throw new SpcfIOException("Stream closed");
			}
		}

		public override void PutNextEntry(SpcfZipEntry zipEntry)
		{
			SpcfParamValidator.CheckIsNotNull(zipEntry, "zipEntry");
			EnsureOpen();
			if (mNames.Contains(zipEntry.Name))
			{
				throw new SpcfZipException("duplicate entry: " + zipEntry.Name);
			}
			// Recorded before the library call, so the name stays taken even if that call throws.
			mNames[zipEntry.Name] = zipEntry;
			try
			{
				if (zipEntry.CompressionMethod == SpcfCompressionMethod.DEFAULT_COMPRESSION)
				{
					// This changes the caller's entry object, not a copy.
					zipEntry.CompressionMethod = mDefCompressionMethod;
				}

				// The entry must be an SpcfZipEntryImpl; this cast is outside the exception
				// translation below.
				ZipEntry specEntry = ((SpcfZipEntryImpl)zipEntry).ToSpecific();

				// We need to create new instance of ZipEntry from the one entry, in which
				// invalid compression methods are blanked out.
				ZipEntry zipNativeEntry = specEntry;

				// Sanity: JALRATO foundations is not checking for valid compression method right now.
				// Only .NET objects to value of zero (Compresssion.Method.STORED), so filter on it.
				if (zipEntry.CompressionMethod != SpcfCompressionMethod.STORED)
				{
					// For any method other than STORED, a fresh entry gets the name, comment,
					// extra data and time. It gets the compression method only when that is
					// Deflated or Stored; otherwise it keeps whatever a new ZipEntry starts with.
					// A STORED entry is passed on as converted.
					zipNativeEntry = new ZipEntry(specEntry.Name);
					zipNativeEntry.Comment = specEntry.Comment;
					zipNativeEntry.ExtraData = specEntry.ExtraData;
					zipNativeEntry.DateTime = specEntry.DateTime;
					if (specEntry.CompressionMethod == CompressionMethod.Deflated
						|| specEntry.CompressionMethod == CompressionMethod.Stored)
					{
						zipNativeEntry.CompressionMethod = specEntry.CompressionMethod;
					}
				}
				mPlatformSpecific.PutNextEntry(zipNativeEntry);
			}
			catch (System.IO.IOException exc)
			{
				throw new SpcfIOException(exc);
			}
			catch (ZipException exc)
			{
				throw new SpcfZipException(exc);
			}
			catch (System.InvalidOperationException exc)
			{
				throw new SpcfIOException(exc);
			}
		}

		public override void CloseEntry()
		{
			EnsureOpen();
			try
			{
				mPlatformSpecific.CloseEntry();
			}
			catch (ZipException exc)
			{
				throw new SpcfZipException(exc);
			}
			catch (System.InvalidOperationException exc)
			{
				throw new SpcfIOException(exc);
			}
		}



		public override void Write(byte[] buffer, int off, int len)
		{
			SpcfParamValidator.CheckIsNotNull(buffer, "buffer");
			EnsureOpen();
			// Written as off > Length - len so that off + len is never computed. For example, with
			// a 10-byte buffer, off 4 and len 7 gives 4 > 3, which throws. A zero-length write
			// returns without touching the stream.
			if ((off < 0) || (len < 0) || (off > buffer.Length - len))
			{
				throw new SpcfIndexOutOfBoundsException();
			}
			else if (len == 0)
			{
				return;
			}
			try
			{
				mPlatformSpecific.Write(buffer, off, len);
			}
			catch (ZipException exc)
			{
				throw new SpcfZipException(exc);
			}
			catch (System.InvalidOperationException exc)
			{
				throw new SpcfIOException(exc);
			}
		}

		public override void Finish()
		{
			EnsureOpen();
			try
			{
				mPlatformSpecific.Finish();
			}
			catch (ZipException exc)
			{
				throw new SpcfZipException(exc);
			}
		}

		public override void Close()
		{
			// This check comes before the try, so its exception is not wrapped. An archive with no
			// entries is refused and left open; a null list skips the check.
			ArrayList zipEntries = mPlatformSpecific.GetEntries();
			if ((zipEntries != null) && (zipEntries.Count == 0))
			{
				throw new SpcfIOException("ZIP file must have at least one entry");
			}
			try
			{
				mPlatformSpecific.Close();
				mPlatformSpecific.Dispose();
			}
			catch (ZipException exc)
			{
				throw new SpcfZipException(exc);
			}
			catch (System.IO.IOException exc)
			{
				throw new SpcfIOException(exc);
			}
			catch (System.ObjectDisposedException exc)
			{
				throw new SpcfIOException(exc);
			}
			// Set only after Close and Dispose both succeed; if either throws, the writer still
			// counts as open.
			mClosed = true;
		}

		public override string Comment
		{
			set
			{
				try
				{
					// A null comment is ignored, so an earlier comment is kept.
					if (value != null)
					{
						mPlatformSpecific.SetComment(value);
					}
				}
				catch (System.ArgumentOutOfRangeException exc)
				{
					throw new SpcfIllegalArgumentException(exc);
				}
			}
		}

		public override SpcfCompressionMethod DefaultCompressionMethod
		{
			set
			{
				if ((value == SpcfCompressionMethod.STORED)	|| (value == SpcfCompressionMethod.DEFLATED))
				{
					mDefCompressionMethod = value;
				}
				else
				{
					throw new SpcfIllegalArgumentException("invalid compression method");
				}
			}
		}

		/// <summary>
		/// Range errors from the library become SpcfIllegalArgumentException; both branches pass
		/// the value to SetLevel as given.
		/// </summary>
		public override int DefaultCompressionLevel
		{
			set
			{
				try
				{
					if (value == Deflater.DEFAULT_COMPRESSION)
					{
						mPlatformSpecific.SetLevel(Deflater.DEFAULT_COMPRESSION);
					}
					else
					{
						mPlatformSpecific.SetLevel(value);
					}
				}
				catch (System.ArgumentOutOfRangeException exc)
				{
					throw new SpcfIllegalArgumentException(exc);
				}
			}
		}

		/// <summary>
		/// Returns the live library stream, so writes through it skip the closed check and
		/// exception translation here.
		/// </summary>
		public virtual System.IO.Stream ToOutputStream()
		{
			return mPlatformSpecific;
		}

		public override void Flush()
		{
			try
			{
				mPlatformSpecific.Flush();
			}
			catch (System.IO.IOException exc)
			{
				throw new SpcfIOException(exc);
			}
		}

		public override bool CanRead()
		{
			return false;
		}

		public override bool CanSeek()
		{
			return  false;
		}

		public override bool CanWrite()
		{
			return true;
		}

		/// <summary>
		/// Length and Position report 0 because this writer keeps no count of bytes.
		/// </summary>
		public override long Length
		{
			get
			{
				return 0;
			}
		}

		public override long Position
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The read and seek members throw, in line with CanRead and CanSeek returning false.
		/// </summary>
		public override byte PeekByte()
		{
			throw new SpcfInvalidOperationException("The method or operation is not implemented.");
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new SpcfInvalidOperationException("The method or operation is not implemented.");
		}

		public override byte ReadByte()
		{
			throw new SpcfInvalidOperationException("The method or operation is not implemented.");
		}

		public override long Seek(long position, SpcfSeekOriginEnum origin)
		{
			throw new SpcfInvalidOperationException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Unlike the array overload, this goes straight to the library stream without EnsureOpen
		/// or a bounds check.
		/// </summary>
		public override void Write(byte b)
		{
			try
			{
				mPlatformSpecific.WriteByte(b);
			}
			catch (ZipException exc)
			{
				throw new SpcfZipException(exc);
			}
			catch (System.InvalidOperationException exc)
			{
				throw new SpcfIOException(exc);
			}
			catch (System.IO.IOException exc)
			{
				throw new SpcfIOException(exc);
			}
		}

		/// <summary>
		/// Returns the same object as ToOutputStream, typed as the library's ZipOutputStream.
		/// </summary>
		public ZipOutputStream ToSpecific()
		{
			return mPlatformSpecific;
		}
	}
}

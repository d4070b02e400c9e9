using System;
using System.Collections;
using System.IO;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip
{
	/// <summary>
	/// Writes a zip archive entry by entry, handed on to SharpZipLib's ZipOutputStream.
	/// SharpZipLib's errors come out as the fork's ZipException, and GetEntries lists the entries
	/// put so far. Zip64 headers are not written, as in the fork.
	/// </summary>
	public class ZipOutputStream : ICSharpCode.SharpZipLib.Zip.ZipOutputStream
	{
		private ArrayList mEntries = new ArrayList();

		public ZipOutputStream(Stream baseOutputStream) : base(baseOutputStream)
		{
			UseZip64 = ICSharpCode.SharpZipLib.Zip.UseZip64.Off;
		}

		/// <summary>
		/// The entries put into the archive so far, in order.
		/// </summary>
		public ArrayList GetEntries()
		{
			return mEntries;
		}

		public void PutNextEntry(ZipEntry entry)
		{
			try
			{
				base.PutNextEntry(entry);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
			mEntries.Add(entry);
		}

		public new void CloseEntry()
		{
			try
			{
				base.CloseEntry();
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			try
			{
				base.Write(buffer, offset, count);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}

		public override void WriteByte(byte value)
		{
			try
			{
				base.WriteByte(value);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}

		public override void Finish()
		{
			try
			{
				base.Finish();
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}

		/// <summary>
		/// Close and Dispose finish the archive first, so their errors are translated here too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				base.Dispose(disposing);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}
	}
}

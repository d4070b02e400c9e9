using System;
using System.IO;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip
{
	/// <summary>
	/// Reads a zip archive entry by entry, handed on to SharpZipLib's ZipInputStream. Entries come
	/// out as the fork's ZipEntry, and SharpZipLib's errors come out as the fork's ZipException.
	/// </summary>
	public class ZipInputStream : ICSharpCode.SharpZipLib.Zip.ZipInputStream
	{
		public ZipInputStream(Stream baseInputStream) : base(baseInputStream)
		{
		}

		/// <summary>
		/// Moves to the next entry and returns it, or null when there are no more.
		/// </summary>
		public new ZipEntry GetNextEntry()
		{
			try
			{
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry = base.GetNextEntry();
				return (entry == null) ? null : new ZipEntry(entry);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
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

		public new long Skip(long count)
		{
			try
			{
				return base.Skip(count);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			try
			{
				return base.Read(buffer, offset, count);
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}

		public override int ReadByte()
		{
			try
			{
				return base.ReadByte();
			}
			catch (ICSharpCode.SharpZipLib.SharpZipBaseException e)
			{
				throw new ZipException(e.Message, e);
			}
		}
	}
}

using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Core
{
	/// <summary>
	/// Event arguments of the fork's file scanning delegates, handed on to SharpZipLib's.
	/// </summary>
	public class ScanEventArgs : ICSharpCode.SharpZipLib.Core.ScanEventArgs
	{
		public ScanEventArgs(string name) : base(name)
		{
		}
	}

	public class DirectoryEventArgs : ICSharpCode.SharpZipLib.Core.DirectoryEventArgs
	{
		public DirectoryEventArgs(string name, bool hasMatchingFiles) : base(name, hasMatchingFiles)
		{
		}
	}

	public class ScanFailureEventArgs : ICSharpCode.SharpZipLib.Core.ScanFailureEventArgs
	{
		public ScanFailureEventArgs(string name, Exception e) : base(name, e)
		{
		}
	}
}

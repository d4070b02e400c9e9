using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Core
{
	/// <summary>
	/// Delegate invoked when a file has been processed.
	/// </summary>
	public delegate void ProcessFileDelegate(object sender, ScanEventArgs e);
}  // namespace

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Core
{
	/// <summary>
	/// Functor for matching filenames.
	/// </summary>
	public interface IScanFilter
	{
		/// <summary>
		/// Test a filename for a match.
		/// </summary>
		/// <param name="name">The filename to test.</param>
		/// <returns>True if the filter matches, false otherwise.</returns>
		bool IsMatch(string name);
	}
}

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// The base interface for implementations which may be run by a
	/// <c>SpcfThread</c> .
	/// </summary>
	/// <remarks>
	/// The base interface for implementations which may be run by a
	/// <c>SpcfThread</c> .
	/// </remarks>
	/// <seealso cref="SpcfThread">SpcfThread</seealso>
	public interface ISpcfRunnable
	{
		/// <summary>The method which contains the thread logic.</summary>
		/// <remarks>The method which contains the thread logic.</remarks>
		void Run();
	}
}

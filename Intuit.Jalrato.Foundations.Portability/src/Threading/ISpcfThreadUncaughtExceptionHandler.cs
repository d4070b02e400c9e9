using System;

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// <p>
	/// This interface is used to handle any unhandled exceptions that might
	/// be thrown as an executed thread runs throughout its life-time.
	/// </summary>
	/// <remarks>
	/// <p>
	/// This interface is used to handle any unhandled exceptions that might
	/// be thrown as an executed thread runs throughout its life-time.
	/// </remarks>
	/// <seealso cref="SpcfThread">SpcfThread</seealso>
	public interface ISpcfThreadUncaughtExceptionHandler
	{
		/// <summary>
		/// Called when thread
		/// <c>thread</c>
		/// is terminating abnormally due to
		/// the given uncaught exception
		/// <c>exception</c>
		/// .<p>Note: any
		/// exceptions thrown by this method will be ignored by the Java
		/// Virtual Machine.
		/// </summary>
		/// <remarks>
		/// Called when thread
		/// <c>thread</c>
		/// is terminating abnormally due to
		/// the given uncaught exception
		/// <c>exception</c>
		/// .<p>Note: any
		/// exceptions thrown by this method will be ignored by the Java
		/// Virtual Machine.
		/// </remarks>
		/// <param name="thread">the thread</param>
		/// <param name="exception">the exception</param>
		void HandleException(SpcfThread thread, System.Exception exception);
	}
}

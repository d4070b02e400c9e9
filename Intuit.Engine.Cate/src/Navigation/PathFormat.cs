using Intuit.Engine.Cate.Navigation.Pointer;

using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation
{
	/// <summary>
	/// Provides a mechanism to serialize and deserialize navigation
	/// paths that are completely string based.
	/// </summary>
	public interface PathFormat
	{
		/// <summary>
		/// Given a string, parse it into items to generate the NavigationNode stack.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		SpcfStack<NavigationPointer> Parse(string path);

		/// <summary>
		/// Given a node stack, generate the formated path.
		/// </summary>
		/// <param name="nodeStack"></param>
		/// <returns></returns>
		string Format(SpcfStack<NavigationPointer> nodeStack);
	}
}

using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>Reflection helper interface for parameterized types</summary>
	public interface ISpcfParameterizedType
	{
		/// <returns>Array of SpcfClass object reflection helpers</returns>
		SpcfClass[] TypeParams
		{
			// Carries the element types at run time, since a generic type alone may not reveal
			// them.
			get;
			set;
		}
	}
}

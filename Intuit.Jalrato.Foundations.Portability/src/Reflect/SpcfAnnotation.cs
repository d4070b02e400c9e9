using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// An annotation (attribute) found on a class or one of its members.
	/// </summary>
	public abstract class SpcfAnnotation
	{
		/// <summary>
		/// The type of the annotation, which GetAnnotation and IsAnnotationPresent match on.
		/// </summary>
		public abstract Type AnnotationType();
	}
}

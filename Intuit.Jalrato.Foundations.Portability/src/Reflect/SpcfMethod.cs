/*
 * Declares the abstract description of a method for the reflection layer. It covers modifier
 * queries, Invoke, annotation lookup by Type, and properties for the declaring class, name,
 * parameter types and return type. Equals, GetHashCode and ToString are redeclared abstract, so
 * each concrete subclass must supply them.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{	
	public abstract class SpcfMethod
	{
		public abstract override bool Equals(object obj);
		public abstract override int GetHashCode();

		public abstract bool IsAbstract();
		public abstract bool IsFinal();
		public abstract bool IsPrivate();
		public abstract bool IsPublic();
		public abstract bool IsStatic();

		public abstract object Invoke(object obj, object[] args);

		public abstract override String ToString();

		public abstract bool IsGenericMethod();

		public abstract bool IsPropertyAccessor();

		public abstract SpcfAnnotation GetAnnotation(Type c);

		public abstract bool IsAnnotationPresent(Type type);

		public abstract SpcfClass DeclaringClass
		{
			get;
		}

		public abstract String Name
		{
			get;
		}

		public abstract SpcfClass[] ParameterTypes
		{
			get;
		}

		public abstract SpcfClass ReturnType
		{
			get;
		}

		/// <summary>
		/// Generic signatures are exposed as strings, unlike ReturnType and ParameterTypes, which
		/// return SpcfClass.
		/// </summary>
		public abstract String GenericReturnType
		{
			get;
		}

		public abstract String[] GenericParameterTypes
		{
			get;
		}

		public abstract String[] TypeParameters
		{
			get;
		}

		public abstract SpcfAnnotation[] Annotations
		{
			get;
		}
	}
}

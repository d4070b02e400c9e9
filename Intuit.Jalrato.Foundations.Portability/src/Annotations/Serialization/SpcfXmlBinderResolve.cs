using System;


namespace Intuit.Jalrato.Foundations.Portability.Annotations.Serialization
{
	/// <summary>
	///   <para>This attribute is used to implement binder helper methods for
	///   performance improvement</para>
	/// </summary>
	[AttributeUsage ((AttributeTargets.Method | AttributeTargets.Property))]
	public class SpcfXmlBinderResolve : System.Attribute
	{
		#region Constructors

		/// <summary>
		/// Instantiation an instance of the XMLBinderResolve attribute.
		/// </summary>
		public SpcfXmlBinderResolve()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets and Sets the class name being resolved.
		/// </summary>
		public string ObjectDescription
		{
			// Reads the stored description.
			get
			{
				// Null until something sets it.
				return this.objectDescription;
			}
			// The value is stored as given.
			set
			{
				// Plain storage, with no checking.
				this.objectDescription = value;
			}
		}
		#endregion

		#region Members

		/// <summary>
		/// Description of the class/object being resolved
		/// </summary>
		private string objectDescription;
		#endregion
	}
}

using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
    /// <summary>
    /// Thrown if the zip archive cannot be read for any reason.
    /// </summary>
    [Serializable]
	public class SpcfZipException : SpcfIOException
	{
		/// <summary>
		/// A Java-style field kept for form only; .NET serialization does not read it.
		/// </summary>
		private const long serialVersionUID = -5435991335403689062L;

        /// <summary>
        /// Required for .NET deserialization of this [Serializable] type.
        /// </summary>
        public SpcfZipException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Adds no state of its own beyond the base class.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

		/// <summary>See <c>Create(System.String, Intuit.Jalrato.Foundations.SpcfPortability.SpcfPortabilityModuleException)</c> from super class.</summary>
		public SpcfZipException()
			: base("Zip exception.")
		{
		}

		/// <summary>See <c>Create(System.String, Intuit.Jalrato.Foundations.SpcfPortability.SpcfPortabilityModuleException)</c> from super class.</summary>
		public SpcfZipException(string message)
			: base(message)
		{
		}

		/// <summary>See <c>Create(System.String, System.Exception, Intuit.Jalrato.Foundations.SpcfPortability.SpcfPortabilityModuleException)</c> from super class.</summary>
		public SpcfZipException(string message, Exception e)
			: base(message, e)
		{
		}

		/// <summary>See <c>Create(System.Exception, Intuit.Jalrato.Foundations.SpcfPortability.SpcfPortabilityModuleException)</c> from super class.</summary>
		public SpcfZipException(Exception e)
			: base(e)
		{
		}

		/// <summary>Returns error from enumeration</summary>
		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				// Overrides the value inherited from SpcfIOException so handlers can tell zip
				// failures from other I/O failures.
				return SpcfPortabilityErrorEnum.Zip;
			}
		}
	}
}

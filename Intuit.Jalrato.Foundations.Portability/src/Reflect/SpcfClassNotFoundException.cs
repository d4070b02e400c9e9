using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
  /// <exclude/>
  /// <summary>
  /// <para>
  /// A class unknown at run-time
  /// </para>
  /// </summary>
  /// <remarks>
  /// <para>
  /// This Exception is thrown when an attempt is made to create an instance from an
  /// unknown class.
  /// </para>
  /// </remarks>
  [Serializable]
  public class SpcfClassNotFoundException : SpcfPortabilityModuleException
  {
    /// <summary>GUID for this class used for serialization</summary>
		private const long serialVersionUID = - 937767639997583562L;

    /// <summary>
    /// Default message for the exception.
    /// </summary>
    private static string sMessage;

    /// <summary>Used for .net serialization</summary>
		public SpcfClassNotFoundException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{}

    /// <summary>Used for .net serialization</summary>
    public override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Nothing of its own is added to the serialized data.
      base.GetObjectData (info, context);
    }

    static SpcfClassNotFoundException ()
    {
      // Looked up once, by the ClassNotFound error id.
      sMessage = SpcfPortabilityModuleException.GetDefaultMessage (SpcfPortabilityErrorEnum.ClassNotFound.Id);
    }

    public static string GetErrorMessage (string assemblyName, string typeName)
    {
      // No space is added after the default text, unlike the message in the illegal-access
      // exception: "D" with type "T" and assembly "A" gives "DT in A".
      return sMessage + typeName + " in " + assemblyName;
    }

    #region Constructors

    /// <summary>
    /// <para>
    /// Constructs a 'JalratoClassNotFoundException' with the specified detail message and a nested ex-           ception.
    /// </para>
    /// </summary>
    /// <param name="library">
    /// <para> The name of the library used to create a class.</para>
    /// </param>
    /// <param name="typeName">The name of the class used to create a class </param>
    /// <param name="e">Exception occured while loading a class.</param>
    public SpcfClassNotFoundException (string library, string typeName, Exception e) : base (GetErrorMessage(library, typeName),e)
		{ }

		/// <summary>
		/// The message is used as given.
		/// </summary>
		public SpcfClassNotFoundException (string message) : base (message)
		{}

    /// <summary>
    /// Builds the message and adds the cause and the three ids.
    /// </summary>
    public SpcfClassNotFoundException (string library, string typeName, Exception e, int applicationId, int architectureId, int moduleId) : base (GetErrorMessage(library, typeName), e, applicationId, architectureId, moduleId)
    {}

    /// <summary>
    /// Uses the message as given, along with the three ids.
    /// </summary>
    public SpcfClassNotFoundException (string message, int applicationId, int architectureId, int moduleId) : base (message, applicationId, architectureId, moduleId)
    {}

    /// <summary>
    /// Ties this type to the ClassNotFound error entry.
    /// </summary>
    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
			{
				return SpcfPortabilityErrorEnum.ClassNotFound;
			}
    }
    #endregion
  }
}

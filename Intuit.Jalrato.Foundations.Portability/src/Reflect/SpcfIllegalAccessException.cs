/*
 * Exception for an access to a type that is not allowed, built on SpcfPortabilityModuleException.
 * A default message is looked up once from the IllegalAccess error id. The constructors taking an
 * assembly and type name build their text from it through GetErrorMessage. The others pass the
 * inner exception and the application, architecture and module ids straight to the base
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
  /// <exclude/>
  /// <summary>
  ///   <para>Attempt the access the resource is not allowed. This is not supported in
  ///   .NET. Do not use this exception.</para>
  /// </summary>
  [Serializable]
  public class SpcfIllegalAccessException : SpcfPortabilityModuleException
  {
    /// <summary>GUID for this class used for serialization</summary>
		private const long serialVersionUID = -8696144002163991069L;

    /// <summary>
    /// Default message, filled by the static constructor before any instance is built or
    /// GetErrorMessage runs.
    /// </summary>
    private static string sMessage;

    /// <summary>Used for .net serialization</summary>
		public SpcfIllegalAccessException (SerializationInfo info, StreamingContext context) : base (info, context) { }

    /// <summary>Used for .net serialization</summary>
    public override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData (info, context);
    }

    static SpcfIllegalAccessException ()
    {
      sMessage = SpcfPortabilityModuleException.GetDefaultMessage (SpcfPortabilityErrorEnum.IllegalAccess.Id);
    }

    /// <summary>
    /// Joins the default message, a space, the type name, " in " and the assembly name, so assembly
    /// "A" and type "T" give the default message followed by " T in A".
    /// </summary>
    private static string GetErrorMessage (string assemblyName, string typeName)
    {
      return sMessage + " " + typeName + " in " + assemblyName;
    }

    public SpcfIllegalAccessException (string assemblyName, string typeName) : base (GetErrorMessage(assemblyName, typeName))
    {
    }

    public SpcfIllegalAccessException (string assemblyName, string typeName, Exception e) : base (GetErrorMessage(assemblyName, typeName), e)
    {
    }

    /// <summary>
    /// Passes only the inner exception, so neither the default message nor any names are added
    /// here.
    /// </summary>
    public SpcfIllegalAccessException (Exception e) : base (e)
    {
    }

    public SpcfIllegalAccessException (string assemblyName, string typeName, int applicationId, int architectureId, int moduleId) : base (GetErrorMessage(assemblyName, typeName), applicationId, architectureId, moduleId)
    {
    }

    public SpcfIllegalAccessException (string assemblyName, string typeName, Exception e, int applicationId, int architectureId, int moduleId) : base (GetErrorMessage(assemblyName, typeName), e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfIllegalAccessException (Exception e, int applicationId, int architectureId, int moduleId) : base (e, applicationId, architectureId, moduleId)
    {
    }

    /// <summary>
    /// Ties this exception to the IllegalAccess error kind.
    /// </summary>
    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
			{
				return SpcfPortabilityErrorEnum.IllegalAccess;
			}
    }
  }
}

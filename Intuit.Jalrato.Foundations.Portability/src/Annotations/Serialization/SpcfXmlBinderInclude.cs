using System;

namespace Intuit.Jalrato.Foundations.Portability.Annotations.Serialization
{
	/// <summary>
	///  
	/// Indicates that the target methods (clazz.getMethods.setRightMethod, get..., is..) or fields
	/// that are included for binding.  However, if certain methods need to be excluded for binding the
	/// individual methods that require exclusison must be annotated with SpcfXmlBinderExclude.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	public class SpcfXmlBinderInclude : System.Attribute
	{
	  /// <summary>
	  /// Null unless set through the ItemType named argument. The attribute applies only to methods
	  /// and properties.
	  /// </summary>
	  private Type itemType;

	  public SpcfXmlBinderInclude() : base()
	  {
	  }

	  /// <summary>
	  /// Gets the type of elements required to be returned from the return type.
	  /// </summary>
	  /// <returns> Returns the type of elements. Default is null. </returns>
	  public System.Type ItemType
	  {
		  get
		  {
			return this.itemType;
		  }
		  set
		  {
			this.itemType = value;
		  }
	  }


	}

}

using System;



namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// Represents a reflected field member. This class provides all of the functionality that
	/// is defined in <see cref="java.lang.reflect.Field"/>.
	/// This class is abstract and its methods are implemented in platform specific source.</summary>
	public abstract class SpcfField
	{

	  /// <summary>
	  /// Concrete subclasses come from platform-specific code; this base holds no state. Equals and
	  /// GetHashCode are both left abstract, and subclasses must keep them consistent: two fields
	  /// that compare equal must return the same hash code, or dictionaries and sets keyed by
	  /// SpcfField will misbehave. Annotation lookups take a System.Type, so the caller passes the
	  /// annotation's runtime type, not an SpcfClass. GetValue and SetValue report failures with
	  /// SpcfInvocationTargetException.
	  /// </summary>
	  public SpcfField()
	  {
	  }


	  /// <summary>
	  /// Compares this object to a reference object. </summary>
	  /// <param name="obj"  > the Object to compare against.</param> <returns> true if the Field is the same, or false if not </returns>
	  public abstract override bool Equals(object obj);

	  /// <summary>
	  /// Returns a hash code for this object. </summary>
	  /// <returns> A hash code. </returns>
	  public abstract override int GetHashCode();

	  /// <summary>
	  /// Gets the value of the field for the given object. </summary>
	  /// <param name="obj"> the object who's field is being queried </param>
	  /// <returns> the value of the field or null.</returns>
	  /// <exception cref="com.intuit.jalrato.foundations.portability.reflect.SpcfInvocationTargetException"> </exception>
	  public abstract object GetValue(object obj);

	  /// <summary>
	  /// Queries if the field is final.</summary>
	  /// <returns> true if the field is final,.false otherwise.</returns>
	  public abstract bool IsFinal();

	  /// <summary>
	  /// Queries if the field is private.</summary>
	  /// <returns> true if the field is private, false otherwise.</returns>
	  public abstract bool IsPrivate();

	  /// <summary>
	  /// Queries if the field is public.</summary>
	  /// <returns> true if the field is public, false otherwise</returns>
	  public abstract bool IsPublic();

	  /// <summary>
	  /// Queries if the field is static.</summary>
	  /// <returns> true if the field is static, false otherwise.</returns>
	  public abstract bool IsStatic();

	  /// <summary>
	  /// Set the value of the field on a given object. </summary>
	  /// <param name="obj"> the Object for which the new value is to be set </param>
	  /// <param name="newValue"> the new value to set </param>
	  /// <exception cref="com.intuit.jalrato.foundations.portability.reflect.SpcfInvocationTargetException"> </exception>
	  public abstract void SetValue(object obj, object newValue);

	  /// <summary>
	  /// Create and return a string representation of the object. This representation
	  /// will look something like the following:<br />
	  /// "public final static String com.example.SomeClazz.someField"<br />
	  /// </summary>
	  /// <returns> A string representation of the reflected field. </returns>
	  public abstract override string ToString();

	  /// <summary>
	  /// Returns this member's annotation with the type that is defined in <code>annotationType</code>.
	  /// </summary>
	  /// <param name="c"> the returned annotation's type. </param>
	  /// <returns> The object that is represented by the annotation type or null if not annotation can
	  /// be found. </returns>
	  public abstract SpcfAnnotation GetAnnotation(System.Type c);

	  /// <summary>
	  /// Queries if this member has the annotation of the specified type.
	  /// </summary>
	  /// <param name="type"> the annotation's type. </param>
	  /// <returns> true if the annotation exists, false otherwise. </returns>
	  public abstract bool IsAnnotationPresent(System.Type type);

	  /// <summary>
	  /// Gets the class that declares this member. </summary>
	  /// <returns> The declaring class. </returns>
	  public abstract SpcfClass DeclaringClass {get;}

	  /// <summary>
	  /// Gets the type of this field. </summary>
	  /// <returns> The field's type. </returns>
	  public abstract SpcfClass FieldType {get;}


	  /// <summary>
	  /// Gets the name of the field. </summary>
	  /// <returns> The name of the field. </returns>
	  public abstract string Name {get;}

	  /// <summary>
	  /// Gets the type that this SpcfField was declared with.
	  /// </summary>
	  /// <returns> the declared generic type of the field.  If the native fields
	  /// type is java.lang.Object, Object will be returned. </returns>
	  public abstract string GenericType {get;}

	  /// <summary>
	  /// Gets an array representation of all annotations.
	  /// </summary>
	  /// <returns> An array of <code>Annotation</code> objects that represent the
	  /// annotations of the reflected type. </returns>
	  public abstract SpcfAnnotation[] Annotations {get;}
	}//End SpcfField
}

using System;



namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// Provides <em>information about</em>, and access to, a method (this includes constructors)
	/// of a class. This class provides all of the methods defined in
	/// <see cref="Java.Lang.Reflect.Method"/>.
	/// This class is abstract and its methods are implemented in platform specific
	/// source.
	/// </summary>
	public abstract class SpcfConstructor
	{


	  /// <summary>
	  /// Concrete subclasses come from platform-specific code; this base holds no state.
	  /// </summary>
	  public SpcfConstructor()
	  {
	  }
	  /// <summary>
	  /// Must agree with GetHashCode: constructors that compare equal must return the same hash.
	  /// </summary>
	  public abstract override bool Equals(object obj);

	  public abstract override int GetHashCode();

	  /// <summary>
	  /// These modifier queries each answer one flag. They are independent, so more than one can be
	  /// true at once.
	  /// </summary>
	  public abstract bool IsAbstract();

	  public abstract bool IsFinal();

	  public abstract bool IsPrivate();

	  public abstract bool IsPublic();

	  public abstract bool IsStatic();

	  /// <summary>
	  /// Takes only the argument array and no target object. The arguments are positional, and
	  /// their count and order correspond to ParameterTypes.
	  /// </summary>
	  public abstract object Invoke(object[] args);

	  /// <summary>
	  /// Create and return a string representation of the object. This representation
	  /// will look that of the class constructor. The string will look something like
	  /// the following:
	  /// <pre>
	  /// "public void com.example.SomeClazz.someMethod(int,java.lang.String) throws java.io.IOException"
	  /// </pre>
	  /// </summary>
	  /// <returns> The string representation of this object. </returns>
	  public abstract override string ToString();



	  /// <summary>
	  /// Return true if this method is generic. A method is generic if it has generic
	  /// formal type parameters or throws clause.
	  /// </summary>
	  public abstract bool IsGenericMethod();

	  /// <summary>
	  /// Returns this constructor's annotation that represents the type that is
	  /// defined in <code>annotationType</code>.
	  /// </summary>
	  /// <param name="c"> the annotation's type. </param>
	  /// <returns> The object that is represented by the annotation or null if not 
	  /// annotation can be found. </returns>
	  public abstract SpcfAnnotation GetAnnotation(System.Type c);

	  /// <summary>
	  /// Queries if this constructor has an annotation of the type specified by
	  /// <code>annotationType</code>.
	  /// </summary>
	  /// <param name="type"> the annotation's type. </param>
	  /// <returns> true if the annotation exists, false otherwise. </returns>
	  public abstract bool IsAnnotationPresent(System.Type type);



	  /// <summary>
	  /// Gets the class that declares this method.
	  /// </summary>
	  /// <returns> the declaring class. </returns>
	  public abstract SpcfClass DeclaringClass {get;}

	  /// <summary>
	  /// Gets the name of this method.
	  /// </summary>
	  /// <returns> the method name. </returns>
	  public abstract string Name {get;}

	  /// <summary>
	  /// Gets an array that contains the types of arguments of this method.
	  /// </summary>
	  /// <returns> the method argument types </returns>
	  public abstract SpcfClass[] ParameterTypes {get;}

	  /// <summary>
	  /// Gets an array that contains the names of generic parameter types of this method.
	  /// </summary>
	  /// <returns> the method parameter types </returns>
	  public abstract string[] GenericParameterTypes {get;}

	  /// <summary>
	  /// Gets an array that contains the type variables of this method.
	  /// </summary>
	  /// <returns> the method type parameters </returns>
	  public abstract string[] TypeParameters {get;}



	  /// <summary>
	  /// Gets an array representation of all annotations.
	  /// </summary>
	  /// <returns> an array of <code>Annotation</code> that represents the
	  /// annotations of the reflected type. </returns>
	  public abstract SpcfAnnotation[] Annotations {get;}
	}
}

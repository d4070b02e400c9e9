/*
 * Abstract description of a property on a reflected class. It covers read and write access through
 * getter and setter methods, the property's type, generic type and declaring class, and annotation
 * lookup on the property itself or separately on its getter or setter. Equals, GetHashCode and
 * ToString are redeclared abstract, so every subclass must supply them.
 */
namespace Intuit.Jalrato.Foundations.Portability.Reflect
{

public abstract class SpcfProperty
{
    
    public abstract bool IsActualProperty();
    public abstract override bool Equals(object obj);
    public abstract bool CanRead();    
    public abstract bool CanWrite();
    public abstract SpcfMethod GetGetMethod(bool includeNonPublic);
    public abstract SpcfMethod GetSetMethod(bool includeNonPublic);
    public abstract override int GetHashCode();
    /// <summary>
    /// Reading takes an index array, but SetValue takes no index.
    /// </summary>
    public abstract object GetValue(object obj, object[] index);
    public abstract void SetValue(object obj, object newValue);
    public abstract override string ToString();
    /// <summary>
    /// Annotation lookups are keyed by the .NET System.Type of the annotation.
    /// </summary>
    public abstract SpcfAnnotation GetAnnotation(System.Type c); 
    public abstract SpcfAnnotation GetGetterAnnotation(System.Type c); 
    public abstract SpcfAnnotation GetSetterAnnotation(System.Type c); 
    public abstract bool IsAnnotationPresent(System.Type type);
    public abstract bool IsGetterAnnotationPresent(System.Type type);    
    public abstract bool IsSetterAnnotationPresent(System.Type type);

    public abstract SpcfClass DeclaringClass 
    { 
        get; 
    }
    public abstract string Name 
    { 
        get; 
    }
    public abstract SpcfClass PropertyType 
    { 
        get; 
    }
    public abstract string GenericType 
    { 
        get; 
    }
    public abstract SpcfAnnotation[] Annotations 
    {
        get;
    }
}

}

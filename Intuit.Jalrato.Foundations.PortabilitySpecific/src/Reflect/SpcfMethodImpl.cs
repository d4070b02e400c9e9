using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using System.Reflection;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    /// <summary>
    /// Represents a Method.
    /// </summary>
    public class SpcfMethodImpl : SpcfMethod
    {
        #region member variables.

        /// <summary>
        /// May be null, because the constructor accepts null. Members that need it call
        /// CheckIsNotNull first, while GetHashCode, ToString and Equals return 0, an empty string
        /// and false instead of throwing.
        /// </summary>
        private MethodInfo mEncapsulatedMethod;

        #endregion member variables

        //################################################################
        #region constructor

        /// <summary>
        /// Constructs a new <c>SpcfMethodImpl</c> from
        /// the specified specific Method.
        /// </summary>
        /// <param name="c">
        /// the specific Method to encapsulate
        /// </param>
        public SpcfMethodImpl(MethodInfo c)
        {
            // No null check here: a wrapper around null can be built, and it fails only when a
            // checked member is used.
            mEncapsulatedMethod = c;
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// <para>Retrieves the unqualified name.</para>
        /// <para>Will not include the fully qualified class name.</para>
        /// </summary>
        public override string Name
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated Method");
                    
                string tmpMethodName = mEncapsulatedMethod.Name;
                if(tmpMethodName != null)
                {
                    // Keeps only the text after the last dot. Explicitly implemented interface
                    // methods carry the interface name, so "System.IDisposable.Dispose" becomes
                    // "Dispose".
                    int tmpPos = tmpMethodName.LastIndexOf(".");
                    // A dot at the very end would leave an empty name, so in that case the name is
                    // returned unchanged.
                    if(tmpPos != -1 && tmpPos + 1 < tmpMethodName.Length)
                    {
                        tmpMethodName = tmpMethodName.
                            Substring(tmpPos + 1);
                    }       
                }
                return tmpMethodName;
            }
        }

        /// <summary>
        /// <para>Returns an array containing the Classes that represent
        /// the types of the parameters that the 
        /// method that this object represents
        /// takes.
        /// </para>
        /// </summary>
        public override SpcfClass[] ParameterTypes 
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated Method");
                    
                ParameterInfo[] tmpParams = 
                    mEncapsulatedMethod.GetParameters();

                // One new wrapper per parameter on every read, in declaration order. A method with
                // no parameters gives an empty array, never null.
                SpcfClassImpl[] tmpSpcfClasses = 
                    new SpcfClassImpl[tmpParams.Length];
                
                for(int idx=0; idx<tmpSpcfClasses.Length; ++idx)
                {
                    tmpSpcfClasses[idx] = 
                        new SpcfClassImpl(tmpParams[idx].ParameterType);
                }
                return tmpSpcfClasses;
            }
        }

        /// <summary>
        /// <para>Gets the <c>SpcfClass</c> object that represents
        /// the class that declared the member that this reflection
        /// object represents.
        /// </para>
        /// </summary>
        /// <returns>an <c>SpcfClass</c></returns>
        public override SpcfClass DeclaringClass
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated Method");
                
                // DeclaringType is null for a method declared at module level rather than in a
                // type. That null is passed to SpcfClassImpl as is.
                Type tmpDeclaringType = mEncapsulatedMethod.DeclaringType;

                return new SpcfClassImpl(tmpDeclaringType);
            }
        }

        #endregion properties

        //################################################################
        #region object overrides

        /// <summary>
        /// <para>See base class definition.</para>
        /// </summary>
        public override int GetHashCode()
        {
            // Must agree with Equals: two wrappers of the same MethodInfo give the same hash.
            if(mEncapsulatedMethod == null)
            {
                return 0;
            }
            
            return mEncapsulatedMethod.GetHashCode();
        }

        #endregion

        #region operation overrides

        /// <summary>
        /// <para>Indicates whether the method is abstract.</para>
        /// </summary>
        /// <returns>
        /// <para>True if the method is abstract, false otherwise.</para>
        /// </returns>
        public override bool IsAbstract()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated Method");
            
            return mEncapsulatedMethod.IsAbstract;
        }

        /// <summary>
        /// <para>Indicates whether the method is final.</para>
        /// </summary>
        /// <returns>
        /// <para>True if the method is final, false otherwise.</para>
        /// </returns>
        public override bool IsFinal()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated Method");
            
            return mEncapsulatedMethod.IsFinal;
        }

        /// <summary>
        /// <para>Indicates whether the method is private.</para>
        /// </summary>
        /// <returns>
        /// <para>True if the method is private, false otherwise.</para>
        /// </returns>
        public override bool IsPrivate()
        {
            SpcfParamValidator.CheckIsNotNull( mEncapsulatedMethod,
                "encapsulated Method");
            
            return mEncapsulatedMethod.IsPrivate;
        }

        /// <summary>
        /// <para>Indicates whether the method is public.</para>
        /// </summary>
        /// <returns>
        /// <para>True if the method is public, false otherwise.</para>
        /// </returns>
        public override bool IsPublic()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated Method");
            
            return mEncapsulatedMethod.IsPublic;
        }

        /// <summary>
        /// <para>Indicates whether the method is static.</para>
        /// </summary>
        /// <returns>
        /// <para>True if the method is static, false otherwise.</para>
        /// </returns>
        public override bool IsStatic()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated Method");
            
            return mEncapsulatedMethod.IsStatic;
        }

        /// <summary>
        /// <para>Invokes the wrapped method on the instance
        /// object passed as a parameter. If the wrapped method
        /// takes arguments then an object containing the arguments
        /// to pass must be.  The arguments will be mapped onto the
        /// method parameters in the same order as the parameters
        /// were defined for the method.</para>
        /// </summary>
        /// <param name="obj">
        /// <para>The instance to invoke the method on.</para>
        /// </param>
        /// <param name="args">
        /// <para>An array containing the arguments.</para>
        /// </param>
        /// <returns>
        /// <para>The results of the invocation.</para>
        /// </returns>
        public override object Invoke(object obj, object[] args)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated Method");
            
            object tmpInvocationResults = null;
            // Reflection failures are mapped to portable exceptions. Denied access becomes
            // SpcfIllegalAccessException. A wrong target, wrong argument count or wrong argument
            // types become SpcfIllegalArgumentException. Other exception types pass through
            // unchanged.
            try
            {
                // For an instance method, obj must be an instance of the declaring type. For a
                // static method, obj is ignored.
                tmpInvocationResults = mEncapsulatedMethod.Invoke(obj, args);
                                                                  
            }
            catch(System.MemberAccessException e)
            {
                throw new SpcfIllegalAccessException(e);
            }
            catch(System.Reflection.TargetException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch(System.Reflection.TargetParameterCountException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                // An exception thrown by the invoked method itself arrives here wrapped, with the
                // original as the InnerException of e.
                throw new SpcfInvocationTargetException(e);
            }
            catch(System.ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            
            return tmpInvocationResults;
        }

        /// <summary>
        /// <para>See base class definition.</para>
        /// </summary>
        public override string ToString()
        {
            if(mEncapsulatedMethod == null)
            {
                return "";
            }
            return mEncapsulatedMethod.ToString();
        }


        /// <summary>
        /// <para>Retrieves the type of the return value from
        /// the method this object encapsulates.</para>
        /// </summary>
        public override SpcfClass ReturnType
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated Method");
                
                return new SpcfClassImpl(mEncapsulatedMethod.ReturnType);
            }
        }

        /// <summary>
        /// <para>See base class definition.</para>
        /// </summary>
        public override bool Equals(object obj)
        {
            if(mEncapsulatedMethod == null)
            {
                return false;
            }
            
            if(obj == null)
            {
                return false;
            }
                        
            // Only another SpcfMethodImpl can be equal, so a raw MethodInfo or any other
            // SpcfMethod gives false. A wrapper around null is never equal to anything, not even
            // to itself.
            if(obj is SpcfMethodImpl)
            {
                MethodInfo tmpMethodInfo = 
                    ((SpcfMethodImpl)obj).ToSpecific();
                
                if(tmpMethodInfo == null)
                {
                    return false;
                }
                
                return mEncapsulatedMethod.Equals(tmpMethodInfo);
            }
            return false;
        }

        /// <summary>
        /// Returns the generic return type.
        /// </summary>
        public override string GenericReturnType
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                                "encapsulated Method");

                // Non-generic types come back as ToString gives them, e.g. "System.Void" for a
                // method with no return value.
                string tmpParameterType = mEncapsulatedMethod
                                .ReturnParameter.ParameterType.ToString();
                // Rewrites the CLR generic name into angle-bracket form. In
                // "System.Collections.Generic.List`1[System.String]" the backtick is at 31, index
                // + 3 skips "`1[", and length - index - 4 drops the final "]". The result is
                // "System.Collections.Generic.List<System.String>". The offsets assume a one-digit
                // arity and a single closing bracket at the end.
                int index = tmpParameterType.IndexOf("`");
                if (index != -1)
                {
                    tmpParameterType = tmpParameterType.Substring(0, index) +
                        "<" + tmpParameterType.Substring(index + 3,
                        tmpParameterType.Length - index - 4) + ">";
                }
                return tmpParameterType;
            }
        }

        /// <summary>
        /// <para>Retrieves the generic parameter types used in the methods.</para>
        /// </summary>
        public override string[] GenericParameterTypes
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated Method");

                ParameterInfo[] tmpParams =
                    mEncapsulatedMethod.GetParameters();

                string[] parmStrings = new string[tmpParams.Length];

                for (int idx = 0; idx < tmpParams.Length; ++idx)
                {
                    string tmpParameterType = tmpParams[idx].ParameterType.
                        ToString();
                    // Same rewrite as GenericReturnType, giving one entry per parameter in
                    // declaration order.
                    int index = tmpParameterType.IndexOf("`");
                    if (index != -1)
                    {
                        tmpParameterType = tmpParameterType.
                            Substring(0, index) + "<" +
                            tmpParameterType.Substring(index + 3,
                            tmpParameterType.Length - index - 4) + ">";
                    }
                    parmStrings[idx] = tmpParameterType;
                }
                return parmStrings;
            }
        }

        #endregion  operation overrides

        #region encapsulation

        /// <summary>
        /// <para>Retrieves the encapsulated <c>MethodInfo</c>.</para>
        /// <para>Provides access to the encapuslated platform specific
        /// <c>MethodInfo</c> in package scope.</para>
        /// </summary>
        public MethodInfo ToSpecific()
        {
            return mEncapsulatedMethod;
        }
        #endregion encapsulation

        #region Generics
        /// <summary>
        /// <para>Tells if the method is a GenericMethod or not.</para>
        /// </summary>
        /// <returns>true if method is a GenericMethod else returns false. </returns>
        public override bool IsGenericMethod()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
               "encapsulated Method");

            return mEncapsulatedMethod.IsGenericMethod;
        }

        /// <summary>
        /// Names of the generic arguments, e.g. "T" for a generic method definition or
        /// "System.Int32" once it is constructed. Empty for a non-generic method.
        /// </summary>
        public override System.String[] TypeParameters
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod, 
                    "encapsulated method");

                System.Type[] type = mEncapsulatedMethod.GetGenericArguments();
                string[] parameters = new String[type.Length];
                for (int i = 0; i < type.Length; i++)
                {
                    parameters[i] = type[i].ToString();
                }
                return parameters;
            }
        }
        #endregion

        #region isPropertyAccessor
        /// <summary>
        /// <para>Returns if the method is a Property Accessor.</para>
        /// </summary>
        /// <returns>
        /// <para>
        /// true if method is a Property Accessor, false otherwise.
        /// </para>
        /// </returns>
        public override bool IsPropertyAccessor()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated method");
                
            // Name is the unqualified name, so the four-character "get_" or "set_" prefix is
            // dropped. For example, "set_Count" looks for a property "Count" on the declaring
            // class. A method merely named like an accessor counts only when such a property
            // exists.
            if (Name.StartsWith("get_") || Name.StartsWith("set_"))
            {
                string tmpName = Name.Substring(4);
                SpcfClass tmpDeclaringClass = this.DeclaringClass;
                if (tmpDeclaringClass.GetProperty(tmpName) != null)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
        public override SpcfAnnotation[] Annotations
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated method");

                // true also returns attributes inherited from overridden base methods. The array
                // is built anew on each read.
                object[] attributeCollection = 
                    mEncapsulatedMethod.GetCustomAttributes(true);
                SpcfAnnotation[] annotations = 
                    new SpcfAnnotation[attributeCollection.Length];

                for (int idx = 0; idx < attributeCollection.Length; idx++)
                {
                    annotations[idx] = 
                        new SpcfAnnotationImpl(
                        (System.Attribute)attributeCollection[idx]);
                }

                return annotations;
            }
        }

        public override SpcfAnnotation GetAnnotation(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated method");
                
            SpcfParamValidator.CheckIsNotNull(type, "type");

            // Returns the first annotation whose AnnotationType() equals type exactly, or null
            // when none matches. Each call reads all attributes again.
            SpcfAnnotation[] annotations = Annotations;
                
            foreach (SpcfAnnotation annotation in annotations)
            {
                if(annotation.AnnotationType().Equals(type) == true)
                {
                    return annotation;
                }
            }
            return null;
        }

        public override bool IsAnnotationPresent(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                "encapsulated method");
            
            SpcfParamValidator.CheckIsNotNull(type, "type");
            
            // Built on GetAnnotation, so the same exact-type match applies.
            if (GetAnnotation(type) == null)
            {
                return false;
            }
            else
            {
                return true;
            }        
        }

        /// <summary>
        /// Same object as ToSpecific, but throws when the wrapped method is null, where ToSpecific
        /// returns null.
        /// </summary>
        public MethodInfo EncapsulatedMethod
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,
                    "encapsulated method");
                
                return mEncapsulatedMethod;
            }
        }
    }
}

using System;
using System.Reflection;

using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
    /// JALRATO-F .NET compliant implementation of the base SpcfClass abstract class.
    /// </summary>
    /// <remarks>
    /// Original API documentation:
    /// JALRATO-F java compliant implementation of the base SpcfClass abstract class.
    /// </remarks>
    /// <example>
    /// <code language="cs">
    /// SpcfClass refPI = Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass.CreateInstance().GetType("Intuit.Jalrato.Foundations.Portability.Types.SpcfPortableInt");
    /// refPI.InvokeMethod(null, "Set", new object[] { 256 });
    /// refPI.InvokeMethod(null, "Longify", null);
    /// if (refPI.InvokeMethod(null, "Delongify", null).ToString() == "256") return 0;
    /// return 66;
    /// </code>
    /// </example>
    /// <revision>$Revision#2 $</revision>
    /// <version>$Name$</version>
    /// <date>$Date: 2008/10/20 $</date>
    public abstract class SpcfClass
    {
        /// <summary>
        /// The marker before the assembly part of a portable type string; GetType splits on ", "
        /// followed by this marker.
        /// </summary>
        private const string sAssemblySimpleNameIndicator = "AssemblySimpleName=";
        /// <summary>
        /// Separates every field of a portable type string, and also its type parameters in the
        /// assembly part; it must stay in step with the patterns built in the static constructor.
        /// </summary>
        private const string sSeparatorIndicator = ", ";
        /// <summary>
        /// The marker every portable type string starts with; GetType finds the class name by
        /// looking for it.
        /// </summary>
        private const string sFullClassNameIndicator = "FullClassName=";
        /// <summary>
        /// The backtick before the number of generic type parameters, as in "List`1".
        /// </summary>
        private const string sGenericTypeIndicator = "`";
        private const string sArrayTypeIndicator = "[]";
        private const string sGenericTypeStartIndicator = "[";
        private const string sGenericTypeEndIndicator = "]";
        private const string sGenericTypeParamStartIndicator = "[";
        private const string sGenericTypeParamEndIndicator = "]";
        private const string sTypeParameterSeparatorIndicator = ",";
        /// <summary>
        /// The shared platform instance that every static helper of this class delegates to; it is
        /// set once in the static constructor.
        /// </summary>
        private static SpcfClass sClass = null;

        /// <summary>
        /// Each dot-separated part of an assembly simple name must start with an upper-case letter,
        /// so a name such as "mscorlib" does not match.
        /// </summary>
        private const string sAssemblySimpleNamePattern = "[A-Z][a-zA-Z0-9]*([.][A-Z][a-zA-Z0-9]*)*";
        /// <summary>
        /// Dot-separated parts that each start with a letter; digits may follow, but underscores,
        /// '+' and other characters never match.
        /// </summary>
        private const string sClassFullNamePattern = "[a-zA-Z][a-zA-Z0-9]*([.][a-zA-Z][a-zA-Z0-9]*)*";
        private const string sAssemblyVersionPattern = "[0-9][0-9]*[.][0-9][0-9]*[.][0-9][0-9]*[.][0-9][0-9]*";
        /// <summary>
        /// Exactly one digit, so a generic type with ten or more type parameters cannot be written
        /// in a portable type string.
        /// </summary>
        private const string sGenericTypeDimensionPattern = "[0-9]";
        private const string sGenericTypeStartIndicatorPattern = "\\[";
        private const string sGenericTypeEndIndicatorPattern = "\\]";
        private const string sTypeParamStartIndicatorPattern = "\\[";
        private const string sTypeParamEndIndicatorPattern = "\\]";
        /// <summary>
        /// One or more "[]" pairs, so "[]" and "[][]" both match while "[,]" never does.
        /// </summary>
        private const string sArrayIndicatorPattern = "\\[\\](\\[\\])*";

        private static readonly string sSimpleTypeStringPattern;
        private static readonly string sAssemblyInfoPattern;
        private static readonly string sRegularTypeStringPattern;
        private static readonly string sSimpleArrayStringPattern;
        private static readonly string sRegularArrayStringPattern;
        private static readonly string sBasicParameterPattern;
        private static readonly string sGenericTypeStringHeadPattern;
        private static readonly string sGenericTypeStringPattern;
        private static readonly string sGenericParameterPattern;
        private static readonly string sNestedGenericTypeStringHeadPattern;
        private static readonly string sNestedGenericTypeStringPattern;
        private static readonly string sGenericArrayStringPattern;
        private static readonly string sNestedGenericArrayStringPattern;
        private static readonly string sArrayTypeStringPattern;
        private static readonly string sPortableStringPattern;
        private static readonly SpcfPattern sPortableRepresentationPattern;

        /// <summary>
        /// Builds the grammar of portable type strings once. The order matters: each pattern is
        /// built from the ones assigned above it, so moving a line leaves an unassigned null part.
        /// </summary>
        static SpcfClass()
        {
            // Assigned first, so the static helpers have an instance once the type is initialized.
            sClass = SpcfFactory.Instance.CreateClass();

            // Matches the same four-number form as sAssemblyVersionPattern, but with the
            // "Version=" prefix.
            string version = "Version=[0-9][0-9]*[.][0-9][0-9]*[.][0-9][0-9]*[.][0-9][0-9]*";
            // Any culture made of letters and digits, such as "neutral".
            string culture = "Culture=[a-zA-Z0-9][a-zA-Z0-9]*";
            // Any token made of letters and digits, so "null" matches as well as a hex token.
            string publicKeyToken = "PublicKeyToken=[a-zA-Z0-9][a-zA-Z0-9]*";

            // Just the class part, for example "FullClassName=A.B" with no assembly part.
            sSimpleTypeStringPattern = "FullClassName=" + sClassFullNamePattern;
            sAssemblyInfoPattern = "AssemblySimpleName=" + sAssemblySimpleNamePattern + sSeparatorIndicator + version + sSeparatorIndicator + culture + sSeparatorIndicator + publicKeyToken;
            // A class part, then ", ", then the assembly part.
            sRegularTypeStringPattern = sSimpleTypeStringPattern + sSeparatorIndicator + sAssemblyInfoPattern;
            // A class part followed by one or more "[]", as in "FullClassName=A.B[]".
            sSimpleArrayStringPattern = sSimpleTypeStringPattern + sArrayIndicatorPattern;
            // An array of a class, followed by ", " and the assembly part.
            sRegularArrayStringPattern = sSimpleTypeStringPattern + sArrayIndicatorPattern + sSeparatorIndicator + sAssemblyInfoPattern;
            // One type parameter in brackets. The '|' here is grouped, so it stays inside the
            // brackets.
            sBasicParameterPattern = sGenericTypeStartIndicatorPattern + "(" + sSimpleTypeStringPattern + "|" + sRegularTypeStringPattern + "|" + sSimpleArrayStringPattern + "|" + sRegularArrayStringPattern + ")" + sGenericTypeEndIndicatorPattern;
            // A generic head such as "FullClassName=A.B`1[[...]]", with type parameters separated
            // by ",".
            sGenericTypeStringHeadPattern = sSimpleTypeStringPattern + sGenericTypeIndicator + sGenericTypeDimensionPattern + sGenericTypeStartIndicatorPattern + sBasicParameterPattern + "(" + sTypeParameterSeparatorIndicator + sBasicParameterPattern + ")*" + sGenericTypeEndIndicatorPattern;
            // A generic head followed by ", " and the assembly part.
            sGenericTypeStringPattern = sGenericTypeStringHeadPattern + sSeparatorIndicator + sAssemblyInfoPattern;
            // A type parameter that is a simple class or a generic type; the '|' is grouped, as
            // above.
            sGenericParameterPattern = sGenericTypeStartIndicatorPattern + "(" + sSimpleTypeStringPattern + "|" + sGenericTypeStringPattern + ")" + sGenericTypeEndIndicatorPattern;
            // A generic whose type parameters may themselves be generic, one level deep.
            sNestedGenericTypeStringHeadPattern = sSimpleTypeStringPattern + sGenericTypeIndicator + sGenericTypeDimensionPattern + sGenericTypeStartIndicatorPattern + "(" + sBasicParameterPattern + "|" + sGenericParameterPattern + ")" + "(" + sTypeParameterSeparatorIndicator + "(" + sBasicParameterPattern + "|" + sGenericParameterPattern + ")" + ")*" + sGenericTypeEndIndicatorPattern;
            // A nested generic head followed by ", " and the assembly part.
            sNestedGenericTypeStringPattern = sNestedGenericTypeStringHeadPattern + sSeparatorIndicator + sAssemblyInfoPattern;
            // An array of a generic type, followed by ", " and the assembly part.
            sGenericArrayStringPattern = sGenericTypeStringHeadPattern + sArrayIndicatorPattern + sSeparatorIndicator + sAssemblyInfoPattern;
            // An array of a nested generic type, followed by ", " and the assembly part.
            sNestedGenericArrayStringPattern = sNestedGenericTypeStringHeadPattern + sArrayIndicatorPattern + sSeparatorIndicator + sAssemblyInfoPattern;
            // Every array form joined by '|'.
            sArrayTypeStringPattern = sSimpleArrayStringPattern + "|" + sRegularArrayStringPattern + "|" + sGenericArrayStringPattern + "|" + sNestedGenericArrayStringPattern;

            // All accepted forms joined by '|'.
            sPortableStringPattern = sSimpleTypeStringPattern + "|" + sRegularTypeStringPattern + "|" + sGenericTypeStringPattern + "|" + sNestedGenericTypeStringPattern + "|" + sArrayTypeStringPattern;

            // The anchors are added around a group, so they bind to every alternative of the
            // whole pattern.
            sPortableRepresentationPattern = SpcfPattern.CreateInstance("^(" + sPortableStringPattern + ")$");
        }

        /// <summary>
        /// Used by GetType and GetSpcfType to reject a string before any parsing or type loading.
        /// </summary>
        private static bool IsValidPortableRepresentation(string typeStr)
        {
            // Find is used, but the anchors above bind to every alternative, so only a match of
            // the whole string counts.
            return sPortableRepresentationPattern.Matcher(typeStr).Find();
        }

        /// <summary>
        /// This method returns the full name associated with the class object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns the full name associated with the class object.
        /// </remarks>
        /// <example>
        /// If you want to get a full name, use this function something like this:
        /// <code language="cs">string retInt = SpcfClass.ClassNameForObject(new SpcfPortableInt(10)); // returns &quot;Intuit.Jalrato.Foundations.Portability.Types.SpcfPortableInt&quot;</code>
        /// </example>
        /// <param name="o">The object that a full name is assigned.</param>
        /// <returns>The full name</returns>
        public static string ClassNameForObject(object o)
        {
            // Delegates to the shared platform instance.
            return sClass.GetClassNameForObject(o);
        }

        /// <summary>
        /// This method returns the fully-qualified name of an existing type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns the fully-qualified name of an existing type.
        /// </remarks>
        /// <param name="c">The object that a full name is assigned.</param>
        /// <returns>The fully qualified char array name.</returns>
        public static string GetFullName(Type c)
        {
            // Delegates to the shared platform instance.
            return sClass.DoGetFullName(c);
        }

        /// <summary>
        /// Delgates to DoInvokeMethod
        /// </summary>
        /// <param name="library">library from where the method can be obtained</param>
        /// <param name="fullClassName">full class name</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        public static object InvokeMethod(string library, string fullClassName, string method, object[] args, bool usePortabilityResolver)
        {
            // All InvokeMethod overloads send their work to the shared platform instance; the
            // overloads without a flag pass false.
            return sClass.DoInvokeMethod(library, fullClassName, method, args, usePortabilityResolver);
        }

        /// <summary>
        /// This method invokes an arbitrary method and throws an exception if no such method exists.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method invokes an arbitrary method and throws an exception if no such method exists.
        /// </remarks>
        /// <example>
        /// If you want to invoke Longify method on the created instance, use this function something like this:
        /// <code language="cs">
        /// SpcfClass.InvokeMethod(
        ///							"Intuit.Jalrato.Foundations.Portability.dll",
        ///							"Intuit.Jalrato.Foundations.Portability.Types.SpcfPortableInt",
        ///							"Longify",
        ///							null);
        /// </code>
        /// </example>
        /// <param name="library">The library (assembly) containing the class.</param>
        /// <param name="fullClassName">The class that contain the method.</param>
        /// <param name="method">The class that contain the method.</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <returns>invoke result</returns>
        public static object InvokeMethod(string library, string fullClassName, string method, object[] args)
        {
            // The portability resolver is off for this overload.
            return sClass.DoInvokeMethod(library, fullClassName, method, args, false);
        }

        /// <summary>
        /// This method invokes an arbitrary method and throws an exception if no such method exists.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method invokes an arbitrary method and throws an exception if no such method exists..
        /// </remarks>
        /// <param name="type">of a class</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <returns>invoke result</returns>
        public static object InvokeMethod(Type type, string method, object[] args)
        {
            // The portability resolver is off for this overload.
            return sClass.DoInvokeMethod(type, method, args, false);
        }

        /// <summary>
        /// Delegate to DoInvokeMethod
        /// </summary>
        /// <param name="type">of a class</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        public static object InvokeMethod(Type type, string method, object[] args, bool usePortabilityResolver)
        {
            return sClass.DoInvokeMethod(type, method, args, usePortabilityResolver);
        }

        /// <summary>
        /// Delegate to DoInvokeMethod
        /// </summary>
        /// <param name="type">of a class</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <param name="argTypes">array containing the types of the arguments to be passed to the method.</param>
        /// <returns>Invoke result.</returns>
        public static object InvokeMethod(Type type, string method, object[] args, Type[] argTypes, bool usePortabilityResolver)
        {
            return sClass.DoInvokeMethod(type, method, args, argTypes, usePortabilityResolver);
        }

        /// <summary>
        /// Delegate to DoInvokeMethod
        /// </summary>
        /// <param name="type">of a class</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="argTypes">array containing the types of the arguments to be passed to the method.</param>
        /// <returns>Invoke result.</returns>
        public static object InvokeMethod(Type type, string method, object[] args, Type[] argTypes)
        {
            // The portability resolver is off for this overload.
            return sClass.DoInvokeMethod(type, method, args, argTypes, false);
        }

        /// <summary>
        /// Delegate to DoInvokeMethod
        /// </summary>
        /// <param name="library">library from where the method can be obtained</param>
        /// <param name="fullClassName">full class name</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="argsTypes">array containing the types of the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        public static object InvokeMethod(string library, string fullClassName, string method, object[] args, string[] argsTypes, bool usePortabilityResolver)
        {
            return sClass.DoInvokeMethod(library, fullClassName, method, args, argsTypes, usePortabilityResolver);
        }

        /// <summary>
        /// Delegate to DoInvokeMethod
        /// </summary>
        /// <param name="library">library from where the method can be obtained</param>
        /// <param name="fullClassName">full class name</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="argsTypes">array containing the types of the arguments to be passed to the method.</param>
        /// <returns>Invoke result.</returns>
        public static object InvokeMethod(string library, string fullClassName, string method, object[] args, string[] argsTypes)
        {
            // The portability resolver is off for this overload.
            return sClass.DoInvokeMethod(library, fullClassName, method, args, argsTypes, false);
        }

        /// <summary>
        /// This method returns the SpcfClass type corresponding to the input typeString
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns the SpcfClass type corresponding to the input typeString.
        /// </remarks>
        /// <param name="library">The library (assembly) of class desired</param>
        /// <param name="fullClassName">The class to create a type of.</param>
        /// <returns>The type of the class.</returns>
        public static Type GetType(string library, string fullClassName)
        {
            // The portability resolver is off here; the string overload below turns it on.
            return sClass.DoGetType(library, fullClassName, false);
        }

        /// <summary>
        /// This method returns the SpcfClass type corresponding to the input typeString.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns the SpcfClass type corresponding to the input typeString.
        /// </remarks>
        /// <param name="portableTypeStr">The class to create a type of.</param>
        /// <returns>The type of the class.</returns>
        public static SpcfClass GetSpcfType(string portableTypeStr)
        {
            // There is no null check here, unlike GetType(string); an invalid string is rejected
            // before the platform instance sees it.
            if (!IsValidPortableRepresentation(portableTypeStr))
            {
                // The rejected string becomes the exception message, so the caller sees exactly
                // what failed.
                throw new SpcfInvalidTypeStringException(portableTypeStr);
            }

            return sClass.DoGetSpcfType(portableTypeStr);
        }

        /// <summary>
        /// This method returns a System.Type object corresponding to the input typeString.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns the Java class corresponding to the input typeString.
        /// For .NET, this returns the System.Object corresponding to the input typeString.
        /// </remarks>
        /// <param name="portableTypeStr">The Full class name.</param>
        /// <returns>The type (C# System.Type, java.lang.Class) of the class.</returns>
        public static Type GetType(string portableTypeStr)
        {
            // Checked first, so a null string fails here rather than inside the pattern match.
            SpcfParamValidator.CheckIsNotNull(portableTypeStr, "portableTypeStr");

            if (!IsValidPortableRepresentation(portableTypeStr))
            {
                throw new SpcfInvalidTypeStringException(portableTypeStr);
            }

            // Every failure below, including the platform lookup, is rethrown as
            // SpcfClassNotFoundException with the original as the inner exception.
            try
            {
                string fullClassNameIndicator = FullClassNameIndicator;
                int startIdxOfFullClassName = portableTypeStr.IndexOf(fullClassNameIndicator);
                int oneChar = 1;
                // The marker must be present and followed by at least one character of class name.
                // With a 30-character string and the 14-character marker at 0, it passes since 0 <
                // 30 - 14 - 1 = 15.
                if ((startIdxOfFullClassName < 0) || (startIdxOfFullClassName >= portableTypeStr.Length - fullClassNameIndicator.Length - oneChar))
                {
                    // This exception is caught below and wrapped again, so callers see it only as
                    // the inner exception.
                    throw new SpcfClassNotFoundException("The given class' canonical string representation " + portableTypeStr + "is invalid");
                }
                // The ", AssemblySimpleName=" text that ends the class part; the last occurrence
                // is used, so a generic's inner assembly parts stay within the class name.
                string separatorAndAssemblyIndicator = SeparatorIndicator + AssemblySimpleNameIndicator;
                string fullClassName = "";
                string assemblyInfo = "";
                // The value is -1 for a class-only string, and 0 cannot occur because the string
                // starts with the class marker.
                int endIdxOfFullClassName = portableTypeStr.LastIndexOf(separatorAndAssemblyIndicator);
                if (endIdxOfFullClassName > 0)
                {
                    // Everything from ", AssemblySimpleName=" on, including the version, culture
                    // and token fields.
                    string assemblyPartWithIndicator = portableTypeStr.Substring(endIdxOfFullClassName);
                    // The assembly part after the marker, still holding the ", Version=..."
                    // fields, is what the platform instance receives.
                    assemblyInfo = assemblyPartWithIndicator.Substring(separatorAndAssemblyIndicator.Length);
                    string fullClassNameWithIndicator = portableTypeStr.Substring(0, endIdxOfFullClassName);
                    // Cuts off the class marker; for a generic it keeps the backtick and all
                    // bracketed type parameters.
                    fullClassName = fullClassNameWithIndicator.Substring(startIdxOfFullClassName + fullClassNameIndicator.Length);
                }
                else
                {
                    // With no assembly part, the marker is assumed to be at index 0, and the
                    // assembly name stays empty for the platform instance.
                    fullClassName = portableTypeStr.Substring(fullClassNameIndicator.Length);
                }
                // The portability resolver is always on for a portable type string.
                return sClass.DoGetType(assemblyInfo, fullClassName, true);
            }
            catch (Exception e)
            {
                // The type string is passed twice, as given to the exception's own constructor.
                throw new SpcfClassNotFoundException(portableTypeStr, portableTypeStr, e);
            }
        }

        /// <summary>
        /// Create the protable repesentation from a full class name and assembly information.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Create the protable repesentation from a full class name and assembly information
        /// </remarks>
        /// <example>
        /// If you want to get a type of SpcfPortableInt, do this:
        /// <code language="cs">
        /// SpcfClass.PortableRepresentation("Intuit.Jalrato.Foundations.Portability.Types.SpcfPortableInt", "Intuit.Jalrato.Foundations.Portability, Version=2.2.7.1, Culture=neutral, PublicKeyToken=null");
        /// </code>
        /// </example>
        /// <param name="fullClassName">The full class name to create a type of.</param>
        /// <param name="assemblyInfo">A string representing the assembly information.</param>
        /// <returns>Portable representaion in a string.</returns>
        public static string PortableRepresentation(string fullClassName, string assemblyInfo)
        {
            // The result does not add "Version=" and the other field names, so assemblyInfo must
            // already be in the order that the assembly pattern expects to match.
            return FullClassNameIndicator + fullClassName + SeparatorIndicator + AssemblySimpleNameIndicator + assemblyInfo;
        }

        /// <summary>
        /// This method returns the System.Type of a class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns the Java class that corresponds to a specified fully qualified name.
        /// In .NET, this function returns the System.Type.
        /// </remarks>
        /// <example>
        /// If you want to get a type of SpcfPortableInt, do this:
        /// <code language="cs">
        /// SpcfClass.GetType(
        ///                   "Intuit.Jalrato.Foundations.Portability.Types.SpcfPortableInt.dll",
        ///                   "Intuit.Jalrato.Foundations.Portability.Types.SpcfPortableInt"
        ///                  )
        /// </code>
        /// </example>
        /// <param name="library">The library (assembly) containing the class desired, if null, looks in the SpcfClass (C# System) library.</param>
        /// <param name="fullClassName">The class to create an instance of.</param>
        /// <param name="usePortabilityResolver">Describes whether to use the portability resolver library to resolve.</param>
        /// <returns>The type (Java class, or C# System.Type) of the class.</returns>
        public static Type GetType(string library, string fullClassName, bool usePortabilityResolver)
        {
            // Delegates to the shared platform instance with the caller's resolver flag.
            return sClass.DoGetType(library, fullClassName, usePortabilityResolver);
        }

        /// <summary>
        /// This method creates a new instance of a class.
        /// </summary>
        /// <param name="library">Name of the library.</param>
        /// <param name="fullClassName">Name of the class.</param>
        /// <returns>A new instance.</returns>
        public static object CreateInstanceFromName(string library, string fullClassName)
        {
            // The portability resolver is off for this overload.
            return sClass.DoCreateInstanceFromName(library, fullClassName, false);
        }

        /// <summary>
        /// This method creates a new instance of a class.
        /// </summary>
        /// <param name="library">Name of the library.</param>
        /// <param name="fullClassName">Name of the class.</param>
        /// <param name="usePortabilityResolver">User portability resolver is true</param>
        /// <returns>A new instance.</returns>
        public static object CreateInstanceFromName(string library, string fullClassName, bool usePortabilityResolver)
        {
            return sClass.DoCreateInstanceFromName(library, fullClassName, usePortabilityResolver);
        }

        /// <summary>
        /// This method creates a new instance of a class from the canonical string representation 
        /// </summary>
        /// <param name="portableTypeStr">The string to create an instance of.</param>
        /// <returns>The instance.</returns>
        public static object CreateInstanceFromName(string portableTypeStr)
        {
            // The string is not checked against the portable pattern before it is passed on,
            // unlike GetType(string).
            return sClass.DoCreateInstanceFromName(portableTypeStr);
        }

        /// <summary>
        /// This method creates a new instance of a class.
        /// </summary>
        /// <param name="type">The type of the class.</param>
        /// <returns>The instance.</returns>
        public static object CreateInstanceFromType(Type type)
        {
            return sClass.DoCreateInstanceFromType(type);
        }

        /// <summary>
        /// This method creates a new instance of a class.
        /// </summary>
        /// <param name="type">The type of the class.</param>
        /// <param name="args">The parameters for the constructor.</param>
        /// <param name="paramTypes">The parameters types for the constructor.</param>
        /// <returns>The instance.</returns>
        public static object CreateInstanceFromType(Type type, object[] args, Type[] paramTypes)
        {
            return sClass.DoCreateInstanceFromType(type, args, paramTypes);
        }

        /// <summary>
        /// This method indicates if one type is a descendant of anoter, or not.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method indicates if one class is a descendant of another, or not.
        /// i.e. c1.IsInstance(x) = c2 in Java, or c1.IsInstanceOfType(x) = c2 in C#
        /// </remarks>
        /// <param name="c1">c1</param>
        /// <param name="c2">c2</param>
        /// <returns>true if it is, false is otherwise.</returns>
        public static bool AreAssignable(Type c1, Type c2)
        {
            return sClass.DoAreAssignable(c1, c2);
        }

        /// <summary>
        /// This method returns a boolean indicating whether two objects are equal .
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns a boolean indicating whether two objects are equal .
        /// </remarks>
        /// <param name="o1">o1</param>
        /// <param name="o2">02</param>
        /// <returns>true if it is, false is otherwise.</returns>
        public static bool AreEqual(object o1, object o2)
        {
            return sClass.DoAreEqual(o1, o2);
        }

        /// <summary>
        /// This method creates the fully-qualified name for the system.reflection.assembly.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method creates the fully-qualified name for the java.lang.reflect.Assembly.
        /// </remarks>
        /// <param name="assemblyName">The name of the .NET system.reflection.assembly that needs to be created.</param>
        /// <param name="typeToUse">type to use</param>
        /// <returns>The created assembly name.</returns>
        public static string CreateAssemblyFullName(string assemblyName, Type typeToUse)
        {
            return sClass.DoCreateAssemblyFullName(assemblyName, typeToUse);
        }

        /// <summary>
        /// This method returns an assemblies asembly qualified name.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns an assemblies asembly qualified name.
        /// </remarks>
        /// <param name="t">A type.</param>
        /// <returns>The assemblies type qualified name.</returns>
        public static string GetTypeAssemblyQualifiedName(Type t)
        {
            return sClass.DoGetTypeAssemblyQualifiedName(t);
        }

        /// <summary>
        /// This method insures that the class is of type SpcfClass.
        /// This method proxies for a java method that needs to create a class by reflection.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method insures that the class is of type SpcfClass. This method proxies for a java method that
        /// needs to create a class by relection. In this case it calls the java method and gets the object and
        /// casts the object to a SpcfClass and returns it.
        /// </remarks>
        /// <returns>The instance.</returns>
        public static SpcfClass CreateInstance()
        {
            // Creates a new platform instance each time rather than returning the shared one.
            return SpcfFactory.Instance.CreateClass();
        }

        /// <summary>
        /// This method insures that the class is of type SpcfClass.
        /// This method proxies for a java method that
        /// 	needs to create a class by reflection. In this case it calls the java
        /// method and gets the object and casts the object to a SpcfClass and
        /// returns it.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method insures that the class is of type SpcfClass. This method proxies for a java method that
        /// 	needs to create a class by reflection. In this case it calls the java
        /// method and gets the object and casts the object to a SpcfClass and
        /// returns it.
        /// </remarks>
        /// <param name="c">The class to create an instance of.</param>
        /// <returns>The instance.</returns>
        public static SpcfClass CreateInstance(Type c)
        {
            // Creates a new instance bound to the given type.
            return SpcfFactory.Instance.CreateClass(c);
        }

        /// <summary>
        /// This method creates a new instance of a class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method creates a new instance of a class.
        /// </remarks>
        /// <param name="classInstance">The instance to create a class instance of.</param>
        /// <returns>The instance.</returns>
        public static SpcfClass CreateInstance(object classInstance)
        {
            return SpcfFactory.Instance.CreateClassFromInstance(classInstance);
        }

        /// <summary>
        /// This method creates a new instance of a class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method creates a new instance of a class.
        /// </remarks>
        /// <param name="classInstance">The instance to create a class instance of.</param>
        /// <param name="typeParams">The type parameters (for generic classes).</param>
        /// <returns>The instance.</returns>
        public static SpcfClass CreateInstance(object classInstance, SpcfClass[] typeParams)
        {
            // Passing a Type here would wrap the Type object itself rather than the class it
            // names, so it is refused; CreateInstance(Type) is the overload for that.
            if (classInstance is Type)
            {
                throw new SpcfIllegalArgumentException("Input classInstance should not be java.lang.Class or System.Type object.");
            }

            return SpcfFactory.Instance.CreateClassFromInstance(classInstance, typeParams);
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClass class.
        /// </summary>
        public SpcfClass()
        {
        }

        /// <summary>
        /// Returns the fully-qualified name of the given type.
        /// </summary>
        /// <param name="c">The type.</param>
        /// <returns>The fully qualified name.</returns>
        protected abstract string DoGetFullName(Type c);

        /// <summary>
        /// Returns the SpcfClass corresponding to the given portable type string.
        /// </summary>
        /// <param name="portableTypeStr">The portable type string.</param>
        /// <returns>The SpcfClass.</returns>
        protected abstract SpcfClass DoGetSpcfType(string portableTypeStr);

        /// <summary>
        /// Returns the type of a class held in the given library.
        /// </summary>
        /// <param name="library">The library (assembly) containing the class.</param>
        /// <param name="fullClassName">The full class name.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>The type of the class.</returns>
        protected abstract Type DoGetType(string library, string fullClassName, bool usePortabilityResolver);

        /// <summary>
        /// Creates a new instance of a class from its portable type string.
        /// </summary>
        /// <param name="portableTypeStr">The portable type string.</param>
        /// <returns>The instance.</returns>
        protected abstract object DoCreateInstanceFromName(string portableTypeStr);

        /// <summary>
        /// Creates a new instance of a class held in the given library.
        /// </summary>
        /// <param name="library">Name of the library.</param>
        /// <param name="fullClassName">Name of the class.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>The instance.</returns>
        protected abstract object DoCreateInstanceFromName(string library, string fullClassName, bool usePortabilityResolver);

        /// <summary>
        /// Returns the full class name of the given object.
        /// </summary>
        /// <param name="o">The object.</param>
        /// <returns>The full class name.</returns>
        protected abstract string GetClassNameForObject(object o);

        /// <summary>
        /// Invokes a method of a class held in the given library.
        /// </summary>
        /// <param name="library">library from where the method can be obtained</param>
        /// <param name="fullClassName">full class name</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        protected abstract object DoInvokeMethod(string library, string fullClassName, string method, object[] args, bool usePortabilityResolver);

        /// <summary>
        /// Invokes a method of the given type.
        /// </summary>
        /// <param name="type">of a class</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        protected abstract object DoInvokeMethod(Type type, string method, object[] args, bool usePortabilityResolver);

        /// <summary>
        /// Invokes a method of a class held in the given library, matching the given argument types.
        /// </summary>
        /// <param name="library">library from where the method can be obtained</param>
        /// <param name="fullClassName">full class name</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="argTypes">array containing the types of the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        protected abstract object DoInvokeMethod(string library, string fullClassName, string method, object[] args, string[] argTypes, bool usePortabilityResolver);

        /// <summary>
        /// Invokes a method of the given type, matching the given argument types.
        /// </summary>
        /// <param name="type">of a class</param>
        /// <param name="method">method name</param>
        /// <param name="args">array containing the arguments to be passed to the method.</param>
        /// <param name="argTypes">array containing the types of the arguments to be passed to the method.</param>
        /// <param name="usePortabilityResolver">portability resolver flag.</param>
        /// <returns>Invoke result.</returns>
        protected abstract object DoInvokeMethod(Type type, string method, object[] args, Type[] argTypes, bool usePortabilityResolver);

        /// <summary>
        /// Creates a new instance of the encapsulated class.
        /// </summary>
        /// <param name="args">The parameters for the constructor.</param>
        /// <param name="paramTypes">The parameters types for the constructor.</param>
        /// <returns>The instance.</returns>
        public abstract object CreateInstanceOfEncapsulatedClass(object[] args, Type[] paramTypes);

        /// <summary>
        /// Creates a new instance of the given type.
        /// </summary>
        /// <param name="type">The type of the class.</param>
        /// <returns>The instance.</returns>
        protected abstract object DoCreateInstanceFromType(Type type);

        /// <summary>
        /// Creates a new instance of the given type.
        /// </summary>
        /// <param name="type">The type of the class.</param>
        /// <param name="args">The parameters for the constructor.</param>
        /// <param name="paramTypes">The parameters types for the constructor.</param>
        /// <returns>The instance.</returns>
        protected abstract object DoCreateInstanceFromType(Type type, object[] args, Type[] paramTypes);

        /// <summary>
        /// Indicates if one type is a descendant of another.
        /// </summary>
        /// <param name="c1">c1</param>
        /// <param name="c2">c2</param>
        /// <returns>true if it is, false otherwise.</returns>
        protected abstract bool DoAreAssignable(Type c1, Type c2);

        /// <summary>
        /// Indicates whether two objects are equal.
        /// </summary>
        /// <param name="o1">o1</param>
        /// <param name="o2">o2</param>
        /// <returns>true if they are, false otherwise.</returns>
        protected abstract bool DoAreEqual(object o1, object o2);

        /// <summary>
        /// This method overrides the base object method.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>true if equal, false otherwise.</returns>
        public abstract override bool Equals(object obj);

        /// <summary>
        /// Creates the fully-qualified name of an assembly.
        /// </summary>
        /// <param name="assemblyName">The assembly name.</param>
        /// <param name="typeToUse">type to use</param>
        /// <returns>The created assembly name.</returns>
        protected abstract string DoCreateAssemblyFullName(string assemblyName, Type typeToUse);

        /// <summary>
        /// Returns the assembly qualified name of the given type.
        /// </summary>
        /// <param name="t">A type.</param>
        /// <returns>The assembly qualified name.</returns>
        protected abstract string DoGetTypeAssemblyQualifiedName(Type t);

        /// <summary>
        /// Gets the declared constructor that matches the given parameter types.
        /// </summary>
        /// <param name="parameterTypes">array containing the types of the constructor's parameters</param>
        /// <returns>The constructor.</returns>
        public abstract SpcfConstructor GetDeclaredConstructor(Type[] parameterTypes);

        /// <summary>
        /// Gets the public constructor that matches the given parameter types.
        /// </summary>
        /// <param name="parameterTypes">array containing the types of the constructor's parameters</param>
        /// <returns>The constructor.</returns>
        public abstract SpcfConstructor GetConstructor(Type[] parameterTypes);

        /// <summary>
        /// Gets the fields of this type.
        /// </summary>
        /// <param name="includeNonPublic">flag to indicate if non public fields should be included.</param>
        /// <returns>An array of SpcfField objects.</returns>
        public abstract SpcfField[] GetFields(bool includeNonPublic);

        /// <summary>
        /// Gets the properties of this type.
        /// </summary>
        /// <param name="includeNonPublic">flag to indicate if non public properties should be included.</param>
        /// <returns>An array of SpcfProperty objects.</returns>
        public abstract SpcfProperty[] GetProperties(bool includeNonPublic);

        /// <summary>
        /// This method indicates if this type is a generic type.
        /// </summary>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsGenericType();

        /// <summary>
        /// Gets the indicator that precedes the full class name ("FullClassName=").
        /// </summary>
        protected static string FullClassNameIndicator
        {
            get
            {
                return sFullClassNameIndicator;
            }
        }

        /// <summary>
        /// Gets the indicator that precedes the assembly simple name ("AssemblySimpleName=").
        /// </summary>
        protected static string AssemblySimpleNameIndicator
        {
            get
            {
                return sAssemblySimpleNameIndicator;
            }
        }

        /// <summary>
        /// Gets character string that separates strings (", ")
        /// </summary>
        protected static string SeparatorIndicator
        {
            get
            {
                return sSeparatorIndicator;
            }
        }

        /// <summary>
        /// Gets a generic type indicator (usually "`")
        /// </summary>
        protected static string GenericTypeIndicator
        {
            get
            {
                return sGenericTypeIndicator;
            }
        }

        /// <summary>
        /// Gets an array type indicator ("[]")
        /// </summary>
        protected static string ArrayTypeIndicator
        {
            get
            {
                return sArrayTypeIndicator;
            }
        }

        /// <summary>
        /// Gets the type parameter separator indicator (",")
        /// </summary>
        protected static string TypeParameterSeparatorIndicator
        {
            get
            {
                return sTypeParameterSeparatorIndicator;
            }
        }

        /// <summary>
        /// Gets a generic type start indicator (usually "[")
        /// </summary>
        protected static string GenericTypeStartIndicator
        {
            get
            {
                return sGenericTypeStartIndicator;
            }
        }

        /// <summary>
        /// Gets a generic type end indicator ("]")
        /// </summary>
        protected static string GenericTypeEndIndicator
        {
            get
            {
                return sGenericTypeEndIndicator;
            }
        }

        /// <summary>
        /// Gets a generic type parameter start indicator ("[")
        /// </summary>
        protected static string GenericTypeParamStartIndicator
        {
            get
            {
                return sGenericTypeParamStartIndicator;
            }
        }

        /// <summary>
        /// Gets a generic type parameter end indicator ("]")
        /// </summary>
        protected static string GenericTypeParamEndIndicator
        {
            get
            {
                return sGenericTypeParamEndIndicator;
            }
        }

        /// <summary>
        /// Gets a generic type dimension indicator length (should be 1)
        /// </summary>
        protected static int GenericTypeDimIndicatorLength
        {
            get
            {
                // The dimension pattern allows only one digit, so the count after the backtick is
                // always one character long.
                return 1;
            }
        }

        /// <summary>
        /// Gets optional value containing the platform-specific class
        /// </summary>
        public abstract object EncapsulatedClassType { get; set; }

        /// <summary>
        /// Gets optional value containing the platform-specific class type
        /// </summary>
        public abstract Type EncapsulatedType { get; set; }

        /// <summary>
        /// Gets the full string version of a class name
        /// </summary>
        public abstract string FullName
        {
            get;
        }

        /// <summary>
        /// Returns an array of SpcfConstructor objects reflecting all the constructors declared by the
        /// 	class represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of Constructor objects reflecting all the constructors declared by the
        /// 	class represented by this Class object. These are public, protected, 
        /// 	default (package) access, and private constructors. The elements in the
        /// array returned are not sorted and are not in any particular order. 
        /// If the class has a default constructor, it is included in the returned
        /// array. This method returns an array of length 0 if this Class object
        /// represents the null type.
        /// </remarks>
        /// <example>
        /// <code language="cs">
        /// SpcfConstructor[] fpic = new SpcfClass(new SpcfPortableInt(64)).Constructors; // returns a 4 length array.
        /// </code>
        /// </example>
        /// <value>
        /// An array of SpcfConstructor objects
        /// </value>
        public abstract SpcfConstructor[] Constructors
        {
            get;
        }

        /// <summary>
        /// Returns an array of SpcfConstructor objects that are defined in the given class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of Constructor objects for the class represented by the given Class object.
        /// </remarks>
        /// <value>
        /// An array of SpcfConstructor objects
        /// </value>
        public abstract SpcfConstructor[] DeclaredConstructors
        {
            get;
        }

        /// <summary>
        /// Returns the SpcfClass object associated with the class or interface that is immediately
        /// 	inside of the class represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns the Class object associated with the class or interface that is
        /// 	immediately inside of the class represented by this Class object. If this
        /// 	Class object represents a top-level class, this method returns null.
        /// </remarks>
        /// <value>
        /// The SpcfClass object (or null if top-level).
        /// </value>
        public abstract SpcfClass DeclaringClass
        {
            get;
        }

        /// <summary>
        /// Returns an array of SpcfField objects reflecting all the fields declared by the class or
        /// interface represented by this SpcfClass object. This includes public, protected, default
        /// (package) access, and private fields, but excludes inherited fields.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of Field objects reflecting all the fields declared by
        /// 	the class or interface represented by this Class object. This includes
        /// 	public, protected, default (package) access, and private fields, but
        /// 	excludes inherited fields. The elements in the array returned are not
        /// 	sorted and are not in any particular order. This method returns an array
        /// 	of length 0 if the class or interface declares no fields, or if this
        /// 	Class object represents a primitive type or void.
        /// </remarks>
        /// <value>
        /// An array of SpcfField objects
        /// </value>
        public abstract SpcfField[] Fields
        {
            get;
        }

        /// <summary>
        /// Returns an array of fields defined in the given class, and does not return inherited fields
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of fields defined in the given class, and does not return inherited fields
        /// </remarks>
        /// <value>
        /// An array of SpcfField objects
        /// </value>
        public abstract SpcfField[] DeclaredFields
        {
            get;
        }

        /// <summary>
        /// Gets an array of properties defined in the given class, and does not return inherited properties
        /// </summary>
        public abstract SpcfProperty[] Properties
        {
            get;
        }

        /// <summary>
        /// Gets an array of ancestor properties with private accessors
        /// </summary>
        public abstract SpcfProperty[] AncestorPropertiesWithPrivateAccessor
        {
            get;
        }

        /// <summary>
        /// Gets an array of properties defined in the given class, and does not return inherited properties
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of properties defined in the given class, and does not return inherited properties
        /// </remarks>
        public abstract SpcfProperty[] DeclaredProperties
        {
            get;
        }

        /// <summary>
        /// Gets the interfaces that are supported by the object represented by this SpcfClass instance.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Determines the interfaces implemented by the class or interface represented by this
        /// 	object.
        /// 	<p>
        /// If this object represents a class, the return value is an array containing
        /// 	objects representing all interfaces implemented by the class. The order of
        /// 	the interface objects in the array corresponds to the order of the
        /// 	interface names in the implements clause of the declaration of the class
        /// 	represented by this object. 
        /// 	<p>
        /// If this object represents an interface, the array contains objects
        /// 	representing all interfaces extended by the interface. The order of the
        /// 	interface objects in the array corresponds to the order of the interface
        /// 	names in the extends clause of the declaration of the interface
        /// 	represented by this object.
        /// 	<p>
        /// If this object represents a class or interface that implements no
        /// 	interfaces, the method returns an array of length 0.
        /// 	<p>
        /// If this object represents a primitive type or void, the method returns an
        /// 	array of length 0.
        /// 	</remarks>
        public abstract SpcfClass[] Interfaces
        {
            get;
        }

        /// <summary>
        /// Returns an array of SpcfMethod objects.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of Methods that represent the public member methods of the class, and inherited methods
        /// </remarks>
        /// <value>
        /// An array of SpcfMethod objects.
        /// </value>
        public abstract SpcfMethod[] Methods
        {
            get;
        }

        /// <summary>
        /// Returns an array of SpcfMethod objects defined in the given class, and does not return inherited methods
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array of methods (as SpcfMethod objects) defined in the given class, and does not return inherited methods
        /// </remarks>
        /// <value>
        /// An array of SpcfMethod objects.
        /// </value>
        public abstract SpcfMethod[] DeclaredMethods
        {
            get;
        }

        /// <summary>
        /// Returns the SpcfClass object representing the superclass of the entity (class, interface, primitive
        /// 	type or void) represented by this SpcfClass.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Determines the direct superclass of the entity (class, interface, primitive type or void) represented by this object. 
        /// Returns null if this Class represents either the Object class, an interface, a primitive type, or void. 
        /// </remarks>
        /// <value>
        /// A SpcfClass object describing the superclass
        /// </value>
        public abstract SpcfClass SuperClass
        {
            get;
        }
        /// <summary>
        /// Returns the simple name of the underlying class as given in the source code.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns the simple name of the underlying class as given in the source code. Returns an empty string if the underlying
        /// 	class is anonymous, singularintg Empty otherwise.
        /// 	<p>
        /// 	The simple name of an array is the simple name of the component type with "[]" appended. In particular the simple name of an array
        /// 	whose component type is anonymous is "[]." 
        /// </remarks>
        /// <value>
        /// The simple name of the class
        /// </value>
        public abstract string SimpleName
        {
            get;
        }

        /// <summary>
        /// Returns the canonical name of the underlying class as specified in Java Language Specification 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns the canonical name of the underlying class as defined by the Java Language Specification 
        /// </remarks>
        /// <value>
        /// The canonical name of the class.
        /// </value>
        public abstract string PackageName
        {
            get;
        }

        /// <summary>
        /// Gets the full portable type representation
        /// </summary>
        /// <value>
        /// The full portable type representaion
        /// </value>
        public abstract string PortableRepresentation();

        /// <summary>
        /// Returns an array of SpcfType objects which represents the formal type parameters of the declaration
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Characterizes the type variables declared by this reflection object;
        /// </remarks>
        public abstract string[] TypeParameters { get; }

        /// <summary>
        /// Gets the types that are the parameters to the generic SpcfType. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Characterizes the type variables declared by this reflection object;
        /// </remarks>
        public abstract SpcfClass[] SpcfTypeParameters { get; set; }

        /// <summary>
        /// Gets the annotations present on this type.
        /// </summary>
        public abstract SpcfAnnotation[] Annotations
        {
            get;
        }

        /// <summary>
        /// Gets the type for the array elements. 
        /// </summary>
        public abstract SpcfClass ElementType { get; set; }

        /// <summary>
        /// Gets the array rank (one dimension s.t. "int[]", two dimension, s.t. "int[][]", etc.)
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Gets the array rank (one dimension s.t. "int[]", two dimension, s.t. "int[][]", etc.)
        /// </remarks> 
        public abstract int ArrayRank { get; }

        /// <summary>
        /// Gets the interface with the given name that is implemented or extended by this type.
        /// </summary>
        /// <param name="name">The name of the interface</param>
        /// <returns>A SpcfClass corresponding to the interface requested</returns>
        public abstract SpcfClass GetInterface(string name);

        /// <summary>
        /// Gets a SpcfMethod object that reflects the specified public member method of the class or interface represented 
        /// by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Method object that reflects the specified public member
        /// 	method of the class or interface represented by this Class object. 
        /// 	<p>
        /// If the method has varargs, this method will not find it. It is your
        /// 	responsibility to wrap the last several parameters into an array whose
        /// 	component type is the declared component type of the varargs.
        /// </remarks>
        /// <param name="name">the name of the method (interpretted as case insensitive)</param>
        /// <param name="parameterTypes">the parameter array</param>
        /// <returns>the method of the clas</returns>
        public abstract SpcfMethod GetMethod(string name, Type[] parameterTypes);

        /// <summary>
        /// Gets a SpcfMethod object that reflects the specified public or non-public member 
        /// method of the class or interface represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Method object that reflects the specified public member
        /// 	method of the class or interface represented by this Class object. 
        /// 	<p>
        /// If the method has varargs, this method will not find it. It is your
        /// 	responsibility to wrap the last several parameters into an array whose
        /// 	component type is the declared component type of the varargs.
        /// </remarks>
        /// <param name="name">the name of the method (interpretted as case insensitive)</param>
        /// <param name="includeNonPublic">flag to indicate if this classses non public fields should be included.</param>
        /// <param name="parameterTypes">the parameter array</param>
        /// <returns>the method of the class</returns>
        public abstract SpcfMethod GetMethod(string name, bool includeNonPublic, Type[] parameterTypes);

        /// <summary>
        /// Gets a SpcfMethod object that reflects the specified public or non-public member 
        /// method of the class or interface represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Method object that reflects the specified public member
        /// 	method of the class or interface represented by this Class object. 
        /// 	<p>
        /// If the method has varargs, this method will not find it. It is your
        /// 	responsibility to wrap the last several parameters into an array whose
        /// 	component type is the declared component type of the varargs.
        /// </remarks>
        /// <param name="name">the name of the method (interpretted as case insensitive)</param>
        /// <param name="includeNonPublic">flag to indicate if this classses non public fields should be included.</param>
        /// <param name="parameterTypes">the parameter array</param>
        /// <param name="usePortabilityResolver">flag to indicate if the portability resolver should be used.</param>
        /// <returns>the method of the class</returns>
        public abstract SpcfMethod GetMethod(string name, bool includeNonPublic, Type[] parameterTypes, bool usePortabilityResolver);

        /// <summary>
        /// Gets a SpcfMethod object that reflects the specified declared method of the class or interface 
        /// represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Method object that reflects the specified declared method
        /// 	of the class or interface represented by this Class object. The name
        /// 	parameter is a String that specifies the simple name of the desired
        /// 	method, and the parameterTypes parameter is an array of Class objects
        /// 	that identify the method's formal parameter types, in declared order. If
        /// 	more than one method with the same parameter types is declared in a
        /// 	class, and one of these methods has a return type that is more specific
        /// 	than any of the others, that method is returned; otherwise one of the
        /// 	methods is chosen arbitrarily.
        /// 	<p>
        /// If the name is "&lt;init&gt;"or "&lt;clinit&gt;" a NoSuchMethodException is raised. 
        /// If the number of formal parameters required by the underlying method is 0, the supplied parameterTypes array may
        /// be of length 0 or null.
        /// </remarks>
        /// <param name="name">The method's name (interpretted as case insensitive)</param>
        /// <param name="parameterTypes">array containing types of the method's parameters</param>
        /// <returns>a SpcfMethod object that matches the specified name and parameterTypes</returns>
        public abstract SpcfMethod GetDeclaredMethod(string name, Type[] parameterTypes);

        /// <summary>
        /// Gets a SpcfMethod object that reflects the specified public member method of the class or interface represented
        /// by this SpcfClass object.  Handles versioning issues internally
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Method object that reflects the specified public member
        /// 	method of the class or interface represented by this Class object. 
        /// 	<p>
        /// If the method has varargs, this method will not find it. It is your
        /// 	responsibility to wrap the last several parameters into an array whose
        /// 	component type is the declared component type of the varargs.
        /// </remarks>
        /// <param name="name">The name of the method (interpretted as case insensitive)</param>
        /// <param name="parameterTypes">array containing the types of the method's parameters</param>
        /// <param name="usePortabilityResolver">a flag indicating whether or not to use the portability resolver.</param>
        /// <returns>SpcfMethod object that matches specified name and parameterTypes</returns>
        public abstract SpcfMethod GetMethod(string name, Type[] parameterTypes, bool usePortabilityResolver);

        /// <summary>
        /// Gets a SpcfMethod object that reflects the specified declared method of the class or interface 
        /// represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Method object that reflects the specified declared method
        /// 	of the class or interface represented by this Class object. The name
        /// 	parameter is a String that specifies the simple name of the desired
        /// 	method, and the parameterTypes parameter is an array of Class objects
        /// 	that identify the method's formal parameter types, in declared order. If
        /// 	more than one method with the same parameter types is declared in a
        /// 	class, and one of these methods has a return type that is more specific
        /// 	than any of the others, that method is returned; otherwise one of the
        /// 	methods is chosen arbitrarily.
        /// 	<p>
        /// If the name is "&lt;init&gt;"or "&lt;clinit&gt;" a NoSuchMethodException is raised. 
        /// If the number of formal parameters required by the underlying method is 0, the supplied parameterTypes array may
        /// be of length 0 or null.
        /// </remarks>
        /// <param name="name">The method's name (interpretted as case insensitive)</param>
        /// <param name="parameterTypes">array containing types of the method's parameters</param>
        /// <param name="usePortabilityResolver">a flag indicating whether or not to use the portability resolver.</param>
        /// <returns>a SpcfMethod object that matches the specified name and parameterTypes</returns>
        public abstract SpcfMethod GetDeclaredMethod(string name, Type[] parameterTypes, bool usePortabilityResolver);

        /// <summary>
        /// Returns an array containing SpcfMethod objects reflecting all the public member methods of the class or interface
        /// represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns an array containing Method objects reflecting all the
        /// 	public member methods of the class or interface represented by this
        /// 	Class object, including those declared by the class or interface and
        /// 	those inherited from superclasses and superinterfaces. 
        /// 	<p>
        /// See Java Language Spec for details.
        /// </remarks>
        /// <param name="includeNonPublic">a flag to indicate whether nonpublic methods should be included in the array.</param>
        /// <returns>an array containing SpcfMethod objects.</returns>
        public abstract SpcfMethod[] GetMethods(bool includeNonPublic);

        /// <summary>
        /// This method indicates if this type represents an abstract type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns true if the modifiers for the java class indicate the class is abstract.
        /// </remarks>
        /// <returns>true if abstract, false otherwise.</returns>
        public abstract bool IsAbstract();

        /// <summary>
        /// This method indicates if this type represents an array type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Determines if the specified Class object represents an array class.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsArray();

        /// <summary>
        /// This method determines if objects can be assigned to objects of the specified class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method determines if objects of the specified Class object can be assigned to objects
        /// of the class which this class object represents.
        /// </remarks>
        /// <param name="c">The class to check.</param>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsAssignableFrom(SpcfClass c);

        /// <summary>
        /// Determines if this class represents an enumerated type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Determines if this class represents an enumerated type.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsEnum();

        /// <summary>
        /// This method determines if the object is an instance of the given type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Determines if the class or interface represented by this class object is either the same as, or is a 
        /// superinterface of, the class or interface represented by the specified Class parameter.
        /// It returns true if so; otherwise it returns false. 
        /// This is where the type comparison is done.
        /// If this class object represents a primitive type, this method returns true if the specified Class parameter
        /// is exactly this Class object; otherwise it returns false.
        /// Specifically, this method tests whether the type represented by the specified Class parameter can be 
        /// converted to the type represented by this Class object via an identity conversion or via a widening reference conversion.
        /// See The Java Language Specification (2.2.6.4 and 3.4?) for details. 
        /// </remarks>
        /// <param name="obj">The object to check.</param>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsInstance(object obj);

        /// <summary>
        /// This method identifies if the type is an interface.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns true if the type is an interface.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsInterface();

        /// <summary>
        /// This method indicates if the class is declared as final.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method determines if the modifier for this java said that the clas is declared as final.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsFinal();

        /// <summary>
        /// This method indicates if this type represents a primitive type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Determines if the specified Class object represents a primitive type.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsPrimitive();

        /// <summary>
        /// This method indicates if a mehtod is public.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns true of the method is Public.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsPublic();

        /// <summary>
        /// This method indicates if a mehtod is serializable.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method returns true of the method is Serializable.
        /// </remarks>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsSerializable();

        /// <summary>
        /// This method overrides the base object method.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method overrides the base object method.
        /// </remarks>
        /// <returns>A hash code representation of this object.</returns>
        public abstract override int GetHashCode();

        /// <summary>
        /// This method overrides the base object method.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method overrides the base object method.
        /// </remarks>
        /// <returns>The string representing this object.</returns>
        public abstract override string ToString();

        /// <summary>
        /// Returns true if this type is a subtype of the type passed in, or false if it isn't.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns true if this type is a subtype of the type passed in, or false
        /// 	if it isn't.  Analogous to several of the C# IsInstanceOfType() or IsAssignableFrom()
        /// 	operations...
        /// </remarks>
        /// <param name="c">c</param>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsSubclassOf(Type c);

        /// <summary>
        /// Determines whether an instance of this type can be assigned to a
        /// specified instance.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method determines whether an instance of this type can be assigned to a
        /// specified instance.
        /// </remarks>        
        /// <param name="c">c</param>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsSameOrSubclassOf(Type c);

        /// <summary>
        /// Returns true if this type is a subtype of the type passed in, or false if it isn't.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns true if this type is a subtype of the type passed in, or false
        /// 	if it isn't.  Analogous to several of the C# IsInstanceOfType() or IsAssignableFrom()
        /// 	operations...
        /// </remarks>
        /// <param name="c">c</param>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsSubclassOf(SpcfClass c);

        /// <summary>
        /// Determines whether an instance of this type can be assigned to a
        /// specified instance.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method determines whether an instance of this type can be assigned to a
        /// specified instance.
        /// </remarks>        
        /// <param name="c">c</param>
        /// <returns>true if it is, false otherwise.</returns>
        public abstract bool IsSameOrSubclassOf(SpcfClass c);

        /// <summary>
        /// This method checks if the type is has the default java
        /// component named after the method.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method checks if the type is has the default java
        /// component named after the method.
        /// </remarks>
        /// <param name="type">type</param>
        /// <returns>The component or null if it does not exist.</returns>
        public abstract SpcfAnnotation GetAnnotation(Type type);

        /// <summary>
        /// This method check if this type is annotated with the known type.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// This method check if this type is annotated with the known type.
        /// </remarks>
        /// <param name="type">type</param>
        /// <returns>true if it does, false otherwise.</returns>
        public abstract bool IsAnnotationPresent(Type type);
        /// <summary>
        /// Get MethodInfo of an Object even though it has access modifier public, protected, internal, protected internal, and private 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Get MethodInfo of an Object even though it has access modifier 
        /// public, protected, internal, protected internal, and private 
        /// </remarks>
        /// <param name="name">the name of the method</param>
        /// <param name="parameterTypes">array containing types of the method's parameters</param>
        /// <param name="usePortabilityResolver">a flag indicating whether or not to use the portability resolver.</param>
        /// <returns>the method found in the type hierarchy</returns>
        public abstract SpcfMethod GetMethodInHierarchy(string name, Type[] parameterTypes, bool usePortabilityResolver);

        /// <summary>
        /// Returns a SpcfField object that reflects the specified declared field of the class or interface 
        /// represented by this SpcfClass object. The name parameter is a String that specifies the simple name of the desired field.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Field object that reflects the specified declared field of the class or interface represented by this Class object. 
        /// The name parameter is a String that specifies the simple name of the desired field.
        /// </remarks>
        /// <param name="name">the name of the field (case insensitive)</param>
        /// <returns>the field object.</returns>
        public abstract SpcfField GetDeclaredField(string name);

        /// <summary>
        /// Returns a SpcfField object that reflects the specified declared field of the class or interface represented 
        /// by this SpcfClass object. The name parameter is a String that specifies the simple name of the desired field. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Field object that reflects the specified declared field of the class or interface represented by this Class object. 
        /// The name parameter is a String that specifies the simple name of the desired field. 
        /// </remarks>
        /// <param name="name">the name of the field (case insensitive)</param>
        /// <returns>the field object.</returns>
        public abstract SpcfField GetField(string name);

        /// <summary>
        /// Gets a SpcfField object that reflects the specified public or private member field of the class or 
        /// interface represented by this SpcfClass object.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Field object that reflects the specified public member field of the class or interface represented 
        /// by this Class object. The name parameter is a String specifying the simple name of the desired Field.
        /// </remarks>
        /// <param name="name">the name of the field (case insensitive)</param>
        /// <param name="includeNonPublic">flag to indicate if this classses non public fields should be included.</param>
        /// <returns>the field object.</returns>
        public abstract SpcfField GetField(string name, bool includeNonPublic);

        /// <summary>
        /// Returns a SpcfProperty object that reflects the specified public or private member property of the class or interface 
        /// represented by this SpcfClass object. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Field object that reflects the specified public member field of the class or interface represented 
        /// by this Class object. The name parameter is a String specifying the simple name of the desired Field.
        /// </remarks>
        /// <param name="name">the name of the field (case insensitive)</param>
        /// <param name="includeNonPublic">flag to indicate if this classses non public fields should be included.</param>
        /// <returns>the field object.</returns>
        public abstract SpcfProperty GetProperty(string name, bool includeNonPublic);

        /// <summary>
        /// Returns a SpcfProperty object that reflects the specified declared property of the class or interface represented 
        /// by this SpcfClass object. The name parameter is a String that specifies the simple name of the desired property. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a Property object that reflects the specified declared property of the class or interface represented by this Class object. 
        /// The name parameter is a String that specifies the simple name of the desired property. 
        /// </remarks>
        /// <param name="name">the name of the property (case insensitive)</param>
        /// <returns>the property object.</returns>
        public abstract SpcfProperty GetDeclaredProperty(string name);

        /// <summary>
        /// Returns a SpcfProperty object that reflects the specified public member property of the class 
        /// represented by this SpcfClass object. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns a SpcfProperty object that reflects the specified public member property of the class represented 
        /// by this SpcfClass object. The name parameter is a String specifying the simple name of the desired Property.
        /// </remarks>
        /// <param name="name">the name of the property (case insensitive)</param>
        /// <returns>the property object.</returns>
        public abstract SpcfProperty GetProperty(string name);

        /// <summary>
        /// Returns true if the given class has a given property.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns true if the given class has a given property.
        /// </remarks>
        /// <param name="name">The name of the property in question</param>
        /// <param name="includeNonPublic">flag to indicate if this classses non public fields should be included.</param>
        /// <returns>true if it does, false otherwise.</returns>
        public abstract bool HasProperty(string name, bool includeNonPublic);

        /// <summary>
        /// Returns true if class has property defined on parent
        /// with implementation of "get"/"set" in current class
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns true if class has property defined on parent
        /// with implementation of "get"/"set" in current class
        /// </remarks>
        public abstract bool HasAncestorPropertyWithPrivateAccessor(string name);

        /// <summary>
        /// Returns property defined on parent
        /// with implementation of "get"/"set" in current class
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns property defined on parent
        /// with implementation of "get"/"set" in current class
        /// </remarks>
        public abstract SpcfProperty GetAncestorPropertyWithPrivateAccessor(string name);
    }
}

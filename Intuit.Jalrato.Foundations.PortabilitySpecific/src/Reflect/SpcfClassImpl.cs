/*
 * Implements the portable class abstraction over System.Type in two roles. An instance without a
 * type serves the static helper overrides, which find types and assemblies by name, create
 * instances through public constructors and call public static methods, turning reflection
 * exceptions into the portable exception types. An instance with a type answers the property,
 * method, annotation and type-test members, which read the type through the Encapsulated property
 * that rejects a missing one. Types found are returned through SpcfClass.CreateInstance, methods
 * as SpcfMethodImpl and attributes as SpcfAnnotationImpl. Constructor, field and property wrappers
 * are not produced; those members throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    /// <summary>
    /// Represents a class over System.Type. Type lookup, instance creation, static method calls,
    /// methods, annotations and the type tests are implemented; the members that return
    /// constructors, fields or properties as portable objects throw SpcfNotImplementedException,
    /// since this platform has no implementation of those wrappers.
    /// </summary>
    public class SpcfClassImpl : SpcfClass
    {
        #region member variables.

        /// <summary>
        /// The type represented; null for the shared instance that only serves the static helpers.
        /// </summary>
        private Type mEncapsulatedType;

        /// <summary>
        /// Only the ElementType setter assigns this. It is not taken from the type's own element
        /// type, so it stays null until a caller sets it.
        /// </summary>
        private SpcfClass mElementType;

        /// <summary>
        /// While null, SpcfTypeParameters falls back to the type's generic arguments.
        /// </summary>
        private SpcfClass[] mTypeParameters;

        /// <summary>
        /// Public and non-public, instance and static members. Combined with DeclaredOnly, it reads
        /// one level of a hierarchy at a time.
        /// </summary>
        private const BindingFlags AllMembers = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        #endregion member variables

        //################################################################
        #region constructor

        public SpcfClassImpl()
        {
        }

        /// <summary>
        /// A null type is accepted; members that read it through Encapsulated then throw.
        /// </summary>
        public SpcfClassImpl(Type c)
        {
            mEncapsulatedType = c;
        }

        #endregion constructor

        #region assembly lookup

        /// <summary>
        /// Loads an assembly by its full or simple name. When the loader cannot find it, an
        /// assembly of the same simple name that is already loaded, or a DLL of that name beside
        /// this library, is used; otherwise the loader's FileNotFoundException is thrown.
        /// </summary>
        public static Assembly GetAssembly(string assemblyFullName)
        {
            // This check sits outside the try, so a null or empty name fails with the validator's
            // exception, not a loader exception.
            SpcfParamValidator.CheckIsNotNullOrEmptyString(assemblyFullName, "assemblyFullName");
            try
            {
                return Assembly.Load(assemblyFullName);
            }
            catch (FileNotFoundException)
            {
                // Only the simple name is compared below, so a loaded assembly with another
                // version or key can stand in for the requested one.
                string simpleName = new AssemblyName(assemblyFullName).Name;
                foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (loaded.GetName().Name == simpleName)
                    {
                        return loaded;
                    }
                }
                // Searches the directory of the assembly that holds this class, not the
                // application base, and loads a DLL found there by path.
                string path = Path.Combine(Path.GetDirectoryName(typeof(SpcfClassImpl).Assembly.Location), simpleName + ".dll");
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
                // Rethrows the loader's original FileNotFoundException with its stack trace. Other
                // loader exceptions never reach this fallback.
                throw;
            }
        }

        #endregion assembly lookup

        //################################################################
        #region static helper implementations

        protected override string DoGetFullName(Type c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "type");
            return c.FullName;
        }

        protected override SpcfClass DoGetSpcfType(string portableTypeStr)
        {
            // The portable type string is resolved by SpcfClass.GetType, and the Type is then
            // wrapped.
            return SpcfClass.CreateInstance(SpcfClass.GetType(portableTypeStr));
        }

        /// <summary>
        /// With an empty library the type is searched in the loaded assemblies. With the resolver
        /// the Java form of the name is translated first.
        /// </summary>
        protected override Type DoGetType(string library, string fullClassName, bool usePortabilityResolver)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(fullClassName, "fullClassName");
            // Translation happens before the search, so both branches and the exceptions use the
            // translated name.
            string typeName = usePortabilityResolver ? SpcfPortabilityResolver.TranslateTypeFullName(fullClassName) : fullClassName;
            Type type = null;
            try
            {
                if (String.IsNullOrEmpty(library))
                {
                    // For a name that is not assembly-qualified, Type.GetType searches only this
                    // library and mscorlib. Passing false makes a miss return null, so the loop
                    // can go on.
                    type = Type.GetType(typeName, false);
                    // The check at the top stops at the first assembly that has the type, in the
                    // order the domain lists them. If Type.GetType already found it, no assembly
                    // is searched.
                    foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (type != null)
                            break;
                        type = loaded.GetType(typeName, false);
                    }
                }
                else
                {
                    type = GetAssembly(library).GetType(typeName, false);
                }
            }
            catch (Exception e)
            {
                // Any failure inside the try, including an assembly that cannot be loaded, becomes
                // SpcfClassNotFoundException with that cause. A plain miss below carries no cause.
                throw new SpcfClassNotFoundException(library, typeName, e);
            }
            if (type == null)
            {
                throw new SpcfClassNotFoundException(library, typeName, null);
            }
            return type;
        }

        protected override object DoCreateInstanceFromName(string portableTypeStr)
        {
            // Resolves the portable string, then uses the public parameterless constructor.
            return DoCreateInstanceFromType(SpcfClass.GetType(portableTypeStr));
        }

        protected override object DoCreateInstanceFromName(string library, string fullClassName, bool usePortabilityResolver)
        {
            // DoGetType throws for an unknown name, so the creation step always receives a type.
            return DoCreateInstanceFromType(DoGetType(library, fullClassName, usePortabilityResolver));
        }

        protected override string GetClassNameForObject(object o)
        {
            SpcfParamValidator.CheckIsNotNull(o, "object");
            // Gives the runtime type, so a subclass instance reports the subclass name.
            return o.GetType().FullName;
        }

        protected override object DoInvokeMethod(string library, string fullClassName, string method, object[] args, bool usePortabilityResolver)
        {
            // The class is resolved first; the overload is then chosen by the runtime types of
            // args.
            return DoInvokeMethod(DoGetType(library, fullClassName, usePortabilityResolver), method, args, usePortabilityResolver);
        }

        /// <summary>
        /// Calls a public static method chosen by name and by the runtime types of args.
        /// </summary>
        protected override object DoInvokeMethod(Type type, string method, object[] args, bool usePortabilityResolver)
        {
            SpcfParamValidator.CheckIsNotNull(type, "type");
            SpcfParamValidator.CheckIsNotNullOrEmptyString(method, "method");
            string methodName = usePortabilityResolver ? SpcfPortabilityResolver.TranslateMethodName(method) : method;
            try
            {
                // A null target with Static binds only to static methods. The default binder picks
                // the overload whose parameters fit the runtime argument types, converting where
                // it can.
                return type.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
            }
            catch (MissingMethodException e)
            {
                // A missing method and several equally fitting overloads are both reported as no
                // such method, with the reflection exception as the cause.
                throw new SpcfClassNoSuchMethodException(type.FullName + "." + methodName, e);
            }
            catch (AmbiguousMatchException e)
            {
                throw new SpcfClassNoSuchMethodException(type.FullName + "." + methodName, e);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by the called method arrives wrapped in
                // TargetInvocationException; its inner exception is passed on.
                throw new SpcfClassMethodInvokeException(type.FullName + "." + methodName, e.InnerException);
            }
        }

        protected override object DoInvokeMethod(string library, string fullClassName, string method, object[] args, string[] argTypes, bool usePortabilityResolver)
        {
            Type[] types = null;
            if (argTypes != null)
            {
                // Each argument type name is resolved over the loaded assemblies (empty library),
                // with the same resolver setting as the class. A bad name throws
                // SpcfClassNotFoundException before the class is looked up.
                types = new Type[argTypes.Length];
                for (int i = 0; i < argTypes.Length; i++)
                {
                    types[i] = DoGetType("", argTypes[i], usePortabilityResolver);
                }
            }
            // A null argTypes stays null, which sends the next overload back to runtime-type
            // overload selection.
            return DoInvokeMethod(DoGetType(library, fullClassName, usePortabilityResolver), method, args, types, usePortabilityResolver);
        }

        /// <summary>
        /// Calls the public static method with exactly the given parameter types.
        /// </summary>
        protected override object DoInvokeMethod(Type type, string method, object[] args, Type[] argTypes, bool usePortabilityResolver)
        {
            if (argTypes == null)
            {
                return DoInvokeMethod(type, method, args, usePortabilityResolver);
            }
            SpcfParamValidator.CheckIsNotNull(type, "type");
            SpcfParamValidator.CheckIsNotNullOrEmptyString(method, "method");
            string methodName = usePortabilityResolver ? SpcfPortabilityResolver.TranslateMethodName(method) : method;
            // Unlike InvokeMember, a miss here returns null instead of throwing, so the check
            // below is needed.
            MethodInfo info = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, argTypes, null);
            if (info == null)
            {
                throw new SpcfClassNoSuchMethodException(type.FullName + "." + methodName);
            }
            try
            {
                return info.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw new SpcfClassMethodInvokeException(type.FullName + "." + methodName, e.InnerException);
            }
            catch (ArgumentException e)
            {
                // Arguments that cannot convert to the parameter types raise ArgumentException,
                // and a wrong count raises TargetParameterCountException. Both become
                // SpcfIllegalArgumentException.
                throw new SpcfIllegalArgumentException(e);
            }
            catch (TargetParameterCountException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public override object CreateInstanceOfEncapsulatedClass(object[] args, Type[] paramTypes)
        {
            // The held type is passed as is; a null type is rejected by the validator in the
            // overload below.
            return DoCreateInstanceFromType(mEncapsulatedType, args, paramTypes);
        }

        protected override object DoCreateInstanceFromType(Type type)
        {
            // Requests the public parameterless constructor, called with no arguments.
            return DoCreateInstanceFromType(type, new object[0], Type.EmptyTypes);
        }

        /// <summary>
        /// Calls the public constructor with exactly the given parameter types. A missing
        /// constructor or an abstract type gives SpcfInstantiationException; an exception thrown
        /// by the constructor comes out wrapped in SpcfClassCreateInstanceException.
        /// </summary>
        protected override object DoCreateInstanceFromType(Type type, object[] args, Type[] paramTypes)
        {
            SpcfParamValidator.CheckIsNotNull(type, "type");
            // Checked before the constructor lookup, so these types get an explicit message
            // instead of "no matching constructor".
            if (type.IsAbstract || type.IsInterface)
            {
                throw new SpcfInstantiationException("Cannot create an instance of the abstract type " + type.FullName);
            }
            // GetConstructor with only types finds public instance constructors. A null paramTypes
            // means the parameterless one.
            ConstructorInfo constructor = type.GetConstructor(paramTypes == null ? Type.EmptyTypes : paramTypes);
            if (constructor == null)
            {
                // Structs normally expose no parameterless constructor to reflection, so with no
                // parameter types Activator gives the default value; typeof(int) gives a boxed 0.
                if (type.IsValueType && (paramTypes == null || paramTypes.Length == 0))
                {
                    return Activator.CreateInstance(type);
                }
                throw new SpcfInstantiationException("No matching public constructor on " + type.FullName);
            }
            try
            {
                // A null args becomes an empty array. With non-empty paramTypes, that throws
                // TargetParameterCountException, which is mapped below.
                return constructor.Invoke(args == null ? new object[0] : args);
            }
            catch (TargetInvocationException e)
            {
                throw new SpcfClassCreateInstanceException(type.FullName, e.InnerException);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (TargetParameterCountException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (MemberAccessException e)
            {
                // Access failures are reported the same way as a missing constructor.
                throw new SpcfInstantiationException(e);
            }
        }

        protected override bool DoAreAssignable(Type c1, Type c2)
        {
            SpcfParamValidator.CheckIsNotNull(c1, "c1");
            SpcfParamValidator.CheckIsNotNull(c2, "c2");
            // Order matters: the result is true when a c2 value fits a c1 variable. (object,
            // string) gives true, and (string, object) gives false.
            return c1.IsAssignableFrom(c2);
        }

        protected override bool DoAreEqual(object o1, object o2)
        {
            // Two nulls are equal and one null is unequal; otherwise o1's Equals decides.
            return Object.Equals(o1, o2);
        }

        /// <summary>
        /// The full name of assemblyName with the version, culture and public key token of the
        /// assembly holding typeToUse, the way the portability assemblies are named alike.
        /// </summary>
        protected override string DoCreateAssemblyFullName(string assemblyName, Type typeToUse)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(assemblyName, "assemblyName");
            SpcfParamValidator.CheckIsNotNull(typeToUse, "typeToUse");
            AssemblyName name = typeToUse.Assembly.GetName();
            // Only the name is replaced. For "Foo" and a type from an assembly at version 1.2, the
            // result starts "Foo, Version=1.2" and keeps that assembly's culture and token.
            name.Name = assemblyName;
            return name.FullName;
        }

        protected override string DoGetTypeAssemblyQualifiedName(Type t)
        {
            SpcfParamValidator.CheckIsNotNull(t, "type");
            return t.AssemblyQualifiedName;
        }

        #endregion static helper implementations

        //################################################################
        #region properties

        public override object EncapsulatedClassType
        {
            get { return mEncapsulatedType; }
            // A value that is not a Type throws InvalidCastException; null clears the type.
            set { mEncapsulatedType = (Type)value; }
        }

        public override Type EncapsulatedType
        {
            get { return mEncapsulatedType; }
            set { mEncapsulatedType = value; }
        }

        public Type ToSpecific()
        {
            return mEncapsulatedType;
        }

        public override string FullName
        {
            // Like the members below, this throws through Encapsulated when no type is held.
            get { return Encapsulated.FullName; }
        }

        public override SpcfClass DeclaringClass
        {
            // Null for a type that is not nested.
            get { return Wrap(Encapsulated.DeclaringType); }
        }

        public override SpcfClass[] Interfaces
        {
            // GetInterfaces also returns interfaces inherited through base types and other
            // interfaces.
            get { return Wrap(Encapsulated.GetInterfaces()); }
        }

        public override SpcfMethod[] Methods
        {
            // Public members only, inherited ones included.
            get { return GetMethods(false); }
        }

        public override SpcfMethod[] DeclaredMethods
        {
            // Every method declared on this type itself, including private and static ones;
            // inherited methods are left out.
            get { return Wrap(Encapsulated.GetMethods(AllMembers | BindingFlags.DeclaredOnly)); }
        }

        public override SpcfClass SuperClass
        {
            // Null for System.Object and for interfaces, which Wrap passes through as null.
            get { return Wrap(Encapsulated.BaseType); }
        }

        public override string SimpleName
        {
            get { return Encapsulated.Name; }
        }

        public override string PackageName
        {
            get { return Encapsulated.Namespace; }
        }

        public override string PortableRepresentation()
        {
            // Combines the full type name with the full name of the assembly that holds the type.
            return SpcfClass.PortableRepresentation(FullName, Encapsulated.Assembly.FullName);
        }

        public override string[] TypeParameters
        {
            get
            {
                Type[] arguments = Encapsulated.GetGenericArguments();
                string[] names = new string[arguments.Length];
                for (int i = 0; i < arguments.Length; i++)
                {
                    // Open generic parameters have no FullName, so their Name is used: the
                    // definition of List<T> gives "T", and List<int> gives "System.Int32". A
                    // non-generic type gives an empty array.
                    names[i] = arguments[i].FullName != null ? arguments[i].FullName : arguments[i].Name;
                }
                return names;
            }
        }

        /// <summary>
        /// The type parameters set on this object, or else the generic arguments of the type.
        /// </summary>
        public override SpcfClass[] SpcfTypeParameters
        {
            // Setting null restores the fallback to the generic arguments.
            get { return mTypeParameters != null ? mTypeParameters : Wrap(Encapsulated.GetGenericArguments()); }
            set { mTypeParameters = value; }
        }

        public override SpcfAnnotation[] Annotations
        {
            get
            {
                // Passing true includes inherited attributes. Each call builds a new array of new
                // wrappers, in the order reflection returns them.
                object[] attributes = Encapsulated.GetCustomAttributes(true);
                SpcfAnnotation[] annotations = new SpcfAnnotation[attributes.Length];
                for (int i = 0; i < attributes.Length; i++)
                {
                    annotations[i] = new SpcfAnnotationImpl((Attribute)attributes[i]);
                }
                return annotations;
            }
        }

        public override SpcfClass ElementType
        {
            get { return mElementType; }
            set { mElementType = value; }
        }

        public override int ArrayRank
        {
            // int[,] gives 2 and int[] gives 1. A non-array gives 0 instead of the exception
            // GetArrayRank would throw.
            get { return Encapsulated.IsArray ? Encapsulated.GetArrayRank() : 0; }
        }

        #endregion properties

        //################################################################
        #region methods and annotations

        public override SpcfClass GetInterface(string name)
        {
            // Null when the type has no interface of that name.
            return Wrap(Encapsulated.GetInterface(name));
        }

        public override SpcfMethod GetMethod(string name, Type[] parameterTypes)
        {
            return GetMethod(name, false, parameterTypes, false);
        }

        public override SpcfMethod GetMethod(string name, bool includeNonPublic, Type[] parameterTypes)
        {
            return GetMethod(name, includeNonPublic, parameterTypes, false);
        }

        /// <summary>
        /// The name is matched without regard to case. A method that does not exist gives null.
        /// </summary>
        public override SpcfMethod GetMethod(string name, bool includeNonPublic, Type[] parameterTypes, bool usePortabilityResolver)
        {
            // Without DeclaredOnly, inherited public methods are found. IgnoreCase lets "tostring"
            // find ToString.
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase;
            if (includeNonPublic)
            {
                flags |= BindingFlags.NonPublic;
            }
            return FindMethod(Encapsulated, name, flags, parameterTypes, usePortabilityResolver);
        }

        public override SpcfMethod GetDeclaredMethod(string name, Type[] parameterTypes)
        {
            return GetDeclaredMethod(name, parameterTypes, false);
        }

        public override SpcfMethod GetMethod(string name, Type[] parameterTypes, bool usePortabilityResolver)
        {
            return GetMethod(name, false, parameterTypes, usePortabilityResolver);
        }

        public override SpcfMethod GetDeclaredMethod(string name, Type[] parameterTypes, bool usePortabilityResolver)
        {
            // Every kind of method declared on this type itself, private and static included;
            // nothing inherited.
            return FindMethod(Encapsulated, name, AllMembers | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase, parameterTypes, usePortabilityResolver);
        }

        public override SpcfMethod[] GetMethods(bool includeNonPublic)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            if (includeNonPublic)
            {
                flags |= BindingFlags.NonPublic;
            }
            return Wrap(Encapsulated.GetMethods(flags));
        }

        /// <summary>
        /// Looks in this type and then in each base type in turn, private methods included.
        /// </summary>
        public override SpcfMethod GetMethodInHierarchy(string name, Type[] parameterTypes, bool usePortabilityResolver)
        {
            // Walks one declared level at a time up the BaseType chain. This finds private methods
            // of base types, which a single lookup on the derived type does not return. The
            // nearest declaration wins, so an override here comes before its base method.
            for (Type type = Encapsulated; type != null; type = type.BaseType)
            {
                SpcfMethod method = FindMethod(type, name, AllMembers | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase, parameterTypes, usePortabilityResolver);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        public override SpcfAnnotation GetAnnotation(Type type)
        {
            foreach (SpcfAnnotation annotation in Annotations)
            {
                // Types must be equal exactly, so an attribute of a subclass of type does not
                // match. The first match in Annotations order is returned, inherited attributes
                // included.
                if (annotation.AnnotationType().Equals(type))
                {
                    return annotation;
                }
            }
            return null;
        }

        public override bool IsAnnotationPresent(Type type)
        {
            // Same exact-type rule as GetAnnotation.
            return GetAnnotation(type) != null;
        }

        #endregion methods and annotations

        //################################################################
        #region type tests

        public override bool IsGenericType() { return Encapsulated.IsGenericType; }
        public override bool IsAbstract() { return Encapsulated.IsAbstract; }
        public override bool IsArray() { return Encapsulated.IsArray; }
        public override bool IsEnum() { return Encapsulated.IsEnum; }
        public override bool IsInterface() { return Encapsulated.IsInterface; }
        /// <summary>
        /// Maps to IsSealed, so structs and enums, which are sealed, report true.
        /// </summary>
        public override bool IsFinal() { return Encapsulated.IsSealed; }
        public override bool IsPrimitive() { return Encapsulated.IsPrimitive; }
        /// <summary>
        /// A nested public type counts as public even when its enclosing type is not.
        /// </summary>
        public override bool IsPublic() { return Encapsulated.IsPublic || Encapsulated.IsNestedPublic; }
        public override bool IsSerializable() { return Encapsulated.IsSerializable; }

        public override bool IsInstance(object obj)
        {
            // False for null.
            return Encapsulated.IsInstanceOfType(obj);
        }

        public override bool IsAssignableFrom(SpcfClass c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "class");
            return Encapsulated.IsAssignableFrom(c.EncapsulatedType);
        }

        public override bool IsSubclassOf(Type c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "type");
            // Excludes the type itself but, through IsAssignableFrom, counts interfaces: string is
            // a subclass of IComparable here, unlike with Type.IsSubclassOf.
            return Encapsulated != c && c.IsAssignableFrom(Encapsulated);
        }

        public override bool IsSameOrSubclassOf(Type c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "type");
            // The same test without excluding identity, so every type is a same-or-subclass of
            // itself.
            return c.IsAssignableFrom(Encapsulated);
        }

        public override bool IsSubclassOf(SpcfClass c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "class");
            // Delegates to the Type overload, so interfaces count here as well.
            return IsSubclassOf(c.EncapsulatedType);
        }

        public override bool IsSameOrSubclassOf(SpcfClass c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "class");
            return IsSameOrSubclassOf(c.EncapsulatedType);
        }

        #endregion type tests

        //################################################################
        #region members without a portable wrapper on this platform

        public override SpcfConstructor GetDeclaredConstructor(Type[] parameterTypes) { throw NoWrapper("constructors"); }
        public override SpcfConstructor GetConstructor(Type[] parameterTypes) { throw NoWrapper("constructors"); }
        public override SpcfConstructor[] Constructors { get { throw NoWrapper("constructors"); } }
        public override SpcfConstructor[] DeclaredConstructors { get { throw NoWrapper("constructors"); } }
        public override SpcfField[] GetFields(bool includeNonPublic) { throw NoWrapper("fields"); }
        public override SpcfField[] Fields { get { throw NoWrapper("fields"); } }
        public override SpcfField[] DeclaredFields { get { throw NoWrapper("fields"); } }
        public override SpcfField GetDeclaredField(string name) { throw NoWrapper("fields"); }
        public override SpcfField GetField(string name) { throw NoWrapper("fields"); }
        public override SpcfField GetField(string name, bool includeNonPublic) { throw NoWrapper("fields"); }
        public override SpcfProperty[] GetProperties(bool includeNonPublic) { throw NoWrapper("properties"); }
        public override SpcfProperty[] Properties { get { throw NoWrapper("properties"); } }
        public override SpcfProperty[] AncestorPropertiesWithPrivateAccessor { get { throw NoWrapper("properties"); } }
        public override SpcfProperty[] DeclaredProperties { get { throw NoWrapper("properties"); } }
        public override SpcfProperty GetProperty(string name, bool includeNonPublic) { throw NoWrapper("properties"); }
        public override SpcfProperty GetDeclaredProperty(string name) { throw NoWrapper("properties"); }
        public override SpcfProperty GetProperty(string name) { throw NoWrapper("properties"); }
        public override SpcfProperty GetAncestorPropertyWithPrivateAccessor(string name) { throw NoWrapper("properties"); }

        public override bool HasProperty(string name, bool includeNonPublic)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            if (includeNonPublic)
            {
                flags |= BindingFlags.NonPublic;
            }
            // The name match is case-sensitive, unlike the method lookups, and inherited public
            // properties are found.
            return Encapsulated.GetProperty(name, flags) != null;
        }

        /// <summary>
        /// True when a base type declares a property of this name with a private getter or setter.
        /// </summary>
        public override bool HasAncestorPropertyWithPrivateAccessor(string name)
        {
            // Starts at the base type, so this type's own properties are never examined.
            // DeclaredOnly checks each level separately.
            for (Type type = Encapsulated.BaseType; type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, AllMembers | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    // Passing true also returns non-public accessors, so a private setter next to
                    // a public getter counts.
                    MethodInfo getter = property.GetGetMethod(true);
                    MethodInfo setter = property.GetSetMethod(true);
                    if ((getter != null && getter.IsPrivate) || (setter != null && setter.IsPrivate))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static SpcfNotImplementedException NoWrapper(string what)
        {
            // Only builds the exception; each caller throws it.
            return new SpcfNotImplementedException("Portable " + what + " are not available on this platform.");
        }

        #endregion members without a portable wrapper on this platform

        //################################################################
        #region object overrides

        public override bool Equals(object obj)
        {
            SpcfClassImpl other = obj as SpcfClassImpl;
            // Equal when both hold the same Type object, or both hold none. The element type and
            // type parameters are not compared.
            return other != null && other.mEncapsulatedType == mEncapsulatedType;
        }

        public override int GetHashCode()
        {
            // Matches Equals: instances without a type all hash to 0.
            return mEncapsulatedType == null ? 0 : mEncapsulatedType.GetHashCode();
        }

        /// <summary>
        /// "class X" or "interface X" with the full type name, or an empty string without a type.
        /// </summary>
        public override string ToString()
        {
            if (mEncapsulatedType == null)
            {
                return "";
            }
            // Structs, enums and delegates also print as "class", for example "class
            // System.String"; interfaces print as "interface System.IDisposable".
            return (mEncapsulatedType.IsInterface ? "interface " : "class ") + mEncapsulatedType.FullName;
        }

        #endregion object overrides

        #region helpers

        private Type Encapsulated
        {
            get
            {
                // Members that read the type here fail with the validator's exception when none is
                // held, rather than a NullReferenceException.
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated Type");
                return mEncapsulatedType;
            }
        }

        private static SpcfMethod FindMethod(Type type, string name, BindingFlags flags, Type[] parameterTypes, bool usePortabilityResolver)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(name, "name");
            string methodName = usePortabilityResolver ? SpcfPortabilityResolver.TranslateMethodName(name) : name;
            try
            {
                // A null parameterTypes searches for a parameterless method. A null binder means
                // the default binder.
                MethodInfo info = type.GetMethod(methodName, flags, null, parameterTypes == null ? Type.EmptyTypes : parameterTypes, null);
                // A miss gives null rather than an exception.
                return info == null ? null : new SpcfMethodImpl(info);
            }
            catch (AmbiguousMatchException e)
            {
                // Several matches, such as two methods whose names differ only by case under
                // IgnoreCase, become SpcfClassNoSuchMethodException.
                throw new SpcfClassNoSuchMethodException(type.FullName + "." + methodName, e);
            }
        }

        private static SpcfClass Wrap(Type type)
        {
            // Null passes through as null, for the declaring type, base type and interface
            // lookups.
            return type == null ? null : SpcfClass.CreateInstance(type);
        }

        private static SpcfClass[] Wrap(Type[] types)
        {
            // Meant for arrays returned by reflection; there is no null check.
            SpcfClass[] classes = new SpcfClass[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                classes[i] = SpcfClass.CreateInstance(types[i]);
            }
            return classes;
        }

        private static SpcfMethod[] Wrap(MethodInfo[] methods)
        {
            SpcfMethod[] wrapped = new SpcfMethod[methods.Length];
            for (int i = 0; i < methods.Length; i++)
            {
                // Each call gives a new wrapper for every method.
                wrapped[i] = new SpcfMethodImpl(methods[i]);
            }
            return wrapped;
        }

        #endregion helpers
    }
}

/*
 * Supplies the concrete objects behind the abstract SpcfFactory. Initialize stores one instance of
 * this class in the static SpcfFactory.sFactory slot, and each Create override builds the matching
 * implementation type from the Collections, Util, Text, Reflect, Io, Net, Threading, Resources and
 * Security namespaces, passing its arguments through unchanged. Most overrides are one-line
 * pass-throughs. The exceptions are the array-list creators, which choose an implementation from
 * SpcfSystem.RunningAsPlatformVersionString. CreateClass also records the element type of array
 * types, CreateClassFromInstance checks for null and wraps the runtime type, and
 * CreateBitConverter checks host byte order before picking a converter.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.Portability.Io.Zip.Deflate;
using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.Portability.Threading;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
   /// <summary>
   /// Concrete factory; the Create methods are instance overrides, so they are reached through the
   /// object that Initialize places in SpcfFactory.sFactory.
   /// </summary>
   public class SpcfFactoryImpl : SpcfFactory
   {
      /// <summary>
      /// Declared with new, so it hides the base Initialize rather than overriding it. Only the
      /// first call while sFactory is null installs a factory; later calls leave whatever factory
      /// is already stored, even one of another type, in place.
      /// </summary>
      public static new void Initialize()
      {
         if (SpcfFactory.sFactory == null)
         {
            SpcfFactory.sFactory = new SpcfFactoryImpl();
         }
      }

      /// <summary>
      /// Protected, so code outside this class and its subclasses cannot construct it directly;
      /// Initialize is the public route to an instance.
      /// </summary>
      protected SpcfFactoryImpl()
      {
      }
      
      public override SpcfVersion CreateVersion(String ver)
      {
         return new SpcfVersionImpl(ver);
      }
      
      public override SpcfArraysUtil CreateArraysUtil()
      {
         return new Collections.SpcfArraysUtilImpl();
      }

      public override SpcfCollectionsUtil CreateCollectionsUtil()
      {
         return new Collections.SpcfCollectionsUtilImpl();
      }

      /// <summary>
      /// Dispatches on an exact, case-sensitive string match. "2.0" yields SpcfArrayListImpl, "3.0"
      /// goes through the guarded 3.0 helper, and any other value, such as "3.5" or "2", throws
      /// SpcfInvalidOperationException with that value in the message. The property is read again
      /// for each comparison and for the message.
      /// </summary>
      public override SpcfArrayList<T> CreateArrayList<T>()
      {
         if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
            return new Collections.SpcfArrayListImpl<T>(); 
         else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
            return CreateArrayList30Impl<T>(); 
         else 
            throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
      }
      
      /// <summary>
      /// Same version dispatch as the parameterless overload; typeParam is forwarded to whichever
      /// implementation is chosen.
      /// </summary>
      public override SpcfArrayList<T> CreateArrayList<T> (SpcfClass typeParam)
      {
         if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
            return new Collections.SpcfArrayListImpl<T>(typeParam); 
         else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
            return CreateArrayList30Impl<T>(typeParam); 
         else 
            throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
      }
      
      /// <summary>
      /// A FileNotFoundException raised while constructing the 3.0 list is rethrown as
      /// SpcfInvalidOperationException, with the original as inner exception. Callers therefore see
      /// a single exception type, whether the version string is unsupported or the 3.0 list cannot
      /// be created.
      /// </summary>
      private SpcfArrayList<T> CreateArrayList30Impl<T>()
      {
         try
         {
            return new Collections.SpcfArrayList30Impl<T>(); 
         }
         catch(System.IO.FileNotFoundException fileNotFoundException)
         {
            throw new SpcfInvalidOperationException("Unable to create Spcf Array List specific to .Net 3.0. Make sure .Net 3.0 framework is installed in the system", fileNotFoundException);
         }
      }
      
      /// <summary>
      /// Same guard as the parameterless helper, forwarding typeParam to the 3.0 list constructor.
      /// </summary>
      private SpcfArrayList<T> CreateArrayList30Impl<T>(SpcfClass typeParam)
      {
         try
         {
            return new Collections.SpcfArrayList30Impl<T>(typeParam); 
         }
         catch(System.IO.FileNotFoundException fileNotFoundException)
         {
            throw new SpcfInvalidOperationException("Unable to create Spcf Array List specific to .Net 3.0. Make sure .Net 3.0 framework is installed in the system", fileNotFoundException);
         }
      }
      
      /// <summary>
      /// Same guard, forwarding the initial capacity; any exception other than
      /// FileNotFoundException, for example one about the capacity value, passes through unwrapped.
      /// </summary>
      private SpcfArrayList<T> CreateArrayList30Impl<T>(int initialCapacity)
      {
         try
         {
            return new Collections.SpcfArrayList30Impl<T>(initialCapacity); 
         }
         catch(System.IO.FileNotFoundException fileNotFoundException)
         {
            throw new SpcfInvalidOperationException("Unable to create Spcf Array List specific to .Net 3.0. Make sure .Net 3.0 framework is installed in the system", fileNotFoundException);
         }
      }
      
      /// <summary>
      /// Same guard, forwarding both capacity and typeParam in the constructor's argument order.
      /// </summary>
      private SpcfArrayList<T> CreateArrayList30Impl<T>(int initialCapacity, SpcfClass typeParam)
      {
         try
         {
            return new Collections.SpcfArrayList30Impl<T>(initialCapacity, typeParam); 
         }
         catch(System.IO.FileNotFoundException fileNotFoundException)
         {
            throw new SpcfInvalidOperationException("Unable to create Spcf Array List specific to .Net 3.0. Make sure .Net 3.0 framework is installed in the system", fileNotFoundException);
         }
      }
      
      /// <summary>
      /// Version dispatch as in the parameterless overload, with initialCapacity handed to the
      /// selected implementation.
      /// </summary>
      public override SpcfArrayList<T> CreateArrayList<T>(int initialCapacity)
      {
         if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
            return new Collections.SpcfArrayListImpl<T>(initialCapacity); 
         else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
            return CreateArrayList30Impl<T>(initialCapacity); 
         else 
            throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
      }

      /// <summary>
      /// Version dispatch with both capacity and typeParam; unsupported version strings throw
      /// before any list is built.
      /// </summary>
      public override SpcfArrayList<T> CreateArrayList<T>(int initialCapacity, SpcfClass typeParam)
      {
         if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
            return new Collections.SpcfArrayListImpl<T>(initialCapacity, typeParam); 
         else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
            return CreateArrayList30Impl<T>(initialCapacity, typeParam); 
         else 
            throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
      }

      public override SpcfTreeSet<T> CreateTreeSet<T>()
      {
         return new Collections.SpcfTreeSetImpl<T>();
      }

      /// <summary>
      /// The comparator goes to the tree-set implementation, which decides how elements are
      /// ordered.
      /// </summary>
      public override SpcfTreeSet<T> CreateTreeSet<T>(ISpcfComparator<T> c)
      {
         return new Collections.SpcfTreeSetImpl<T>(c);
      }
      public override SpcfTreeSet<T> CreateTreeSet<T>(SpcfClass typeParam)
      {
         return new Collections.SpcfTreeSetImpl<T>(typeParam);
      }
      
      /// <summary>
      /// Hash sets, queues, stacks and empty collections below each return a new implementation
      /// object per call; no instance is cached or shared between callers.
      /// </summary>
      public override SpcfHashSet<T> CreateHashSet<T>()
      {
         return new Collections.SpcfHashSetImpl<T>();
      }
      
      public override SpcfHashSet<T> CreateHashSet<T>(SpcfClass typeParam)
      {
         return new Collections.SpcfHashSetImpl<T>(typeParam);
      }

      public override SpcfQueue<T> CreateQueue<T>()
      {
         return new Collections.SpcfQueueImpl<T>();
      }
      
      public override SpcfQueue<T> CreateQueue<T>(SpcfClass typeParam)
      {
         return new Collections.SpcfQueueImpl<T>(typeParam);
      }
      
      /// <summary>
      /// Returns a SpcfEmptySetImpl under the general SpcfSet type rather than a mutable set type.
      /// </summary>
      public override SpcfSet<T> CreateEmptySet<T>()
      {
         return new Collections.SpcfEmptySetImpl<T>();
      }
      
      public override SpcfSet<T> CreateEmptySet<T>(SpcfClass typeParam)
      {
         return new Collections.SpcfEmptySetImpl<T>(typeParam);
      }
      
      public override SpcfList<T> CreateEmptyList<T>()
      {
         return new Collections.SpcfEmptyListImpl<T>();
      }

      public override SpcfList<T> CreateEmptyList<T>(SpcfClass typeParam)
      {
         return new Collections.SpcfEmptyListImpl<T>(typeParam);
      }
      
      /// <summary>
      /// Map overloads taking param1 and param2 forward them in the same order as the generic
      /// arguments K and V.
      /// </summary>
      public override SpcfMap<K, V> CreateEmptyMap<K, V>()
      {
         return new Collections.SpcfEmptyMapImpl<K,V>();
      }
      
      public override SpcfMap<K, V> CreateEmptyMap<K, V>(SpcfClass param1, SpcfClass param2)
      {
         return new Collections.SpcfEmptyMapImpl<K,V>(param1, param2);
      }
      
      public override SpcfHashSet<T> CreateHashSet<T>(int initialCapacity)
      {
         return new Collections.SpcfHashSetImpl<T>(initialCapacity);
      }
      
      public override SpcfHashSet<T> CreateHashSet<T>(int initialCapacity, SpcfClass typeParam)
      {
         return new Collections.SpcfHashSetImpl<T>(initialCapacity, typeParam);
      }
      
      /// <summary>
      /// Builds a hash set from an existing collection; what is copied, and when, is up to
      /// SpcfHashSetImpl.
      /// </summary>
      public override SpcfHashSet<T> CreateHashSet<T>(SpcfCollection<T> c)
      {
         return new Collections.SpcfHashSetImpl<T>(c);
      }
     
      public override SpcfHashMap<K, V> CreateHashMap<K, V>()
      {
         return new Collections.SpcfHashMapImpl<K,V>();
      }
      
      public override SpcfHashMap<K, V> CreateHashMap<K, V>(SpcfClass param1, SpcfClass param2)
      {
         return new Collections.SpcfHashMapImpl<K,V>(param1, param2);
      }
      
      public override SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity)
      {
         return new Collections.SpcfHashMapImpl<K, V>(initialCapacity);
      }
      
      public override SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity, SpcfClass param1, SpcfClass param2 )
      {
         return new Collections.SpcfHashMapImpl<K, V>(initialCapacity, param1, param2);
      }
      
      /// <summary>
      /// Linked hash map variants mirror the hash map overloads one for one.
      /// </summary>
      public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>()
      {
         return new Collections.SpcfLinkedHashMapImpl<K, V>();
      }
      
      public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(SpcfClass param1, SpcfClass param2)
      {
         return new Collections.SpcfLinkedHashMapImpl<K, V>(param1, param2);
      }
      
      public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(int initialCapacity)
      {
         return new Collections.SpcfLinkedHashMapImpl<K, V>(initialCapacity);
      }
      
      public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V> (int initialCapacity, SpcfClass param1, SpcfClass param2)
      {
         return new Collections.SpcfLinkedHashMapImpl<K, V>(initialCapacity, param1, param2);
      }
      
      public override SpcfTreeMap<K, V> CreateTreeMap<K, V>()
      {
         return new Collections.SpcfTreeMapImpl<K, V>();
      }

      public override SpcfTreeMap<K, V> CreateTreeMap<K, V>(SpcfClass param1, SpcfClass param2)
      {
         return new Collections.SpcfTreeMapImpl<K, V>(param1, param2);
      }
      
      /// <summary>
      /// The comparator is typed on K, so it applies to keys only, never to values.
      /// </summary>
      public override SpcfTreeMap<K, V> CreateTreeMap<K, V>(ISpcfComparator<K> c)
      {
         return new Collections.SpcfTreeMapImpl<K, V>(c);
      }

      public override SpcfStack<T> CreateStack<T>()
      {
         return new Collections.SpcfStackImpl<T>();
      }
      
      public override SpcfStack<T> CreateStack<T>(SpcfClass typeParam)
      {
         return new Collections.SpcfStackImpl<T>(typeParam);
      }
      
      public override SpcfStack<T> CreateStack<T>(int initialCapacity)
      {
         return new Collections.SpcfStackImpl<T>(initialCapacity);
      }
      
      public override SpcfStack<T> CreateStack<T>(int initialCapacity, SpcfClass typeParam)
      {
         return new Collections.SpcfStackImpl<T>(initialCapacity, typeParam);
      }

      /// <summary>
      /// Creates a new SpcfSystemImpl on each call.
      /// </summary>
      public override SpcfSystem CreateSystem()
      {
         return new SpcfSystemImpl();
      }
      
      /// <summary>
      /// Calendar overloads forward their field values and optional zone directly to
      /// SpcfCalendarImpl, which handles validation and the numbering of month and day.
      /// </summary>
      public override SpcfCalendar CreateCalendar()
      {
         return new Util.SpcfCalendarImpl();
      }

      public override SpcfCalendar CreateCalendar(SpcfTimeZone zone)
      {
         return new Util.SpcfCalendarImpl(zone);
      }
      
      public override SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond)
      {
         return new Util.SpcfCalendarImpl(year, month, day, hour, minute, second, millisecond);
      }
      
      public override SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond, SpcfTimeZone zone)
      {
         return new Util.SpcfCalendarImpl(year, month, day, hour, minute, second, millisecond, zone);
      }
      
      public override SpcfCalendar CreateCalendar(int year, int month, int day)
      {
         return new Util.SpcfCalendarImpl(year, month, day);
      }
      
      public override SpcfCalendar CreateCalendar(int year, int month, int day, SpcfTimeZone zone)
      {
         return new Util.SpcfCalendarImpl(year, month, day, zone);
      }
      
      /// <summary>
      /// A single long count of milliseconds is forwarded; SpcfCalendarImpl defines the reference
      /// point it counts from.
      /// </summary>
      public override SpcfCalendar CreateCalendar(long milliseconds)
      {
         return new Util.SpcfCalendarImpl(milliseconds);
      }
      
      public override SpcfCalendar CreateCalendar(long milliseconds, SpcfTimeZone zone)
      {
         return new Util.SpcfCalendarImpl(milliseconds, zone);
      }

      public override SpcfMath CreateMath()
      {
         return new Util.SpcfMathImpl();
      }
      
      public override SpcfStringUtil CreateStringUtil()
      {
         return new SpcfStringUtilImpl();
      }

      public override SpcfStringBuilder CreateStringBuilder()
      {
         return new SpcfStringBuilderImpl();
      }

      public override SpcfStringBuilder CreateStringBuilder(String str)
      {
         return new SpcfStringBuilderImpl(str);
      }

      public override SpcfStringBuilder CreateStringBuilder(SpcfStringBuilder str)
      {
         return new SpcfStringBuilderImpl(str);
      }

      public override SpcfStringBuilder CreateStringBuilder(char[] buffer)
      {
         return new SpcfStringBuilderImpl(buffer);
      }
      
      public override SpcfStringBuilder CreateStringBuilder(int capacity)
      {
         return new SpcfStringBuilderImpl(capacity);
      }

      /// <summary>
      /// Passes a typed null encoding to the four-argument overload through a virtual call, so a
      /// subclass override of that overload still applies. SpcfStringBuilderImpl decides what a
      /// null encoding means.
      /// </summary>
      public override SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length)
      {
         SpcfEncoding encoding = null;
         return CreateStringBuilder(buffer, offset, length, encoding);
      }

      public override SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length, SpcfEncoding encoding)
      {
         return new SpcfStringBuilderImpl(buffer, offset, length, encoding);
      }

      public override SpcfDateFormat CreateDateFormat()
      {
         return new Text.SpcfDateFormatImpl();
      }

      public override SpcfDateFormat CreateDateFormat(SpcfLocaleInfo localeInfo)
      {
         return new Text.SpcfDateFormatImpl(localeInfo);
      }
      
      public override SpcfNumberFormat CreateNumberFormat()
      {
         return new Text.SpcfNumberFormatImpl();
      }

      public override SpcfNumberFormat CreateNumberFormat(SpcfLocaleInfo localeInfo)
      {
         return new Text.SpcfNumberFormatImpl(localeInfo);
      }
      
      /// <summary>
      /// The decimal overloads take a string, sign and parts with scale, raw bytes, a double, or a
      /// long. Each is handed to the matching SpcfDecimalImpl constructor, which does the parsing
      /// and range checks.
      /// </summary>
      public override SpcfDecimal CreateDecimal(String decimalString)
      {
         return new Util.SpcfDecimalImpl(decimalString);
      }

      public override SpcfDecimal CreateDecimal(int sign, long integerPart, int fractionalPart, int scale)
      {
         return new Util.SpcfDecimalImpl(sign, integerPart, fractionalPart, scale);
      }

      public override SpcfDecimal CreateDecimal(byte[] bytes)
      {
         return new Util.SpcfDecimalImpl(bytes);
      }
      
      public override SpcfDecimal CreateDecimal(double decimalVar)
      {
         return new Util.SpcfDecimalImpl(decimalVar);
      }
      
      public override SpcfDecimal CreateDecimal(long decimalVar)
      {
         return new Util.SpcfDecimalImpl(decimalVar);
      }
      
      public override SpcfClass CreateClass()
      {
         return new Reflect.SpcfClassImpl();
      }
 
      public override SpcfPortabilityResolver CreatePortabilityResolver()
      {
         return new Reflect.SpcfPortabilityResolverImpl();
      }
      
      /// <summary>
      /// Wraps c. For an array type it also wraps the element type from GetElementType and sets it
      /// as ElementType: string[] gets an ElementType describing System.String, and int[][] gets
      /// one describing int[]. A null c is still passed to the constructor, but the element step is
      /// skipped.
      /// </summary>
      public override SpcfClass CreateClass(System.Type c)
      {
         SpcfClass spcfClass = new Reflect.SpcfClassImpl(c);
         if( c != null && c.IsArray )
         {
            System.Type t = c.GetElementType();
            SpcfClass elementType = SpcfClass.CreateInstance(t);
            spcfClass.ElementType = elementType;
         }
         return spcfClass;
      }
      
      /// <summary>
      /// The null check runs before GetType, so a null instance fails with the validator's error
      /// instead of a NullReferenceException. The wrapped type is the runtime type, so an object
      /// held in a variable of a base type is described by its most derived class.
      /// </summary>
      public override SpcfClass CreateClassFromInstance(Object classInstance)
      {
         SpcfParamValidator.CheckIsNotNull(classInstance, "class instance");
     
         Reflect.SpcfClassImpl classImpl = new Reflect.SpcfClassImpl();
         classImpl.EncapsulatedClassType = classInstance.GetType();
     
         return classImpl;
      }

      /// <summary>
      /// Built from the instance's runtime type alone, which for a constructed generic such as a
      /// list of int already carries its type arguments.
      /// </summary>
      public override SpcfClass CreateClassFromInstance(Object classInstance, SpcfClass[] typeParams)
      {
         return CreateClassFromInstance(classInstance);
      }
      
      /// <summary>
      /// Same as CreateClass(c): the result, including the array element handling, depends only on
      /// c.
      /// </summary>
      public override SpcfClass CreateClass(System.Type c, SpcfClass[] typeParams)
      {
         return CreateClass(c);
      }
      
      public override SpcfPattern CreateRegexPattern(String regex)
      {
         return new Text.RegularExpressions.SpcfPatternImpl(regex);
      }
      
      /// <summary>
      /// The integer options value goes to SpcfPatternImpl as is; its meaning is defined there.
      /// </summary>
      public override SpcfPattern CreateRegexPattern(String regex, int options)
      {
         return new Text.RegularExpressions.SpcfPatternImpl(regex, options);
      }
      
      /// <summary>
      /// The zip reader and writer wrap the caller's stream; the implementation classes decide
      /// whether closing them also closes that stream.
      /// </summary>
      public override SpcfZipReader CreateZipReader(SpcfStream zipIn)
      {
         return new Io.Zip.SpcfZipReaderImpl(zipIn);
      }
      
      public override SpcfZipWriter CreateZipWriter(SpcfStream zipOut)
      {
         return new Io.Zip.SpcfZipWriterImpl(zipOut);
      }
      
      public override SpcfZipFile CreateZipFile(SpcfFile file)
      {
         return new Io.Zip.SpcfZipFileImpl(file);
      }
      
      public override SpcfZipFile CreateZipFile(String name)
      {
         return new Io.Zip.SpcfZipFileImpl(name);
      }

      /// <summary>
      /// The mode integer is passed unchanged; SpcfZipFileImpl defines the values it accepts.
      /// </summary>
      public override SpcfZipFile CreateZipFile(SpcfFile file, int mode)
      {
         return new Io.Zip.SpcfZipFileImpl(file, mode);
      }
      
      public override SpcfZipEntry CreateZipEntry(String zipEntryName)
      {
         return new Io.Zip.SpcfZipEntryImpl(zipEntryName);
      }
      
      /// <summary>
      /// Creates a new CRC32 calculator per call.
      /// </summary>
      public override SpcfCRC32 CreateCRC32()
      {
         return new Io.Zip.SpcfCRC32Impl();
      }
      
      /// <summary>
      /// URL overloads pass the full spec, or its protocol, host, optional port and file, straight
      /// to SpcfURLImpl, which handles any parsing.
      /// </summary>
      public override SpcfURL CreateURL(String spec)
      {
         return new Net.SpcfURLImpl(spec);
      }
      
      public override SpcfURLDecoder CreateURLDecoder()
      {
         return new Net.SpcfURLDecoderImpl();
      }

      public override SpcfURLEncoder CreateURLEncoder()
      {
         return new Net.SpcfURLEncoderImpl();
      }
      
      public override SpcfURL CreateURL(String protocol, String host, String file)
      {
         return new Net.SpcfURLImpl(protocol, host, file);
      }
      
      public override SpcfURL CreateURL(String protocol, String host, int port, String file)
      {
         return new Net.SpcfURLImpl(protocol, host, port, file);
      }
      
      public override SpcfFile CreateFile(String path)
      {
         return new Io.SpcfFileImpl(path);
      }

      public override SpcfDirectory CreateDirectory(String path)
      {
         return new Io.SpcfDirectoryImpl(path);
      }
      
      /// <summary>
      /// Reader and writer wrap the binary stream using the given encoding to convert between bytes
      /// and characters.
      /// </summary>
      public override SpcfReader CreateReader(SpcfStream binaryStream, SpcfEncoding encoding)
      {
         return new Io.SpcfReaderImpl(binaryStream, encoding);
      }

      public override SpcfWriter CreateWriter(SpcfStream binaryStream, SpcfEncoding encoding)
      {
         return new Io.SpcfWriterImpl(binaryStream, encoding);
      }
      
      /// <summary>
      /// Both converters assume a little-endian host, so a big-endian host is rejected with
      /// SpcfUnsupportedEncodingException whatever byteOrder was requested. After that check,
      /// LittleEndian selects the little-endian converter and every other enum value selects the
      /// big-endian one.
      /// </summary>
      public override SpcfBitConverter CreateBitConverter(SpcfByteOrderEnum byteOrder)
      {
         if(!BitConverter.IsLittleEndian)
            throw new SpcfUnsupportedEncodingException(".Net code expects platform to be little endian, but platform is big endian.");

         if(byteOrder == SpcfByteOrderEnum.LittleEndian)
            return new Io.SpcfLittleEndianBitConverter();
         else 
            return new Io.SpcfBigEndianBitConverter();
      }
      
      /// <summary>
      /// With a runnable, the thread is bound to that object; the parameterless overload leaves
      /// that binding to SpcfThreadImpl.
      /// </summary>
      public override SpcfThread CreateThread(ISpcfRunnable runnableObject)
      {
         return new Threading.SpcfThreadImpl(runnableObject);
      }
      
      public override SpcfThread CreateThread()
      {
         return new Threading.SpcfThreadImpl();
      }
      
      /// <summary>
      /// The base name and assembly name go to SpcfResourceManagerImpl; the overload that takes a
      /// locale passes it between them in the same order.
      /// </summary>
      public override SpcfResourceManager CreateResourceManager(String baseName, String assemblyName)
      {
         return new Resources.SpcfResourceManagerImpl(baseName, assemblyName);
      }
     
      public override SpcfResourceManager CreateResourceManager(String baseName, SpcfLocaleInfo locale, String assemblyName)
      {
         return new Resources.SpcfResourceManagerImpl(baseName, locale, assemblyName);
      }
      
      public override SpcfPasswordDerivedKey CreatePasswordDerivedKey()
      {
         return new Security.SpcfPasswordDerivedKeyImpl();
      }
      
      public override SpcfUniqueId CreateUniqueId()
      {
          return new SpcfUniqueIdImpl();
      }
      
      /// <summary>
      /// The flag is forwarded; SpcfUniqueIdImpl decides what value the identifier holds when it is
      /// false.
      /// </summary>
      public override SpcfUniqueId CreateUniqueId(bool initializeToRandomValue)
      {
          return new SpcfUniqueIdImpl(initializeToRandomValue);
      }
      
      public override SpcfUniqueId CreateUniqueId(String s)
      {
          return new SpcfUniqueIdImpl(s);
      }

      /// <summary>
      /// Unlike the other methods, constructs SpcfItemizableDecimal itself rather than an
      /// implementation subclass, wrapping the given decimal.
      /// </summary>
      public override SpcfItemizableDecimal CreateItemizableDecimal(SpcfDecimal dec)
      {
         return new SpcfItemizableDecimal(dec);
      }

      /// <summary>
      /// Also constructs the returned type directly, pairing the description with the amount.
      /// </summary>
      public override SpcfItem CreateItem(String description, SpcfDecimal amount)
      {
         return new SpcfItem(description, amount);
      }

      /// <summary>
      /// Creates the time zone from SpcfTimeZoneImpl's parameterless constructor; this is the zone
      /// the calendar overloads accept.
      /// </summary>
      public override SpcfTimeZone CreateLocalTimeZone()
      {
         return new Util.SpcfTimeZoneImpl();
      }
   }
}

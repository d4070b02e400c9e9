/*
 * Defines the abstract factory through which portable code obtains collection, text, number, date,
 * I/O, zip, network, threading, resource and security objects without naming concrete classes. The
 * shared instance is read through Instance. The static constructor calls
 * SpcfPortabilityUtilNT.InitializeFactory before the type is first used, and Instance then returns
 * whatever sFactory holds, which is null if nothing has assigned it. CreateMemoryStream is the
 * only creation method with a body; every other one is left to the concrete subclass.
 */
using System;

using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.Portability.Threading;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Portability.Security;

namespace Intuit.Jalrato.Foundations.Portability
{
	public abstract class SpcfFactory
	{
		/// <summary>
		/// This field is protected so that subclasses can set it. Nothing in this class assigns it,
		/// and Instance returns it as is.
		/// </summary>
		protected static SpcfFactory sFactory = null;

		public abstract SpcfArraysUtil CreateArraysUtil();
		
		public abstract SpcfCollectionsUtil CreateCollectionsUtil();

		/// <summary>
		/// SpcfList.Reverse uses the parameterless overload for its scratch list. Most collection
		/// families offer overloads taking nothing, one SpcfClass per type parameter, an initial
		/// capacity, or a capacity together with those SpcfClass values.
		/// </summary>
		public abstract SpcfArrayList<T> CreateArrayList<T>();
		public abstract SpcfArrayList<T> CreateArrayList<T>(SpcfClass typeParam);
		public abstract SpcfArrayList<T> CreateArrayList<T>(int initialCapacity);
		public abstract SpcfArrayList<T> CreateArrayList<T>(int initialCapacity, SpcfClass typeParam);
		
		public abstract SpcfStack<T> CreateStack<T>();
		public abstract SpcfStack<T> CreateStack<T>(SpcfClass typeParam);
		public abstract SpcfStack<T> CreateStack<T>(int initialCapacity);
		public abstract SpcfStack<T> CreateStack<T>(int initialCapacity, SpcfClass typeParam);

		public abstract SpcfTreeSet<T> CreateTreeSet<T>();
		public abstract SpcfTreeSet<T> CreateTreeSet<T>(SpcfClass typeParam);
		/// <summary>
		/// The tree collections also accept an ISpcfComparator. It is typed to the element type T
		/// or the key type K, so it matches what is stored.
		/// </summary>
		public abstract SpcfTreeSet<T> CreateTreeSet<T>(ISpcfComparator<T> c);
		
		public abstract SpcfTreeMap<K,V> CreateTreeMap<K,V>();
		public abstract SpcfTreeMap<K, V> CreateTreeMap<K, V>(SpcfClass param1, SpcfClass param2);
		public abstract SpcfTreeMap<K,V> CreateTreeMap<K,V>(ISpcfComparator<K> c);

		public abstract SpcfHashMap<K,V> CreateHashMap<K,V>(SpcfClass param1, SpcfClass param2);
		public abstract SpcfHashMap<K,V> CreateHashMap<K,V>();
		public abstract SpcfHashMap<K,V> CreateHashMap<K,V>(int initialCapacity);
		public abstract SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity, SpcfClass param1, SpcfClass param2);

		public abstract SpcfLinkedHashMap<K,V> CreateLinkedHashMap<K,V>();
		public abstract SpcfLinkedHashMap<K,V> CreateLinkedHashMap<K,V>(SpcfClass param1, SpcfClass param2);
		public abstract SpcfLinkedHashMap<K,V> CreateLinkedHashMap<K,V>(int initialCapacity);
		public abstract SpcfLinkedHashMap<K,V> CreateLinkedHashMap<K,V>(int initialCapacity, SpcfClass param1, SpcfClass param2);

		public abstract SpcfHashSet<T> CreateHashSet<T>();
		public abstract SpcfHashSet<T> CreateHashSet<T>(SpcfClass typeParam);
		public abstract SpcfHashSet<T> CreateHashSet<T>(int initialCapacity);
		public abstract SpcfHashSet<T> CreateHashSet<T>(int initialCapacity, SpcfClass typeParam);
		public abstract SpcfHashSet<T> CreateHashSet<T>(SpcfCollection<T> c);

		public abstract SpcfQueue<T> CreateQueue<T>();
		public abstract SpcfQueue<T> CreateQueue<T>(SpcfClass typeParam);

		/// <summary>
		/// The CreateEmpty methods return the abstract SpcfSet, SpcfList and SpcfMap types rather
		/// than a concrete collection class.
		/// </summary>
		public abstract SpcfSet<T> CreateEmptySet<T>();
		public abstract SpcfSet<T> CreateEmptySet<T>(SpcfClass typeParam);

		public abstract SpcfList<T> CreateEmptyList<T>();
		public abstract SpcfList<T> CreateEmptyList<T>(SpcfClass typeParam);

		public abstract SpcfMap<K,V> CreateEmptyMap<K,V>();
		public abstract SpcfMap<K, V> CreateEmptyMap<K, V>(SpcfClass param1, SpcfClass param2);
		
		public abstract SpcfSystem CreateSystem();

		/// <summary>
		/// Calendar overloads take nothing, date parts with or without time-of-day fields, or a
		/// millisecond count. Each form has a variant that also takes an SpcfTimeZone.
		/// </summary>
		public abstract SpcfCalendar CreateCalendar();		
		public abstract SpcfCalendar CreateCalendar(SpcfTimeZone zone);
		public abstract SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond);
		public abstract SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond,SpcfTimeZone zone);
		public abstract SpcfCalendar CreateCalendar(int year, int month, int day);
		public abstract SpcfCalendar CreateCalendar(int year, int month, int day,SpcfTimeZone zone);
		public abstract SpcfCalendar CreateCalendar(long milliseconds);
		public abstract SpcfCalendar CreateCalendar(long milliseconds, SpcfTimeZone zone);

		public abstract SpcfMath CreateMath();
		public abstract SpcfStringUtil CreateStringUtil();	
		/// <summary>
		/// String builders can start from nothing, text, another builder, a char array, a capacity,
		/// or a byte range given by offset and length. The byte-range form can also take an
		/// SpcfEncoding.
		/// </summary>
		public abstract SpcfStringBuilder CreateStringBuilder();		
		public abstract SpcfStringBuilder CreateStringBuilder(string str);
		public abstract SpcfStringBuilder CreateStringBuilder(SpcfStringBuilder str);
		public abstract SpcfStringBuilder CreateStringBuilder(char[] buffer);
		public abstract SpcfStringBuilder CreateStringBuilder(int capacity);
		public abstract SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length);
		public abstract SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length, SpcfEncoding encoding);

		public abstract SpcfDateFormat CreateDateFormat();		
		public abstract SpcfDateFormat CreateDateFormat(SpcfLocaleInfo localeInfo);

		public abstract SpcfNumberFormat CreateNumberFormat();
		public abstract SpcfNumberFormat CreateNumberFormat(SpcfLocaleInfo localeInfo);
				
		/// <summary>
		/// Decimals can be built from text, bytes, a double, a long, or from sign, integer part,
		/// fractional part and scale passed separately.
		/// </summary>
		public abstract SpcfDecimal CreateDecimal(string decimalString);
		public abstract SpcfDecimal CreateDecimal(byte[] bytes);
		public abstract SpcfDecimal CreateDecimal(double decimalVar);
		public abstract SpcfDecimal CreateDecimal(long decimalVar);
		public abstract SpcfDecimal CreateDecimal(int sign, long integerPart, int fractionalPart, int scale);

		/// <summary>
		/// CreateClass takes a System.Type, optionally with SpcfClass values for its type
		/// parameters. CreateClassFromInstance takes an object instead of a Type.
		/// </summary>
		public abstract SpcfClass CreateClass(Type c);
		public abstract SpcfClass CreateClass(Type c, SpcfClass[] typeParams);
		public abstract SpcfClass CreateClass();
		public abstract SpcfVersion CreateVersion(string ver);

		public abstract SpcfPortabilityResolver CreatePortabilityResolver();

		public abstract SpcfClass CreateClassFromInstance(Object classInstance);
		public abstract SpcfClass CreateClassFromInstance(Object classInstance, SpcfClass[] typeParams);
		
		public abstract SpcfPattern CreateRegexPattern(String regex);
		public abstract SpcfPattern CreateRegexPattern(String regex, int options);
		
		/// <summary>
		/// A null or empty array yields an empty stream with the default 32-byte capacity.
		/// Otherwise the bytes go into the stream's own new array, and its Length equals the array
		/// length.
		/// </summary>
		public virtual SpcfMemoryStream CreateMemoryStream(byte[] buffer)
		{
			if ((buffer != null) && (buffer.Length > 0))
			{
				return new SpcfMemoryStream(buffer);
			}
			return new SpcfMemoryStream();
		}

		/// <summary>
		/// Zip readers and writers are built over an SpcfStream. Zip files open from an SpcfFile or
		/// a name, and one overload adds a mode.
		/// </summary>
		public abstract SpcfZipReader CreateZipReader(SpcfStream zipIn);
		public abstract SpcfZipWriter CreateZipWriter(SpcfStream zipOut);

		public abstract SpcfZipEntry CreateZipEntry(String zipEntryName);

		public abstract SpcfZipFile CreateZipFile(SpcfFile file);
		public abstract SpcfZipFile CreateZipFile(String name);
		public abstract SpcfZipFile CreateZipFile(SpcfFile file, int mode);

		public abstract SpcfCRC32 CreateCRC32();

		public abstract SpcfURL CreateURL(String spec);
		public abstract SpcfURLDecoder CreateURLDecoder();
		public abstract SpcfURLEncoder CreateURLEncoder();

		/// <summary>
		/// URLs can also be built from protocol, host and file parts, with an optional port.
		/// </summary>
		public abstract SpcfURL CreateURL(String protocol, String host, String file);
		public abstract SpcfURL CreateURL(String protocol, String host, int port, String file);

		public abstract SpcfFile CreateFile(string path);
		public abstract SpcfDirectory CreateDirectory(string path);

		/// <summary>
		/// Readers and writers sit over a binary SpcfStream with an explicit SpcfEncoding.
		/// </summary>
		public abstract SpcfReader CreateReader(SpcfStream binaryStream, SpcfEncoding encoding);
		public abstract SpcfWriter CreateWriter(SpcfStream binaryStream, SpcfEncoding encoding);

		public abstract SpcfBitConverter CreateBitConverter(SpcfByteOrderEnum byteOrder);
		
		public abstract SpcfThread CreateThread(ISpcfRunnable runnableObject);
		public abstract SpcfThread CreateThread();

		public abstract SpcfResourceManager CreateResourceManager(string baseName,
			string assemblyName);
		public abstract SpcfResourceManager CreateResourceManager(string baseName,
			SpcfLocaleInfo locale,
			string assemblyName);

		public abstract SpcfPasswordDerivedKey CreatePasswordDerivedKey();

		public abstract SpcfUniqueId CreateUniqueId();
		public abstract SpcfUniqueId CreateUniqueId(bool initializeToRandomValue);
		public abstract SpcfUniqueId CreateUniqueId(string s);

		public abstract SpcfItemizableDecimal CreateItemizableDecimal(SpcfDecimal dec);
		public abstract SpcfItem CreateItem(string description, SpcfDecimal amount);
		public abstract SpcfTimeZone CreateLocalTimeZone();
		
		/// <summary>
		/// Runs once, before Instance or any other static member is first used, so
		/// InitializeFactory has finished before sFactory is read.
		/// </summary>
		static SpcfFactory()
		{
			SpcfPortabilityUtilNT.InitializeFactory();
		}
		
		public static SpcfFactory Instance
		{
			get{ return sFactory; }
		}		
	}
}

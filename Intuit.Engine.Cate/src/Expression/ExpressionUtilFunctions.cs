using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;
using Intuit.Jalrato.Foundations.Primary.Config;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Catepublic;

namespace Intuit.Engine.Cate.Expression
{
	/// <summary> 
	/// Description: ExpressionUtilFunctions class implements all methods associated with additional 
	/// expression commands defined in the Cate API specification and parameterizes all the 
	/// additional edit classes. 
	/// 
	/// An ExpressionUtilFunctions specifies the functions supported in the expression language that are not
	/// part of the Java functionality or external libraries installed as part of Cate. The ExpressionManagerImpl
	/// configures an instance of the ExpressionUtilFunctions class into the BeanShell interpreter, exposing these
	/// functions to the EL parser.
	/// 
	/// In theory, an alternative implementation of the ExpressionManager could be configured with its own
	/// set of functions for the Expression Language. This class is subject to further refactoring after the
	/// POC to convert it into a more general and customizable type.
	/// </summary>
	public class ExpressionUtilFunctions
	{
		/// <summary> Address separator used to getData from the UserSession.</summary>
		public const string ADDRESS_SEPARATOR = ".";
        
        
		/// <summary> The utility function signatures supported. Support is provided for:
		/// <ul>
		/// <li>Character, Integer, String, Date data types</li>
		/// <li>Collection types</li>
		/// <li>Character manipulation</li>
		/// <li>String comparison</li>
		/// <li>String search</li>
		/// <li>Raw data retrieval</li>
		/// <li>Collection manipulation</li>
		/// <li>Collection searching</li>
		/// <li>Composite data access)</li>
		/// <li>Composite data manipulation</li>
		/// </ul>
		/// </summary>
		public static SpcfArrayList<string> signatures = new SpcfArrayListImpl<string>();
		
		/// <summary>
		/// These strings only describe the functions exposed to expressions; nothing here checks
		/// them against the methods below.
		/// </summary>
		static ExpressionUtilFunctions()
		{
			signatures.Add("text substring(text val,int beginIndex, int endIndex)");
			signatures.Add("text upperCase(text val)");
			signatures.Add("text lowerCase(text val)");
			signatures.Add("text concat(text val1,text val2)");
			signatures.Add("int pos(text string1,text subStr)");
			signatures.Add("int length(text val)");
			signatures.Add("int toInt(text val)");
			signatures.Add("int max(int val1,int val2)");
			signatures.Add("int min(int val1,int val2)");
			signatures.Add("int getDigit(int val, int index)");
			signatures.Add("date toDate(text string1)");
			signatures.Add("date currentDate()");
			signatures.Add("datetime currentDateTime()");
			signatures.Add("collection text elements(int startIndex, int len, collection text coll )");
			signatures.Add("text elementAt(int index, collection text coll )");
			signatures.Add("collection text append(collection text coll1, collection text coll2)");
			signatures.Add("collection text unique (collection text coll)");
			signatures.Add("int indexOf(text obj, collection text coll)");
			signatures.Add("boolean contains(text obj, collection text coll)");
		}
		
		///<summary>Returns the max of the two arguments.</summary> 
		public static int Max(int val1, int val2)
		{
			int maxVal;
			if (val1 > val2)
				maxVal = val1;
			else
				maxVal = val2;
			return maxVal;
		}
        
		///<summary>
		/// Returns the min of the two arguments.
		/// </summary> 
		public static int Min(int val1, int val2)
		{
			int minVal;
			if (val1 < val2)
				minVal = val1;
			else
				minVal = val2;
			return minVal;
		}
		
		/// <summary>Returns the absolute value.</summary> 
		public static int Abs(int val)
		{
			return SpcfMath.Abs(val);
		}
		
		///<summary>
		/// Returns the digit corresponding position in the value.
		/// </summary> 
		public static int GetDigit(int val, int index)
		{
			// Index counts characters of the decimal text, so for -57 index 0 is the minus sign
			// and conversion throws; for 507 index 1 gives 0.
			return Convert.ToInt32(Convert.ToString(val)[index] + "");
		}
		
		///<summary>Returns the position of the string in another string.</summary> 
		public static int Pos(string actualValue, string subStr)
		{
			return actualValue.IndexOf(subStr);
		}

		///<summary>Returns the substring.</summary> 
		public static string Substring(string val, int beginIndex, int endIndex)
		{
			// endIndex is exclusive, as in Java: Substring("hello", 1, 3) gives "el". endIndex
			// below beginIndex throws.
			return val.Substring(beginIndex, (endIndex) - (beginIndex));
		}
		
		///<summary>Returns the string converted to uppercase.</summary> 
		public static string UpperCase(string val)
		{
			return val.ToUpper();
		}
		
		///<summary>Returns the string in lowercase.</summary> 
		public static string LowerCase(string val)
		{
			return val.ToLower();
		}
		
		///<summary>Returns length of the string.</summary> 
		public static int Length(string val)
		{
			return val.Length;
		}
        		
		///<summary>Returns int from the string.</summary> 
		public static int ToInt(string val)
		{
			int result = 0;
			try
			{
				// Parsing through double accepts "3.7" and rounds it to 4; midpoint values round
				// to even, so "2.5" gives 2.
				result = Convert.ToInt32(Convert.ToDouble(val));
			}
			catch (System.Exception)
			{
				// Any failure, including null or out-of-range input, yields 0, which cannot be
				// told apart from a real "0".
				result = 0;
			}
			return result;
		}
		
		///<summary>Returns the date parsed from the MM/dd/yyyy format.</summary> 
		public static SpcfCalendar ToDate(string dateStr)
		{
			SpcfCalendar date;
			try
			{
				// Input not matching MM/dd/yyyy gives null instead of throwing, so callers must
				// check the result.
				date = SpcfDateFormat.Parse(dateStr, "MM/dd/yyyy");
			}
			catch (SpcfFormatException)
			{
				date = null;
			}
			return date;
		}

		///<summary>Returns the current date.</summary> 
		public static SpcfCalendar CurrentDate()
		{
			return SpcfFactory.Instance.CreateCalendar();
		}
		
		///<summary>Returns the current date and time.</summary> 
		public static SpcfCalendar CurrentDateTime()
		{
			// Same call as CurrentDate; both return the current date and time.
			return SpcfFactory.Instance.CreateCalendar();
		}
		
		/// <summary>
		/// Returns the value of the field from UserSession based on the key and schema.
		/// </summary>
		public static string GetData(CateUserSession userSession, string key, string schema)
		{
			string retStr = null;
			try
			{
				// The key is qualified by the schema with a dot, so schema "a" and key "b" look up
				// "a.b".
				CateField qValue = userSession.GetCateValue(schema + "." + key);
				// Missing field, missing value and lookup error all give "", so absence cannot be
				// told from an empty value.
				retStr = ((qValue != null && qValue.Value != null))?qValue.Value:"";
			}
			catch (CateRuntimeException)
			{
				retStr = "";
			}
			return retStr;
		}
		
		/// <summary>
		/// Returns the value of the field from UserSession based on the DASH address.
		/// </summary>
		public static string GetData(CateUserSession userSession, string address)
		{
			string retStr = null;
			try
			{
				CateField qValue = userSession.GetCateValue(address);
				retStr = ((qValue != null && qValue.Value != null))?qValue.Value:"";
			}
			catch (CateRuntimeException)
			{
				retStr = "";
			}
			return retStr;
		}
		
		/// <summary> 
		/// Returns the maximum from the Object array, values are compared based on their
		/// lexicographic value. 
		/// </summary>
		public virtual object Max(object[] array)
		{
			// Sorts the caller's array in place, so its order changes after the call; an empty
			// array throws on the index.
			SpcfArraysUtil.Sort(array);
			return array[array.Length - 1];
		}
		
		/// <summary> 
		/// Returns the minimum from the Object array, values are compared based on their
		/// lexicographic value. 
		/// </summary>
		public virtual object Min(object[] array)
		{
			// Also sorts the caller's array in place, and throws for an empty array.
			SpcfArraysUtil.Sort(array);
			return array[0];
		}
        
		/// <summary> 
		/// Returns the index of the object in the collection, returns a -1. if it doesn't
		/// find the object.
		/// </summary>
		public virtual int IndexOf(System.Object object1, System.Object[] collection)
		{
			SpcfArrayList<Object> list = SpcfFactory.Instance.CreateArrayList<Object>();
			list.AddArray(collection);
			// Returns -1 when not found, as the list IndexOf does; matching follows the elements'
			// Equals.
			return list.IndexOf(object1);
		}
		
		/// <summary> 
		/// Returns true or false based on whether the object is in the collection or not.
		/// </summary>
		public virtual bool Contains(System.Object object1, System.Object[] collection)
		{
			SpcfArrayList<Object> list = SpcfFactory.Instance.CreateArrayList<Object>();
			list.AddArray(collection);
			return list.Contains(object1);
		}
		
		/// <summary> Returns the count of the objects in the collection.</summary> 
		public virtual int Count(object[] array)
		{
			return array.Length;
		}
		
		///<summary>Returns all the unique objects in the collection.</summary> 
		public virtual object[] Unique(object[] array)
		{
			// Keeps the first occurrence of each value in original order; the linear Contains
			// makes this quadratic in array size.
			SpcfArrayList<Object> set = SpcfFactory.Instance.CreateArrayList<Object>();
			SpcfArrayList<Object> list = SpcfFactory.Instance.CreateArrayList<Object>();
			list.AddArray(array);
			foreach(Object obj in list)
			{
				if (!set.Contains(obj))
					set.Add(obj);
			}
			return set.ToArray();
		}

		///<summary>
		/// Returns an appended object array containing the contents of arr1 and then those
		/// of arr2. 
		/// </summary>
		public virtual object[] Append(object[] arr1, object[] arr2)
		{
			SpcfArrayList<Object> list = SpcfFactory.Instance.CreateArrayList<Object>();
			list.AddArray(arr1);
			list.AddArray(arr2);
			return list.ToArray();
		}
		
		///<summary>
		/// Returns a object array of given length from the original object array beginning
		/// at the given start index. 
		/// </summary>
		public static object[] Elements(int startIndex, int length, System.Object[] collection)
		{
			// No bounds check: startIndex plus length past the end of collection throws, and a
			// negative length throws on allocation.
			System.Object[] subColl = new System.Object[length];
			for (int i = 0; i < length; i++)
			{
				subColl[i] = collection[(i) + startIndex];
			}
			return subColl;
		}
		
		///<summary>
		/// Returns the object that is at the specified index.
		/// </summary>
		public static object ElementAt(int index, System.Object[] collection)
		{
			System.Object retObj = null;
			// An index past the end gives null, but a negative index still throws.
			if (index < collection.Length)
			{
				retObj = collection[index];
			}
			return retObj;
		}
	}
}

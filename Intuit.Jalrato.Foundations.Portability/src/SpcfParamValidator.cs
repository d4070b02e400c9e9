using System;

namespace Intuit.Jalrato.Foundations.Portability
{

	/// <summary>
	/// This class does check of the input parameters passed to the framework classes.The main aim of this class is avoid
	/// code duplication.
	/// Created on  30th Jan, 2007
	/// </summary>
	public abstract class SpcfParamValidator
	{

	  /// <summary>
	  /// Every check is static; instances carry nothing.
	  /// </summary>
	  public SpcfParamValidator()
	  {
	  }

	  /// <summary>
	  /// Checks whether a long number is positive </summary>
	  /// <param name="variable"> The long that needs to be checked </param>
	  /// <param name="variableName"> Variable name. </param>
	  public static void CheckIsPositive(long variable, string variableName)
	  {
		// The name is validated before the value, so a null or empty name is reported as
		// "variableName" even when the value is fine.
		CheckIsNotNullOrEmptyString(variableName, "variableName");
		// Zero fails as well as negatives. The value goes into the exception as text, so -3
		// becomes "-3".
		if (!(variable > 0))
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, variable + "");
		}
	  }

	  /// <summary>
	  /// Same rules as above; the three ids are forwarded to every exception thrown.
	  /// </summary>
	  public static void CheckIsPositive(long variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);
		if (!(variable > 0))
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, variable + "", applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// Checks whether a number is non negative </summary>
	  /// <param name="variable"> The long variable that needs to be checked </param>
	  /// <param name="variableName"> Variable name. </param>
	  public static void CheckIsNonNegative(long variable, string variableName)
	  {
		CheckIsNotNullOrEmptyString(variableName, "variableName");
		// Zero passes; only values below 0 throw.
		if (variable < 0)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, variable + "");
		}
	  }

	  public static void CheckIsNonNegative(long variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);
		if (variable < 0)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, variable + "", applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// Checks if variable is null or not. If the valiiable is null, then 
	  /// IllegalArgumentException will be thrown
	  /// 
	  /// <code> 
	  /// SpcfHashMap hashMap = null;
	  /// checkIsNotNull(hashMap, "hashMap");
	  /// 
	  /// </code>
	  /// 
	  /// </summary>
	  /// <param name="variable"> </param>
	  /// <param name="variableName"> </param>
	  public static void CheckIsNotNull(object variable, string variableName)
	  {
		// The name is checked before the value, so a call with both null reports "variableName".
		if (null == variableName)
		{
		  throw new SpcfArgumentNullException("variableName");
		}
		if (variableName.Length == 0)
		{
		  // The value reported for an empty name is a two-character string of double quotes.
		  throw new SpcfArgumentOutOfRangeException("variableName", "\"\"");
		}
		if (null == variable)
		{
		  throw new SpcfArgumentNullException(variableName);
		}
	  }

	  public static void CheckIsNotNull(object variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		if (null == variableName)
		{
		  throw new SpcfArgumentNullException("variableName", applicationId, architectureId, moduleId);
		}
		if (variableName.Length == 0)
		{
		  throw new SpcfArgumentOutOfRangeException("variableName", "\"\"", applicationId, architectureId, moduleId);
		}
		if (null == variable)
		{
		  throw new SpcfArgumentNullException(variableName, applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// No name to check. The index becomes the reported parameter name, so 2 is reported as "2".
	  /// </summary>
	  public static void CheckIsNotNull(object variable, int index)
	  {
		if (null == variable)
		{
		  throw new SpcfArgumentNullException(index + "");
		}
	  }

	  public static void CheckIsNotNull(object variable, int index, int applicationId, int architectureId, int moduleId)
	  {
		if (null == variable)
		{
		  throw new SpcfArgumentNullException(index + "", applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// Check is the variable is not null and NOT an empty string. If the string
	  /// is empty or null then appropriate exception will be thrown. This method
	  /// should be used when checking parameters passed to non-private methods.
	  /// </summary>
	  public static void CheckIsNotNullOrEmptyString(string variable, string variableName)
	  {
		// Null gives SpcfArgumentNullException and empty gives SpcfArgumentOutOfRangeException.
		// Whitespace-only strings pass.
		CheckIsNotNull(variable, variableName);
		if (variable.Length == 0)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, "\"\"");
		}
	  }

	  public static void CheckIsNotNullOrEmptyString(string variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);
		if (variable.Length == 0)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, "\"\"", applicationId, architectureId, moduleId);
		}
	  }

	  public static void CheckIsNotNullOrBlankString(string variable, string variableName)
	  {
		CheckIsNotNull(variable, variableName);
		// Trim removes whitespace first, so "   " is rejected. It is still reported as a pair of
		// quotes, not as the spaces.
		if (variable.Trim().Length == 0)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, "\"\"");
		}
	  }

	  public static void CheckIsNotNullOrBlankString(string variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);
		if (variable.Trim().Length == 0)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, "\"\"", applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// Check is the variable is not null and NOT an empty array.If the array
	  /// is empty or null then appropriate exception will be thrown.This method
	  /// should be used when checking parameters passed to non-private methods.
	  /// </summary>
	  public static void CheckIsNotNullOrEmptyArray(object[] variable, string variableName)
	  {
		// An empty array throws SpcfIllegalArgumentException, a different type from the string
		// checks. Null elements are not checked.
		CheckIsNotNull(variable, variableName);
		if (variable.Length == 0)
		{
		  throw new SpcfIllegalArgumentException("Empty array- " + variableName);
		}
	  }

	  public static void CheckIsNotNullOrEmptyArray(object[] variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);
		if (variable.Length == 0)
		{
		  throw new SpcfIllegalArgumentException("Empty array- " + variableName, applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// Checks if variable is true or not. If the valiiable is false, then 
	  /// <see cref="SpcfArgumentOutOfRangeException"/> 
	  /// will be thrown
	  /// 
	  /// <code> 
	  /// String variableName="ABCD";
	  /// int length=variableName.length();
	  /// checkIsTrue(length > 3 , "variableName");
	  /// 
	  ///  </code>
	  /// </summary>
	  /// <param name="variable"> </param>
	  /// <param name="variableName"> </param>
	  public static void CheckIsTrue(bool variable, string variableName)
	  {
		// The value reported on failure is the text "false".
		CheckIsNotNullOrEmptyString(variableName, "variableName");
		if (!variable)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, "false");
		}
	  }

	  public static void CheckIsTrue(bool variable, string variableName, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);
		if (!variable)
		{
		  throw new SpcfArgumentOutOfRangeException(variableName, "false", applicationId, architectureId, moduleId);
		}
	  }

	  public static void CheckIsTrue(bool variable, string variableName, string message)
	  {
		CheckIsNotNullOrEmptyString(variableName, "variableName");
		// The name and message are validated even when variable is true. Only the message is used
		// in the exception.
		CheckIsNotNullOrEmptyString(message, "message");

		if (!variable)
		{
		  throw new SpcfIllegalArgumentException(message);
		}
	  }

	  public static void CheckIsTrue(bool variable, string variableName, string message, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);
		CheckIsNotNullOrEmptyString(message, "message", applicationId, architectureId, moduleId);

		if (!variable)
		{
		  throw new SpcfIllegalArgumentException(message, applicationId, architectureId, moduleId);
		}
	  }

	  /// <summary>
	  /// Check if the buffer input overlaps the bounds of the buffer provided
	  /// 
	  /// This involves checking if the buffer has an element at the supplied position
	  /// in releation to the count argument.
	  /// </summary>
	  public static void CheckArrayParams(byte[] buffer, int offset, int count)
	  {
		CheckIsNotNull(buffer, "Buffer");
		CheckIsNonNegative(offset, "Offset");
		CheckIsNonNegative(count, "Count");
		// offset + count equal to Length is accepted. With Length 10, offset 4 and count 6 pass,
		// but count 7 throws. Offset equal to Length passes when count is 0.
		if (offset + count > buffer.Length)
		{
		  throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.");
		}
	  }

	  public static void CheckArrayParams(byte[] buffer, int offset, int count, int applicationId, int architectureId, int moduleId)
	  {
		CheckIsNotNull(buffer, "Buffer", applicationId, architectureId, moduleId);
		CheckIsNonNegative(offset, "Offset", applicationId, architectureId, moduleId);
		CheckIsNonNegative(count, "Count", applicationId, architectureId, moduleId);
		if (offset + count > buffer.Length)
		{
		  throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.", applicationId, architectureId, moduleId);
		}
	  }

	  public static void CheckArrayParams(char[] buffer, int offset, int count)
	  {
		// A negative offset or count is rethrown as SpcfIndexOutOfBoundsException wrapping the
		// range error. The byte[] overload lets the SpcfArgumentOutOfRangeException escape
		// instead.
		try
		{
		  CheckIsNotNull(buffer, "Buffer");
		  CheckIsNonNegative(offset, "Offset");
		  CheckIsNonNegative(count, "Count");
		  if (offset + count > buffer.Length)
		  {
			throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.");
		  }
		}
		catch (SpcfArgumentOutOfRangeException e)
		{
		  throw new SpcfIndexOutOfBoundsException(e);
		}
	  }

	  public static void CheckArrayParams(char[] buffer, int offset, int count, int applicationId, int architectureId, int moduleId)
	  {
		// Same conversion as above, with the ids carried onto the wrapping exception.
		try
		{
		  CheckIsNotNull(buffer, "Buffer", applicationId, architectureId, moduleId);
		  CheckIsNonNegative(offset, "Offset", applicationId, architectureId, moduleId);
		  CheckIsNonNegative(count, "Count", applicationId, architectureId, moduleId);
		  if (offset + count > buffer.Length)
		  {
			throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.", applicationId, architectureId, moduleId);
		  }
		}
		catch (SpcfArgumentOutOfRangeException e)
		{
		  throw new SpcfIndexOutOfBoundsException(e, applicationId, architectureId, moduleId);
		}
	  }
	}
}

using System;

namespace Intuit.Engine.Cate.Datasource.Validation
{
	/// <summary>
	/// Rules attached to a field: mask format, bounds, ranges, enumerated and tainted values, and
	/// maximum length.
	/// </summary>
	public interface CateValueValidation
	{
		/// <summary>  Specifies whether a mask exists. </summary>
		bool HasFormat();
		
		/// <summary>  Specifies whether constraints exists.  If so, then expect the message handle
		/// to return valid messages.
		/// </summary>
		bool HasConstraints();
		
		/// <summary>  Specifies whether message exists. </summary>
		bool HasMessage();
		
		/// <summary>  Specifies whether minimum value exists. </summary>
		bool HasMinimum();
		
		/// <summary>  Specifies whether maximum value exists. </summary>
		bool HasMaximum();
		
		/// Specifies whether multiple ranges exist
		bool HasMultipleRanges();
		
		/// <summary>  Specifies whether given text is within range of values. </summary>
		bool InRange(String enteredValue);
		
		/// <summary>  Specifies whether value was enumerated. </summary>
		bool HasEnumeratedValues();
		
		/// <summary>  Specifies whether value was tainted. </summary>
		bool HasTaintedValues();

        /// <summary>  Specifies whether value has a maximum permitted length. </summary>
        bool HasMaximumLength();

        /// <summary>
        /// Determines whether <c>testValue</c> adheres to the rules of this instance.
        /// </summary>
        /// <param name="testValue">The value to test.</param>
        /// <returns><c>true</c> if the value is valid; otherwise <c>false</c>.</returns>
        bool IsValid(String testValue);

        /// <summary>  Handle to the Format, defined in the topology. </summary>
        CateAbstractFormat Format
        {
            // Format built from the field's mask.
            get;
        }

        /// <summary>  Handle to the message. </summary>
		String Message
		{
		    get;
		}
		
		/// <summary>  Handle to min. </summary>
		String Minimum
		{
		    // Minimum and maximum are strings, compared through the format's InRange when one is
		    // set.
		    get;
		}
		
		/// <summary>  Handle to max. </summary>
		String Maximum
		{
		    get;
		}

		/// Handle to range array
		CateValueRange[] Ranges
		{
		    get;
		}
		
		/// <summary>  Handle to values defined in an enumerated list. 
		/// </summary>
		String[] EnumeratedValuesArray
		{
		    get;
		}
		
		/// <summary>  Handle to values defined in an tainted list. 
		/// </summary>
		String[] TaintedValues
		{
		    get;
		}

        /// <summary>  Handle to the maximum permitted length of the field. </summary>
        int MaximumLength
        {
            // Only meaningful when HasMaximumLength is true.
            get;
        }
	}
}

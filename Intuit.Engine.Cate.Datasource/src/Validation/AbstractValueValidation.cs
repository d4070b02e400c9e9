using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Engine.Cate.Datasource.Validation;
namespace Intuit.Engine.Cate.Datasource.Validation
{

/// <summary> This class defines a value in the Cate datasource, such as its format, ranges,
/// and a collection of enumerated values
/// </summary>

public abstract class AbstractValueValidation:CateValueValidation
{
	public abstract string[] TaintedValues { get; }
	public abstract bool HasMaximumLength();
	public abstract bool HasTaintedValues();
	public abstract bool HasMaximum();
	public abstract bool HasMinimum();
	public abstract string Minimum { get; }
	public abstract string Maximum { get; }
	public abstract int MaximumLength { get; }
	protected CateAbstractFormat format = null;
	protected SpcfArrayList < string > validValues = null;
	protected SpcfArrayList < CateValueRange > ranges = null;
	protected static readonly string[] NULL_STRING_ARRAY = new string[0];
	protected static readonly CateValueRange[] NULL_RANGE_ARRAY = new CateValueRange[0];
	/// <summary> constructor for a CateValueValidation object</summary>
	public AbstractValueValidation()
	{
	}
	
	/// <summary> returns true iff this Value has a non-null format specified</summary>
	public virtual bool HasFormat()
	{
		return (!(format == null));
	}
	
	/// <summary> returns true iff this Value has any constraints on the validty or range of possible values</summary>
	public virtual bool HasConstraints()
	{
		// True when any of enumerated values, ranges, minimum, maximum, maximum length or tainted
		// values is present; format alone does not count.
		return ((!(!HasEnumeratedValues() && !HasMultipleRanges() && !HasMaximum() && !HasMinimum() && !HasMaximumLength())) || (HasTaintedValues()));
	}
	
	/// <summary> returns true iff this Value has a constructed message
	/// outlining the types of constraints applied to this Value
	/// </summary>
	public virtual bool HasMessage()
	{
		// A message is reported whenever a format is set, even with no constraints, because
		// Message always starts with the type sentence.
		return (HasFormat());
	}
	
	/// <summary> returns true iff this Value has multiple ranges
	/// applied to it; false otherwise
	/// </summary>
	public virtual bool HasMultipleRanges()
	{
		// One range is enough to count as "multiple ranges"; the name does not mean two or more.
		return (ranges != null && ranges.Size >= 1);
	}
	
	
	/// <summary> reutrns true iff this Value has a list of enumerated values specified for it</summary>
	public virtual bool HasEnumeratedValues()
	{
		return (validValues != null && validValues.Size > 0);
	}

	/// <summary>Tests to see whether a value is within the enumerated list of values or the specified range.
	/// Also, if the range/enumerated values are specified but the value is within the limits of the data type itself, returns true;
	/// </summary>
	/// <param name='testValue'>the value to test for whether it's inrange or not</param>
    public virtual bool InRange(string testValue)
	{
		// No format means nothing can compare values, so every value counts as in range.
		if (!HasFormat())
		{
			return true;
		}
		else if (!HasEnumeratedValues() && !HasMaximum() && !HasMinimum() && !HasMultipleRanges())
		{
			return true;
		}
		else
		{
			bool result = false;
			
			CateDataType type = format.DataType;
			// Text and custom types only take part in the enumerated check; minimum, maximum and
			// ranges are never applied to them.
			bool isText = (type == CateDataType.TEXT || type == CateDataType.CUSTOM);
			if (HasEnumeratedValues())
			{
				foreach (string val in validValues)
				{
					if (format.Compare(testValue, val) == 0)
					{
						return true;
					}
				}
				// For text, a value missing from the enumerated list is rejected; for other types
				// it may still pass via min/max or ranges.
				if (isText)
				{
					return false;
				}
			}
			if (isText)
			{
				return true;
			}

			// Minimum and maximum are inclusive. Passing both returns at once; failing still lets
			// the multiple ranges accept the value.
			if (HasMinimum() || HasMaximum())
			{
				bool minResult = true;
				bool maxResult = true;
				if (HasMinimum())
				{
					int compareResult = format.Compare(testValue, Minimum);
					minResult = (compareResult >= 0);
				}
				if (HasMaximum())
				{
					int compareResult = format.Compare(testValue, Maximum);
					maxResult = (compareResult <= 0);
				}
				result = minResult && maxResult;
				if (result)
				{
					return result;
				}
			}
			if (HasMultipleRanges())
			{
				bool outcome = false;
				foreach (CateValueRange range in ranges)
				{
					// Any one matching range is enough; each range is inclusive at both ends.
					if (format.InRange(testValue, range.Minimum, range.Maximum))
					{
						outcome = true;
						break;
					}
				}
				return outcome;
			}
            return false;
		}

	}

	/// <summary> tests to see whether a value is proper based on its Format,
	/// but does not check enumerated values or ranges.
	/// </summary>
	public virtual bool IsValid(string testValue)
	{
		// Empty or null input always counts as valid, so a required field must be enforced
		// elsewhere.
		if (testValue == null || testValue.Length < 1)
		{
			return true;
		}
		if (!HasFormat())
		{
			return true;
		}
		
		

		bool validData = format.IsValid(testValue);
		
		CateDataType type = format.DataType;
		
		// check for tainted values
		//
		if (HasTaintedValues())
		{
			// A tainted value is accepted even when the format rejects it, which is why this runs
			// before the validData check.
			string[] taintedValues = TaintedValues;
			foreach (string tainted in taintedValues)
			{
				if (tainted.Equals(testValue))
				{
					return true;
				}
			}
		}
		
		if (!validData)
		{
			return false;
		}
		
		

		// For text with a maximum length only the length is checked, so enumerated values are
		// skipped on this path. E.g. limit 5: "abcde" passes, "abcdef" fails.
		if (type == CateDataType.TEXT && HasMaximumLength())
		{
			return (testValue.Length <= MaximumLength);
		}
		
		// if there are no ranges, we'll
		// just return true
		//
		if ((HasMinimum() || HasMaximum() || HasMultipleRanges() || HasEnumeratedValues()) && validData)
		{
			return InRange(testValue);
		}
		return validData;
	}
	
	/// <summary> Returns the format for the Value, or null if no format was specified.</summary>
	/// <summary> Sets the Format object for this Value
	/// 
	/// </summary>
	/// <param name="format">Theformat to apply to this Value
	/// </param>
	virtual public CateAbstractFormat Format
	{
        get { return format; }
        set { format = value; }
	}

	/// <summary> Gets all the ranges encapsulated by this Value.<p>
	/// If there are no ranges, this call will an array of size 0.</p>
	/// </summary>
	virtual public CateValueRange[] Ranges
	{
        get
        {
            if (ranges == null)
            {
                return NULL_RANGE_ARRAY;
            }
            if (ranges.Size < 1)
            {
                return NULL_RANGE_ARRAY;
            }
            // Returns a copy, so callers changing the array do not change the stored ranges.
            return ranges.ToArray<CateValueRange>(new CateValueRange[ranges.Size]);
        }
	}
	
	/// <summary> Returns the enumerated values set of this Value</summary>
	virtual public System.String[] EnumeratedValuesArray
	{
        get
        {
            if ((validValues != null) && (validValues.Size > 0))
            {
                return validValues.ToArray<string>(new string[validValues.Size]);
            }
            else
            {
                return NULL_STRING_ARRAY;
            }
        }
	}
	/// <summary> Returns a textual descriptions of this Value objects's ranges,
	/// enumerated values, and maximum/minimum constraints.
	/// </summary>
	virtual public System.String Message
	{
        get
        {
            SpcfStringBuilder tmp = SpcfStringBuilder.CreateInstance("");
            if (HasFormat())
            {
                CateDataType type = Format.DataType;
                tmp.Append("This field is of type " + type + ". ");
            }
            if (!HasConstraints())
            {
                return tmp.ToString();
            }
            if (HasMaximumLength())
            {
                // The text follows a fixed order: type, length, ranges, minimum, maximum,
                // enumerated, tainted. Each sentence ends in ". " so they can be chained.
                tmp.Append("Value must be at most " + MaximumLength + " characters long. ");
            }
            if (HasMultipleRanges())
            {
                CateValueRange[] ranges = Ranges;
                foreach (CateValueRange r in ranges)
                {
                    tmp.Append("Value must be within " + r.Minimum + " and " + r.Maximum + ". ");
                }
            }
            if (HasMinimum())
            {
                tmp.Append("Value must be at least " + Minimum + ". ");
            }
            if (HasMaximum())
            {
                tmp.Append("Value must be at most " + Maximum + ". ");
            }
            if (HasEnumeratedValues())
            {
                string[] enums = EnumeratedValuesArray;
                tmp.Append("Value can be one of the following values: ");
                foreach (string val in enums)
                {
                    tmp.Append(val + " ");
                }
                tmp.Append(".");
            }
            if (HasTaintedValues())
            {
                string[] tainted = TaintedValues;
                tmp.Append("Value can be one of the following tainted values: ");
                foreach (string val in tainted)
                {
                    tmp.Append(val + " ");
                }
                tmp.Append(".");
            }
            return tmp.ToString();
        }
	}
}
}

/*
 * Formats and parses numbers for one culture. A pattern has optional prefix characters, a digit
 * body of '#', '0', ',' and '.', and optional suffix characters. SetPattern validates the pattern,
 * derives a grouping size from it, and stores both the pattern and a matching NumberFormatInfo.
 * Format requires that call first and passes both to .NET custom numeric formatting. Parsing
 * ignores the pattern and uses only the culture, treating a percent symbol as a request to divide
 * by 100.
 */
using System;
using System.Globalization;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
public class SpcfNumberFormatImpl : SpcfNumberFormat
{
    public SpcfNumberFormatImpl()
    {
        // The current culture is read once here; later changes to the thread culture do not affect
        // this instance.
        mLocale = CultureInfo.CurrentCulture;
    }

    public SpcfNumberFormatImpl( SpcfLocaleInfo localeInfo )
    {
        mLocale = SpcfLocaleInfoUtility.GetCultureInfo( localeInfo );
    }

    public override String SetPattern( String pattern )
    {
       // Null before the first successful call, so the first call returns null.
       String oldPattern = mPattern;

       SpcfParamValidator.CheckIsNotNullOrEmptyString( pattern, "pattern" );

       // Validation runs before any field changes, so a rejected pattern leaves the previous
       // pattern and format in effect.
       String errMessage = ValidatePattern( pattern );
       if ( errMessage != null ) {
        throw new SpcfFormatException( errMessage );
       }


       NumberFormatInfo newNumberFormat = mLocale.NumberFormat;

       int groupSize = -1;
       // Group size is the count of characters between the last comma and the decimal point, or
       // the end of the digits after it. "#,##0.00" gives 5 - 1 - 1 = 3. A comma at index 0 is ignored.
       int lastCommaIndex = pattern.LastIndexOf(',');

       if ( lastCommaIndex > 0 ) {
            int decIndex = pattern.LastIndexOf('.');

            if ( decIndex >= 0 ) 
                groupSize = decIndex - lastCommaIndex - 1;
            else {
                // Without a decimal point, the run of '#' and '0' after the last comma is counted.
                // For "#,##0" the scan stops at index 5, giving 5 - 1 - 1 = 3.
                int endIndex = lastCommaIndex + 1;
                while ( endIndex < pattern.Length &&
                        ( pattern[endIndex] == '#' || pattern[endIndex] == '0' ) )
                    ++endIndex;
                groupSize = endIndex - lastCommaIndex - 1;
            }
       }

       // A size of zero, as from "#,.0", leaves the culture's group sizes unchanged.
       if ( groupSize > 0 ) {
            if ( groupSize > 9 ) {
                throw new SpcfFormatException( "Pattern Numeric group size cannot " +
                                               "be bigger than 9." );
            }

            // Cloned so the new group size is set on a private copy and not on the culture's own
            // NumberFormatInfo.
            newNumberFormat = (NumberFormatInfo) newNumberFormat.Clone();
            newNumberFormat.NumberGroupSizes = new int[] { groupSize };
       }
        
       mPattern = pattern;
       mNumberFormat = newNumberFormat;

    
       return oldPattern; // Return previous pattern
    }

    /// <summary>
    /// Returns null for an acceptable pattern, otherwise a message describing the first problem
    /// found; SetPattern turns that message into SpcfFormatException.
    /// </summary>
    private String ValidatePattern( String pattern )
    {
        // Matches "E" followed only by zeros, such as "E" or "E000". SetPattern has already
        // rejected an empty pattern, which would make the zero count negative here.
        if ( pattern.Equals( "E" + new String('0',pattern.Length-1)) ) {
            return "Exponential notation formats are not supported.";
        } 

        /* Make sure the pattern contains a valid Numeric format.
         */

        int i = 0;
        int percentCount = 0;
        char c;

        /* Parse exactly one prefix.
         */
        while ( i < pattern.Length ) {
            c = pattern[i];

            // Letters, parentheses and the first character of the culture's currency symbol are
            // allowed as prefix text. Only the first character of the percent symbol is counted.
            if ( Char.IsLetter(c) || 
                 c == ')' || c == '(' ||
                 c == mLocale.NumberFormat.CurrencySymbol[0] ) {
                // skip it
            } else if ( c == mLocale.NumberFormat.PercentSymbol[0] ) {
                ++percentCount;
            } else if ( c == '#' || c == '0' ) {
                // start of the Numeric format
                break;
            } else {
                return "Invalid prefix char '" + c + "' at position " + i +
                       " in '" + pattern + "' pattern";
            }
            ++i;
        }

         
        // Reaching the end means no '#' or '0' appeared, as in "USD".
        if ( i == pattern.Length ) {
            return "Pattern '" + pattern + "' doesn't contain the Numeric format";
        }

        bool seenPoint = false;
        bool seenZero = false;
        bool seenOctothorp = false;
        bool lastWasComma = false;

        /* Parse the Numeric format : #s, 0s, group separators and optionally
         * a decimal point.
         */
        while ( i < pattern.Length ) {
            c = pattern[i];

            if ( c == '#' ) {
                seenOctothorp = true;
                lastWasComma = false;
                if ( ! seenPoint && seenZero ) {
                    return "Pattern '" + pattern + "' contains #s after the 0s in the " +
                           "Numeric integer format";
                }
            } else if ( c == '0' ) {
                seenZero = true;
                lastWasComma = false;
                if ( seenPoint && seenOctothorp ) {
                    return "Pattern '" + pattern + "' contains 0s after the #s in the " +
                           "Numeric fractional format";
                }
            } else if ( c == ',' ) {

            // Only Numeric integer format gets the ',' grouping pattern.
            // Numeric Fractional format doesn't get the ',' grouping pattern.
            if ( lastWasComma ) {
                return "Pattern '" + pattern + "' contains consecutive commas";
            }
            
            if ( seenPoint ) {
                return "Pattern '" + pattern + "' contains commas in the Numeric fractional format";
            }
            lastWasComma = true;

            } else if ( c == '.' ) {
                if ( seenPoint ) {
                    return "Pattern '" + pattern + "' contains multiple fractional points in " +
                           "the Numeric fractional format";
                }

                // Clearing the flags makes the integer and fractional parts follow separate rules.
                // Integer digits must be #s then 0s ("#0" passes, "0#" fails), and fractional
                // digits must be 0s then #s ("0.0#" passes, "0.#0" fails).
                seenPoint = true;
                seenOctothorp = false;
                seenZero = false;
                lastWasComma = false;

                // Make sure a '#' or '0' follows the point

                if ( i + 1 >= pattern.Length || 
                     ( pattern[i+1] != '0' && pattern[i + 1] != '#' ) ) {
                    return "Pattern '" + pattern + "' contains a fractional point not followed " +
                           "by a valid Numeric fractional format";
                }
            } else {
                // No more patttern for Numeric format, start with the Postfix
                break;
            }
            ++i;
        }

        /* Parse the post-fix
         */
        while (i < pattern.Length) {
            // The suffix accepts the same characters as the prefix; any '#', '0', comma or point
            // after the body is an error.
            c = pattern[i];
            
            if ( Char.IsLetter(c) || 
                 c == ')' || c == '(' ||
                 c == mLocale.NumberFormat.CurrencySymbol[0] ) {
                /* skip it */
            } else if ( c == mLocale.NumberFormat.PercentSymbol[0] ) {
                ++percentCount;
            } else {
                return "Invalid prefix char '" + c + "' at position " + i +
                       " in '" + pattern + "' pattern";
            }
            ++i;
        }

        // Percent symbols are counted across prefix and suffix together, so "%0%" fails while "0%"
        // and "%0" pass.
        if ( percentCount > 1 ) {
            return "Pattern '" + pattern + "' contains multiple " +
                   mLocale.NumberFormat.PercentSymbol + " chars";
        }

        // pattern is fine
        return null;
    }

    public override String Format( double number )
    {
	if ( mPattern == null || mNumberFormat == null )
            throw new SpcfFormatException( "SetPattern() has not been called to set a pattern before." );

        String text = number.ToString( mPattern, mNumberFormat );

        // Adds a leading '-' when the value is negative, or negative zero by
        // SpcfMathImpl.IsNegativeZero, and the formatted text does not already start with one. The
        // sign then goes before any prefix text.
        if ( ( number < 0.0 || SpcfMathImpl.IsNegativeZero( number ) ) &&
              ( text[0] != '-' ) ) {
            return "-" + text;
        } 

        return text;
    }


    public override String Format( long number )
    {
        if ( mPattern == null || mNumberFormat == null )
            throw new SpcfFormatException( "SetPattern() has not been called to set a pattern before." );

        String text = number.ToString( mPattern, mNumberFormat );

        if ( number < 0 && text[0] != '-' ) {
            return "-" + text;
        }

        return text;
    }

    protected override double DoParseDouble( String text )
    {
        SpcfParamValidator.CheckIsNotNullOrEmptyString( text, "text" );

        bool fraction = false;
        double result = 0.0;

	    // A copy of the input is kept for the error message, because text changes when the percent
	    // symbol is removed.
	    String orgText = new String( text.ToCharArray() );

        // Remove percent symbol from String
        int index = text.IndexOf( mLocale.NumberFormat.PercentSymbol );
        // Only the first occurrence is removed, and the parsed value is later divided by 100, so
        // "50%" gives 0.5. A second percent symbol stays in the text and makes the parse fail.
        if ( index > -1 ) {
            text = text.Remove( index, 1 );

            fraction = true;
        }
        
        try {
            // Whitespace and exponents are not among the allowed styles, so " 5" and "1E3" are
            // rejected. Thousands separators and the currency symbol follow mLocale.
            result = Double.Parse( text, NumberStyles.AllowLeadingSign | 
                                         NumberStyles.AllowDecimalPoint |
                                         NumberStyles.AllowThousands |
                                         NumberStyles.AllowCurrencySymbol,
                                         mLocale );
        } catch ( Exception exc ) {
            throw new SpcfIllegalArgumentException( "ParseDouble(" + orgText + ") failed.", exc );
        }

        if ( fraction )
            result = result/100.0;

        return result;
    }

    protected override long DoParseLong( String text )
    {
        SpcfParamValidator.CheckIsNotNullOrEmptyString( text, "text" );

        bool fraction = false;
        long result = 0;

        // Remove percent symbol from String
        int index = text.IndexOf( mLocale.NumberFormat.PercentSymbol );
        if ( index > -1 ) {
            text = text.Remove( index, 1 );

            fraction = true;
        }


        try {
            // Without AllowDecimalPoint, "1.5" fails to parse.
            result = Int64.Parse( text, NumberStyles.AllowLeadingSign |
                                        NumberStyles.AllowThousands |
                                        NumberStyles.AllowCurrencySymbol,
                                        mLocale );
        } catch ( Exception exc ) {
            throw new SpcfIllegalArgumentException( "ParseLong(" + text + ") failed.", exc );
        }

        // Integer division truncates toward zero: "250%" gives 2 and "-150%" gives -1.
        if ( fraction )
            result = result/100;

        return result;
    }

    protected CultureInfo mLocale;
    /// <summary>
    /// Null until SetPattern succeeds; Format checks this field together with mPattern.
    /// </summary>
    protected NumberFormatInfo mNumberFormat;
    private String mPattern;
}

}

/*
 * Static helpers for scanning regex source text by hand. A character counts as escaped when an odd
 * run of backslashes directly precedes it. Bracket characters are paired, and the partner of a
 * bracket is found by walking left or right while skipping escaped brackets and tracking nesting
 * for parentheses and square brackets. IsWithinCharacterClass combines these to test whether an
 * index sits between an unescaped '[' and its ']'.
 */
namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
    
public sealed class SpcfRegexUtil
{
    /// <summary>
    /// The private constructor prevents instances, since every member is static.
    /// </summary>
    private SpcfRegexUtil()
    {
    }

    /// <summary>
    /// Only the backslashes immediately before metaCharIdx decide the result. Example: in "\(" the
    /// '(' has one backslash before it and is escaped. In "\\(" it has two and is not. An
    /// out-of-range index, or any character other than a backslash just before it, gives -1 and
    /// therefore false.
    /// </summary>
    public static bool IsEscaped(string inputRegex, char metaChar, int metaCharIdx)
    {
        bool _result = false;

        //- Determine if this meta char is a part of a continuous
        //- escape sequence (where those that aren't are considered
        //- unescaped). If the escape-count is a negative one
        //- then either the regex is null or the meta index falls
        //- outside the bounds of the string.
        //-
        int _escapeCount = BacktrackContinuousEscapeCount(inputRegex, metaCharIdx - 1);
        // Odd counts mean the last backslash escapes this character. Even counts mean the
        // backslashes pair off and escape each other.
        if ((_escapeCount > 0) && ((_escapeCount % 2) == 1))
        {
            _result = true;
        }
        return _result;
    }
    
    /// <summary>
    /// Returns -1 for a null or empty string, an out-of-range fromIdx, or a non-backslash at
    /// fromIdx. Otherwise it counts the unbroken run of backslashes ending at fromIdx, including
    /// fromIdx itself. Example: "a\\\" with fromIdx 3 gives 3.
    /// </summary>
    public static int BacktrackContinuousEscapeCount(string inputRegex, int fromIdx)
    {
        //- These are couted *before* the character indexed by fromIdx (which
        //- itself is a special character)
        //-
        if (inputRegex == null || inputRegex.Length == 0)
        {
            return -1;
        }
        if (fromIdx < 0 || fromIdx >= inputRegex.Length)
        {
            return -1;
        }
        if (inputRegex[fromIdx] != '\\')
        {
            return -1;
        }
        
        // Walks left until a non-backslash or the start of the string.
        int _result = 0;
        while (fromIdx >= 0)
        {
            if (inputRegex[fromIdx] == '\\')
            {
                _result++;
                fromIdx--;
            }
            else
            {
                break;
            }
        }     
        return _result;
    }
    
    /// <summary>
    /// Maps ']', ')' and '}' to their openers. Any other character gives (char)0, which callers
    /// treat as "not a bracket".
    /// </summary>
    public static char GetOpeningBracket(char closingBracket)
    {
        char _result = (char)0;
        switch (closingBracket)
        {
            case ']':
                _result = '['; break;
            case ')':
                _result = '('; break;
            case '}':
                _result = '{'; break;
            default:
                break;
        }        
        return _result;
    }

    public static char GetClosingBracket(char openingBracket)
    {
        char _result = (char)0;
        switch (openingBracket)
        {
            case '[':
                _result = ']'; break;
            case '(':
                _result = ')'; break;
            case '{':
                _result = '}'; break;
            default:
                break;
        }        
        return _result;
    }
    

    
    /// <summary>
    /// Returns -1 when openingBracket is not a known bracket, the string is empty or null, or
    /// closingBracketIdx does not hold the matching closer. A scan that finds no partner throws
    /// SpcfPatternSyntaxException instead.
    /// </summary>
    public static int FindOpeningBracketIdx(string inputRegex, char openingBracket, int closingBracketIdx)
    {
        char _closingBracket = GetClosingBracket(openingBracket);
        if (_closingBracket == 0 || inputRegex == null || inputRegex.Length == 0)
        {
            return -1;
        }
        if (closingBracketIdx < 0 || closingBracketIdx >= inputRegex.Length)
        {
            return -1;
        }
        if (inputRegex[closingBracketIdx] != _closingBracket)
        {
            return -1;
        }
        // The closer at closingBracketIdx is already counted, so the scan stops at the first
        // position where the opener count catches up. Example: in "(a(b))" from index 5, ')' at 4
        // makes two closers, '(' at 2 makes one opener, and '(' at 0 makes two openers, so the
        // result is 0.
        int _result = -1;
        int _opCount = 0;
        int _clCount = 1;
        int _regIdx = closingBracketIdx - 1;
        while (_regIdx >= 0)
        {
            // The do/while(false) block lets each break leave only the checks. The test after the
            // block then decides whether to end the outer scan.
            do
            {
                if (inputRegex[_regIdx] == openingBracket && !IsEscaped(inputRegex, inputRegex[_regIdx], _regIdx))
                {
                    // Only parentheses and square brackets are nested. For '{', the first
                    // unescaped '{' to the left is accepted at once.
                    if ((openingBracket == '(') || (openingBracket == '['))
                    {
                         _opCount ++;
                         if ((_opCount - _clCount) == 0)
                         {
                             _result = _regIdx;
                             break;
                         }
                     }
                     else
                     {
                         _result = _regIdx;
                         break;
                     }
                }
                else if (inputRegex[_regIdx] == _closingBracket && !IsEscaped(inputRegex, inputRegex[_regIdx], _regIdx))
                {
                    // Meeting an unescaped '}' before any '{' is reported as unbalanced.
                    if ((_closingBracket == ')') || (_closingBracket == ']'))
                    {
                         _clCount ++;
                         if ((_opCount - _clCount) == 0)
                         {
                             _result = _regIdx;
                             break;
                         }
                     }
                     else
                     {
                         throw new SpcfPatternSyntaxException("Unbalanced brackets count");
                     }   

                }

            } while (false);
            if (_result != -1)
            {
                break;
            }
            else
            {
                _regIdx--;
            }
        }
        // Reaching the start of the string without a balance means the closer has no partner.
        if (_result == -1)
        {
            throw new SpcfPatternSyntaxException("Unbalanced brackets count");
        }
                 
        return _result;
    }

    /// <summary>
    /// Mirror of FindOpeningBracketIdx, scanning right. Here the caller gives the closing character
    /// and the index of its opener. Invalid input gives -1, and no partner throws
    /// SpcfPatternSyntaxException. Example: in "(a)(b)" from index 0, ')' at 2 balances, so the
    /// result is 2.
    /// </summary>
    public static int FindClosingBracketIdx(string inputRegex, char closingBracket, int openingBracketIdx)
    {
        char _openingBracket = GetOpeningBracket(closingBracket);
        if (_openingBracket == 0 || inputRegex == null || inputRegex.Length == 0)
        {
            return -1;
        }
        if (openingBracketIdx < 0 || openingBracketIdx >= inputRegex.Length)
        {
            return -1;
        }
        if (inputRegex[openingBracketIdx] != _openingBracket)
        {
            return -1;
        }
        int _result = -1;
        // The opener at openingBracketIdx is already counted, so the first closer that equalizes
        // the counts ends the scan.
        int _opCount = 1;
        int _clCount = 0;
        int _regIdx = openingBracketIdx + 1;
        while (_regIdx < inputRegex.Length)
        {
            do
            {
                if (inputRegex[_regIdx] == closingBracket && !IsEscaped(inputRegex, inputRegex[_regIdx], _regIdx))
                {
                    if ((closingBracket == ')') || (closingBracket == ']'))
                    {
                         _clCount ++;
                         if ((_opCount - _clCount) == 0)
                         {
                             _result = _regIdx;
                             break;
                         }
                    }
                    else
                    {
                        _result = _regIdx;
                        break;
                    }
                }   
                else if (inputRegex[_regIdx] == _openingBracket && !IsEscaped(inputRegex, inputRegex[_regIdx], _regIdx))
                {
                    // For braces, an unescaped '{' found before the '}' is reported as unbalanced,
                    // and the first unescaped '}' is accepted without nesting.
                    if ((_openingBracket == '(') || (_openingBracket == '['))
                    {
                         _opCount ++;
                         if ((_opCount - _clCount) == 0)
                         {
                             _result = _regIdx;
                             break;
                         }
                    }
                    else
                    {
                         throw new SpcfPatternSyntaxException("Unbalanced brackets count");
                    }
                }

            } while (false);
            if (_result != -1)
            {
                break;
            }
            else
            {
                 _regIdx++;
            }
        }
        if (_result == -1)
        {
            throw new SpcfPatternSyntaxException("Unbalanced brackets count");
        }
        return _result;
    }

    /// <summary>
    /// Finds the first unescaped ']' at or after idx, then its matching '[', and returns true only
    /// if idx lies strictly between them. Example: in "a[bc]d", index 2 gives true, while index 0
    /// and index 4 (the ']') give false. With no ']' after idx, the result is false. An unbalanced
    /// class lets SpcfPatternSyntaxException from FindOpeningBracketIdx propagate.
    /// </summary>
    public static bool IsWithinCharacterClass(string inputRegex, int idx)
    {
        bool _result = false;
        if (inputRegex == null || (idx < 0) || (idx >= inputRegex.Length))
        {
            return false;
        }

        int _closingBracketIdx = -1;
        int i = idx;
        while (i < inputRegex.Length)
        {
             char _char = inputRegex[i];
             if (_char == ']' && !IsEscaped(inputRegex, ']', i))
             {
                 _closingBracketIdx = i;
                 break;
             }
             i ++;
        }
        if (_closingBracketIdx != -1)
        {
            //- Find opening bracket before the one that has been found
            //-
            int _openingBracketIdx = FindOpeningBracketIdx(inputRegex, '[', _closingBracketIdx);
            // The strict comparisons keep the brackets themselves outside the class.
            if ((_openingBracketIdx >= 0) && (idx > _openingBracketIdx) && (idx < _closingBracketIdx))
            {
                _result = true;
            }
        }
        return _result;
    }


}
}

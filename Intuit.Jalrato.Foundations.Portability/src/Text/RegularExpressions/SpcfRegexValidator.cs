/*
 * Rejects regular expressions that use possessive quantifiers, such as a*+ or x{2}+. Validate
 * throws SpcfPatternSyntaxException when ContainsPossessiveQuantifier finds one. The scan skips
 * bracket and brace groups whole, using SpcfRegexUtil to find where they close and which
 * characters are escaped, and throws when brackets do not balance.
 */
namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
    public class SpcfRegexValidator
    {
        public SpcfRegexValidator()
        {
        }

        public static void Validate(string inputRegex)
        {
            if (ContainsPossessiveQuantifier(inputRegex))
            {
                throw new SpcfPatternSyntaxException("possessive quantifiers are not supported in JALRATO-F!");
            }
        }

        public static bool ContainsPossessiveQuantifier(string inputRegex)
        {
            bool contains = false;
            // A null pattern is not scanned and yields false.
            if (null != inputRegex)
            {
                char cur;
                // The closing brace of a property class such as \p{Digit}; a '+' after it is a
                // plain quantifier of that class, not a possessive one.
                int propertyCloseIdx = -1;
                for (int i = 0; i < inputRegex.Length; i++)
                {
                    cur = inputRegex[i];
                    if ((('[' == cur) || ('{' == cur)) && !SpcfRegexUtil.IsEscaped(inputRegex, cur, i))
                    {
                        char closingBracket = ('[' == cur ? ']' : '}');
                        int closingBracketIdx = SpcfRegexUtil.FindClosingBracketIdx(inputRegex, closingBracket, i);
                        // A group with no closing match ends the scan with an exception rather
                        // than reading past the end.
                        if (0 > closingBracketIdx || inputRegex.Length <= closingBracketIdx)
                        {
                            throw new SpcfPatternSyntaxException();
                        }
                        if ('{' == cur && 2 <= i && ('p' == inputRegex[i - 1] || 'P' == inputRegex[i - 1])
                            && SpcfRegexUtil.IsEscaped(inputRegex, inputRegex[i - 1], i - 1))
                        {
                            propertyCloseIdx = closingBracketIdx;
                        }
                        // Jumping to the closer skips the group's content, so the '+' in [a+] is
                        // never checked.
                        i = closingBracketIdx;
                    }
                    else if ((']' == cur || '}' == cur) && !SpcfRegexUtil.IsEscaped(inputRegex, cur, i))
                    {
                        // Reached only by a closer that no jump above consumed, so it has no
                        // opener.
                        throw new SpcfPatternSyntaxException("Unbalanced brackets count");
                    }

                    if ('+' == inputRegex[i] && !SpcfRegexUtil.IsEscaped(inputRegex, cur, i))
                    {
                        // look for possessive quantifier
                        if (0 <= (i - 1))
                        {
                            char prev = inputRegex[i - 1];
                            // In a{2}+ the brace closes a count, so the pattern is flagged; \p{L}+
                            // passes because that brace is propertyCloseIdx.
                            if (('?' == prev || '+' == prev || '*' == prev || ('}' == prev && propertyCloseIdx != i - 1))
                                && !SpcfRegexUtil.IsEscaped(inputRegex, prev, i - 1))
                            {
                                contains = true;
                                break;
                            }
                        }
                    }
                }
            }
            return contains;
        }
    }
}

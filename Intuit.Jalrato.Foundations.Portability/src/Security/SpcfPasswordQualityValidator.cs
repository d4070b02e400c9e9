/*
 * Validates a password against a SpcfPasswordQualitySpec in one counting pass, then runs checks in
 * a fixed order and throws at the first failure. Because counting finishes before any check runs,
 * every count is ready when the checks start. LongestRun serves both run limits: a step of 0
 * measures repeats, and 1 or -1 measures ascending or descending runs.
 */
using System;
using System.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
    /// <summary>
    /// Checks a password against the rules of a SpcfPasswordQualitySpec. The first rule broken
    /// throws a SpcfSecurityException whose ErrorId names that rule. A limit of 0 (the spec's
    /// default for the maximums) means the rule is not applied.
    /// </summary>
    public class SpcfPasswordQualityValidator
    {
        /// <summary>
        /// Being protected, the constructor is reachable only from subclasses; other code gets an
        /// instance from CreateInstance.
        /// </summary>
        protected SpcfPasswordQualityValidator()
        {
        }

        public static SpcfPasswordQualityValidator CreateInstance()
        {
            return new SpcfPasswordQualityValidator();
        }

        /// <exception cref="SpcfSecurityException">The password breaks a rule of the spec.</exception>
        public virtual void ValidatePassword(string password, SpcfPasswordQualitySpec spec)
        {
            // The password is tested before the spec, so a null password with a null spec reports
            // PASSWORD_NULL.
            if (password == null)
            {
                throw new SpcfSecurityException("Password is null.", SpcfPortabilityErrorEnum.PASSWORD_NULL);
            }
            SpcfParamValidator.CheckIsNotNull(spec, "spec");

            int lower = 0, upper = 0, letters = 0, digits = 0, symbols = 0;
            // A null SymbolSet leaves an empty string, so no character counts as a symbol and any
            // MinSymbolChars above 0 fails.
            string symbolSet = spec.SymbolSet == null ? "" : new string(spec.SymbolSet);
            foreach (char c in password)
            {
                // The classes overlap: 'a' adds to both lower and letters, and a digit also counts
                // as a symbol if the symbol set holds it.
                if (Char.IsLower(c)) lower++;
                if (Char.IsUpper(c)) upper++;
                if (Char.IsLetter(c)) letters++;
                if (Char.IsDigit(c)) digits++;
                if (symbolSet.IndexOf(c) >= 0) symbols++;
            }

            // The first failing check stops validation, so "ab" against MinLength 8 and
            // MinNumericChars 1 reports only PASSWORD_TOO_SHORT.
            if (password.Length < spec.MinLength)
            {
                throw new SpcfSecurityException("Password is shorter than " + spec.MinLength + " characters.", SpcfPortabilityErrorEnum.PASSWORD_TOO_SHORT);
            }
            if (lower < spec.MinLowerCaseChars)
            {
                throw new SpcfSecurityException("Password needs at least " + spec.MinLowerCaseChars + " lower case characters.", SpcfPortabilityErrorEnum.PASSWORD_FEW_LOWER_CASE);
            }
            if (upper < spec.MinUpperCaseChars)
            {
                throw new SpcfSecurityException("Password needs at least " + spec.MinUpperCaseChars + " upper case characters.", SpcfPortabilityErrorEnum.PASSWORD_FEW_UPPER_CASE);
            }
            if (letters < spec.MinLetterChars)
            {
                throw new SpcfSecurityException("Password needs at least " + spec.MinLetterChars + " letters.", SpcfPortabilityErrorEnum.PASSWORD_FEW_LETTERS);
            }
            if (digits < spec.MinNumericChars)
            {
                throw new SpcfSecurityException("Password needs at least " + spec.MinNumericChars + " digits.", SpcfPortabilityErrorEnum.PASSWORD_FEW_NUMERIC);
            }
            if (symbols < spec.MinSymbolChars)
            {
                throw new SpcfSecurityException("Password needs at least " + spec.MinSymbolChars + " symbols.", SpcfPortabilityErrorEnum.PASSWORD_FEW_SYMBOLS);
            }
            // A sequence is one character repeated ("aaa" is 3); consecutive characters follow
            // each other up or down ("abc" and "321" are 3).
            if (spec.MaxSequenceChars > 0 && LongestRun(password, 0) > spec.MaxSequenceChars)
            {
                throw new SpcfSecurityException("Password repeats a character more than " + spec.MaxSequenceChars + " times in a row.", SpcfPortabilityErrorEnum.PASSWORD_REPEATED_CHARS);
            }
            // Both directions are measured and the larger is compared; for "ab12321" each gives 3,
            // so a limit of 2 throws.
            if (spec.MaxConsecutiveChars > 0 && Math.Max(LongestRun(password, 1), LongestRun(password, -1)) > spec.MaxConsecutiveChars)
            {
                throw new SpcfSecurityException("Password has more than " + spec.MaxConsecutiveChars + " consecutive characters in a row.", SpcfPortabilityErrorEnum.PASSWORD_SEQUENTIAL_CHARS);
            }
            if (spec.BlackListedRegex != null)
            {
                foreach (string regex in spec.BlackListedRegex)
                {
                    // Null patterns are skipped, and a pattern matching anywhere in the password
                    // throws; a malformed pattern makes Regex throw ArgumentException instead.
                    if (regex != null && Regex.IsMatch(password, regex))
                    {
                        throw new SpcfSecurityException("Password matches a forbidden pattern.", SpcfPortabilityErrorEnum.PASSWORD_BLACKLISTED);
                    }
                }
            }
        }

        /// <summary>
        /// The longest run of characters in which each differs from the one before by step.
        /// </summary>
        private static int LongestRun(string password, int step)
        {
            // An empty password gives 0, so the run limits never reject it; any other string has a
            // run of at least 1.
            int longest = password.Length > 0 ? 1 : 0;
            int run = 1;
            for (int i = 1; i < password.Length; i++)
            {
                // A character that does not follow the previous one by step starts a new run of 1;
                // with step 0, "aaab" reaches 3 before 'b' resets it.
                run = (password[i] - password[i - 1] == step) ? run + 1 : 1;
                longest = Math.Max(longest, run);
            }
            return longest;
        }
    }
}

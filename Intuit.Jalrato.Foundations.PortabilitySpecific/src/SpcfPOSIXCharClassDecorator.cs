using System;
using System.Collections.Generic;
using System.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    /// <summary>
    /// Rewrites the portable (Java) POSIX character classes, which .NET regular expressions do not
    /// know, into plain US-ASCII character classes: \p{Alpha} becomes [a-zA-Z] and \P{Alpha}
    /// becomes [^a-zA-Z]. Inside a character class \p{Name} and the bracket form [:name:] are
    /// replaced by the class body, so [\p{Digit}_] becomes [0-9_]. Everything else, including
    /// escaped backslashes and Unicode categories such as \p{Lu}, is left as it is.
    /// </summary>
    public class SpcfPOSIXCharClassDecorator
    {
        private static readonly Dictionary<String, String> sClassBodies = new Dictionary<String, String>();

        static SpcfPOSIXCharClassDecorator()
        {
            sClassBodies.Add("Lower", "a-z");
            sClassBodies.Add("Upper", "A-Z");
            sClassBodies.Add("ASCII", "\\x00-\\x7F");
            sClassBodies.Add("Alpha", "a-zA-Z");
            sClassBodies.Add("Digit", "0-9");
            sClassBodies.Add("Alnum", "a-zA-Z0-9");
            // The four runs of ASCII punctuation: !"#$%&'()*+,-./ :;<=>?@ [\]^_` {|}~
            sClassBodies.Add("Punct", "!-/:-@\\[-`{-~");
            sClassBodies.Add("Graph", "!-~");
            sClassBodies.Add("Print", "\\x20-\\x7E");
            sClassBodies.Add("Blank", "\\x20\\t");
            sClassBodies.Add("Cntrl", "\\x00-\\x1F\\x7F");
            sClassBodies.Add("XDigit", "0-9a-fA-F");
            sClassBodies.Add("Space", "\\x20\\t\\n\\x0B\\f\\r");
        }

        private String mRegexPattern;

        public SpcfPOSIXCharClassDecorator()
        {
        }

        public String RegexPattern
        {
            get { return mRegexPattern; }
            set { mRegexPattern = value; }
        }

        /// <summary>
        /// Returns the rewritten pattern; RegexPattern itself is not changed. A null pattern gives
        /// null.
        /// </summary>
        public String Decorate()
        {
            if (mRegexPattern == null)
            {
                return null;
            }
            String regex = mRegexPattern;
            StringBuilder result = new StringBuilder(regex.Length);
            bool inClass = false;
            int i = 0;
            while (i < regex.Length)
            {
                char c = regex[i];
                if (c == '\\' && i + 1 < regex.Length)
                {
                    char next = regex[i + 1];
                    String name;
                    int end;
                    if ((next == 'p' || next == 'P') && TryReadName(regex, i + 2, '{', '}', out name, out end))
                    {
                        String body = sClassBodies[name];
                        if (inClass && next == 'p')
                        {
                            result.Append(body);
                            i = end;
                            continue;
                        }
                        if (!inClass)
                        {
                            result.Append(next == 'p' ? "[" : "[^").Append(body).Append(']');
                            i = end;
                            continue;
                        }
                    }
                    // Any other escape is copied whole, so an escaped bracket or backslash is
                    // never read as syntax.
                    result.Append(c).Append(next);
                    i += 2;
                    continue;
                }
                if (inClass && c == '[' && i + 1 < regex.Length && regex[i + 1] == ':')
                {
                    String name;
                    int end;
                    if (TryReadName(regex, i + 1, ':', ':', out name, out end, true) && end < regex.Length && regex[end] == ']')
                    {
                        result.Append(sClassBodies[name]);
                        i = end + 1;
                        continue;
                    }
                }
                if (c == '[' && !inClass)
                {
                    inClass = true;
                }
                else if (c == ']' && inClass)
                {
                    inClass = false;
                }
                result.Append(c);
                i++;
            }
            return result.ToString();
        }

        private static bool TryReadName(String regex, int start, char open, char close, out String name, out int end)
        {
            return TryReadName(regex, start, open, close, out name, out end, false);
        }

        /// <summary>
        /// Reads "{Name}" (or ":name:") at start. On success name is the key in the class table
        /// and end is the index just after the closing character.
        /// </summary>
        private static bool TryReadName(String regex, int start, char open, char close, out String name, out int end, bool bracketForm)
        {
            name = null;
            end = -1;
            if (start >= regex.Length || regex[start] != open)
            {
                return false;
            }
            int closeIdx = regex.IndexOf(close, start + 1);
            if (closeIdx < 0)
            {
                return false;
            }
            String candidate = regex.Substring(start + 1, closeIdx - start - 1);
            if (bracketForm)
            {
                // [:alpha:] and [:xdigit:] name the same classes in lower case.
                foreach (String key in sClassBodies.Keys)
                {
                    if (String.Equals(key, candidate, StringComparison.OrdinalIgnoreCase) && candidate == candidate.ToLowerInvariant())
                    {
                        candidate = key;
                        break;
                    }
                }
            }
            if (!sClassBodies.ContainsKey(candidate))
            {
                return false;
            }
            name = candidate;
            end = closeIdx + 1;
            return true;
        }
    }
}

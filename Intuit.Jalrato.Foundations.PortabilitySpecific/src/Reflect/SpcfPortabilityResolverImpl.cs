using System;
using System.Text;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    /// <summary>
    /// Translates names in the Java form into the .NET form of this library. A type name such as
    /// "com.intuit.jalrato.foundations.portabilitySpecific.text.SpcfLocaleInfoUtility" loses its
    /// "com." prefix and has each namespace part capitalized, giving
    /// "Intuit.Jalrato.Foundations.PortabilitySpecific.Text.SpcfLocaleInfoUtility"; a method name
    /// such as "getDefaultLanguage" is capitalized to "GetDefaultLanguage". Names already in the
    /// .NET form come back unchanged.
    /// </summary>
    public class SpcfPortabilityResolverImpl : SpcfPortabilityResolver
    {
        private const string JavaRootPackage = "com.";

        public SpcfPortabilityResolverImpl()
        {
        }

        protected override string DoTranslateMethodName(string name)
        {
            SpcfParamValidator.CheckIsNotNull(name, "name");
            return Capitalize(name);
        }

        protected override string DoTranslateTypeFullName(string name)
        {
            SpcfParamValidator.CheckIsNotNull(name, "name");
            if (!name.StartsWith(JavaRootPackage, StringComparison.Ordinal))
            {
                return name;
            }
            string[] parts = name.Substring(JavaRootPackage.Length).Split('.');
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0)
                {
                    result.Append('.');
                }
                result.Append(Capitalize(parts[i]));
            }
            return result.ToString();
        }

        private static string Capitalize(string name)
        {
            if (name.Length == 0 || Char.IsUpper(name[0]))
            {
                return name;
            }
            return Char.ToUpperInvariant(name[0]) + name.Substring(1);
        }
    }
}

/*
 * Marker attribute for methods and properties; it carries no data and only flags its target.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Annotations.Serialization
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class SpcfXmlBinderExcludeElement : Attribute
    {
        public SpcfXmlBinderExcludeElement()
        {

        }
    }
}

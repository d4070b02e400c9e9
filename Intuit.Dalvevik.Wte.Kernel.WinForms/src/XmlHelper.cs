/*
 * Reads the Value attribute of a named Property child element, or of a sub-element under it,
 * relative to a navigator's current node in stylesheet XML. Both lookups log and return an empty
 * string for invalid arguments, and they return null when no matching element exists.
 */
using System;
using System.Xml.XPath;

using Intuit.Dalvevik.Map;
using Intuit.Jalrato.Foundations.Primary.Logging;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public static class XmlHelper
    {
        public static readonly string CANamespace = "";

        /// <summary>
        /// Returns null when the node is missing. Otherwise it returns the node's Value attribute
        /// in CANamespace.
        /// </summary>
        private static string GetValue(XPathNavigator propertyNode)
        {
            if (propertyNode != null)
            {
                return propertyNode.GetAttribute("Value", CANamespace);
            }
            return null;
        }
        public static string GetUIControlPropertyValue(XPathNavigator styleSheetNodeNavigator, string propertyName)
        {
            if (styleSheetNodeNavigator == null)
            {
                Logger.Log(new ArgumentNullException("styleSheetNodeNavigator"), SpcfLevel.All);
                return "";
            }
            if (String.IsNullOrEmpty(propertyName))
            {
                Logger.Log(new ArgumentNullException("propertyName"), SpcfLevel.All);
                return "";
            }

            XPathNavigator propertyNode = styleSheetNodeNavigator
                                            .SelectSingleNode("Property[@Name='"+propertyName+"']");

            return GetValue(propertyNode);
        }

        public static string GetUIControlPropertyValue(XPathNavigator styleSheetNodeNavigator, 
                                                        string propertyName, string subPropertyName)
        {
            if (styleSheetNodeNavigator == null)
            {
                Logger.Log(new ArgumentNullException("styleSheetNodeNavigator"), SpcfLevel.All);
                return "";
            }
            if (String.IsNullOrEmpty(propertyName))
            {
                Logger.Log(new ArgumentNullException("propertyName"), SpcfLevel.All);
                return "";
            }
            if (String.IsNullOrEmpty(subPropertyName))
            {
                return GetUIControlPropertyValue(styleSheetNodeNavigator,propertyName);
            }

            XPathNavigator navigator = styleSheetNodeNavigator.CreateNavigator();
            XPathNavigator propertyNode = navigator
                                            .SelectSingleNode("Property[@Name='" + propertyName + "']/"+subPropertyName);
            return GetValue(propertyNode);
        }
    }
}

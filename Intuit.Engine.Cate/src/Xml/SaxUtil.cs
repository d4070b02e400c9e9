/*
 * Looks up an XML attribute's value by name within a parsed attribute list.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Xml;

namespace Intuit.Engine.Cate.Xml
{
	public sealed class SaxUtil {
		private SaxUtil() {}

		public static string FindAttribute(string name, SpcfList<SpcfXmlAttribute> attributes) {
			if(attributes == null) {
				return null;
			}
			string result = null;
			var iterator = attributes.Iterator;
			while(iterator.HasNext()) {
				var attr = iterator.Next();
				// The first match wins, compared case-sensitively; if nothing matches, the result
				// stays null.
				if(name.Equals(attr.Name)) {
					result = attr.Value;
					break;
				}
			}

			return result;
		}
	}
}

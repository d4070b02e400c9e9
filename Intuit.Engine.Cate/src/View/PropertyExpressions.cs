using System;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// The property bundle of a view or control definition: each value is a node tree (text and
	/// Value-Of nodes) that is evaluated again for every instance. A key that names a PropertyKey
	/// goes to the property map, any other key to the attribute map.
	/// </summary>
	public class PropertyExpressions
	{
		private SpcfHashMap<PropertyKey, CateNode> propertyMap = SpcfFactory.Instance.CreateHashMap<PropertyKey, CateNode>();
		private SpcfHashMap<string, CateNode> attributeMap = SpcfFactory.Instance.CreateHashMap<string, CateNode>();

		public virtual void Add(string key, CateNode val)
		{
			if (Enum.IsDefined(typeof(PropertyKey), key))
			{
				propertyMap.Add((PropertyKey) Enum.Parse(typeof(PropertyKey), key), val);
			}
			else
			{
				attributeMap.Add(key, val);
			}
		}

		public virtual bool HasPropertyMap()
		{
			return propertyMap.Size > 0;
		}

		public virtual bool HasAttributeMap()
		{
			return attributeMap.Size > 0;
		}

		public virtual SpcfHashMap<PropertyKey, CateNode> Map
		{
			get
			{
				return propertyMap;
			}
		}

		public virtual SpcfHashMap<string, CateNode> AttributeMap
		{
			get
			{
				return attributeMap;
			}
		}

		/// <summary> The literal text of a property; null when it is missing or is an expression.</summary>
		public virtual string GetText(PropertyKey key)
		{
			return TextOf(propertyMap.GetItem(key));
		}

		/// <summary> The literal text of an attribute; null when it is missing or is an expression.</summary>
		public virtual string GetAttributeText(string name)
		{
			return TextOf(attributeMap.GetItem(name));
		}

		private static string TextOf(CateNode node)
		{
			CateTextNode text = node as CateTextNode;
			return text != null ? text.Text : null;
		}
	}
}

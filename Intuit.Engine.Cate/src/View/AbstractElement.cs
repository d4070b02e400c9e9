using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Common base of the view and control instances. It starts from the definition's id,
	/// template and style name; the evaluated properties and attributes of the definition's bundle
	/// are added by the visitor that builds the instance, and a property overrides the
	/// definition's value.
	/// </summary>
	public abstract class AbstractElement : AbstractStyleCapable, CateElement
	{
		private string id;
		private string templateName;
		private string templateType;
		private SpcfHashMap<PropertyKey, string> properties = SpcfFactory.Instance.CreateHashMap<PropertyKey, string>();
		private SpcfHashMap<string, string> attributes = SpcfFactory.Instance.CreateHashMap<string, string>();

		protected AbstractElement(CateElement definition)
		{
			id = definition.Id;
			templateName = definition.TemplateName;
			templateType = definition.TemplateType;
			StyleName = definition.StyleName;
		}

		/// <summary>
		/// Reads a flag written as text; expression results print as "True"/"False", so any case
		/// is accepted. A missing or empty value gives defaultValue.
		/// </summary>
		public static bool ParseFlag(string flag, bool defaultValue)
		{
			if (flag == null || flag.Trim().Length == 0)
			{
				return defaultValue;
			}
			return "true".Equals(flag.Trim(), StringComparison.OrdinalIgnoreCase);
		}

		public virtual void AddProperty(PropertyKey key, string val)
		{
			properties.Add(key, val);
		}

		public virtual string GetProperty(PropertyKey key)
		{
			return properties.GetItem(key);
		}

		public virtual void AddAttribute(string name, string val)
		{
			attributes.Add(name, val);
		}

		public virtual string GetAttribute(string name)
		{
			return attributes.GetItem(name);
		}

		public abstract bool Accept(CateElementVisitor visitor);

		public virtual void Terminate()
		{
		}

		#region Properties

		public virtual string Id
		{
			get
			{
				string propertyId = GetProperty(PropertyKey.ID);
				return propertyId != null ? propertyId : id;
			}

			set
			{
				id = value;
			}
		}

		public virtual string TemplateName
		{
			get
			{
				string template = GetProperty(PropertyKey.TEMPLATE);
				return template != null ? template : templateName;
			}
		}

		public virtual string TemplateType
		{
			get
			{
				return templateType;
			}
		}

		public virtual bool IsVisible()
		{
			return ParseFlag(GetProperty(PropertyKey.VISIBLE), true);
		}

		public virtual string ShortName
		{
			get
			{
				return GetProperty(PropertyKey.SHORT_NAME);
			}
		}

		public virtual string LongName
		{
			get
			{
				return GetProperty(PropertyKey.LONG_NAME);
			}
		}

		public virtual string Description
		{
			get
			{
				return GetProperty(PropertyKey.DESCRIPTION);
			}
		}

		public virtual string Note
		{
			get
			{
				return GetProperty(PropertyKey.NOTE);
			}
		}

		/// <summary> The data address the element is bound to (FIELD_ADDRESS).</summary>
		public virtual string Field
		{
			get
			{
				return GetProperty(PropertyKey.FIELD_ADDRESS);
			}
		}

		#endregion
	}
}

/*
 * Holds a definition's raw data: plain id, template name and template type fields with setters,
 * plus a PropertyExpressions bundle filled through AddToBundle. The name, flag and field getters
 * read only literal text from that bundle, so a property written as an expression gives null here.
 * The evaluated values are found on the instance built from the definition. IsVisible shares
 * AbstractElement.ParseFlag, so an absent or blank VISIBLE counts as visible.
 */
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Common base of the view and control definitions: the id, template and style name read from
	/// the screen, and the property bundle whose texts give the element's names and flags.
	/// </summary>
	public abstract class AbstractElementDefinition : AbstractStyleCapable
	{
		private string id;
		private string templateName;
		private string templateType;
		private PropertyExpressions propertyNodes = new PropertyExpressions();

		public virtual void AddToBundle(string key, CateNode val)
		{
			propertyNodes.Add(key, val);
		}

		public virtual bool HasPropertyExpressions()
		{
			// True when either map holds at least one entry, so a definition with attributes only
			// still counts.
			return propertyNodes.HasPropertyMap() || propertyNodes.HasAttributeMap();
		}

		public virtual PropertyExpressions PropertyNodes
		{
			get
			{
				return propertyNodes;
			}
		}

		public virtual void Terminate()
		{
		}

		#region Properties

		public virtual string Id
		{
			get
			{
				return id;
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
				return templateName;
			}

			set
			{
				templateName = value;
			}
		}

		public virtual string TemplateType
		{
			get
			{
				return templateType;
			}

			set
			{
				templateType = value;
			}
		}

		public virtual bool IsVisible()
		{
			// An expression-valued VISIBLE gives null text here, so the definition reports visible
			// whatever the expression would yield.
			return AbstractElement.ParseFlag(propertyNodes.GetText(PropertyKey.VISIBLE), true);
		}

		public virtual string ShortName
		{
			get
			{
				return propertyNodes.GetText(PropertyKey.SHORT_NAME);
			}
		}

		public virtual string LongName
		{
			get
			{
				return propertyNodes.GetText(PropertyKey.LONG_NAME);
			}
		}

		public virtual string Description
		{
			get
			{
				return propertyNodes.GetText(PropertyKey.DESCRIPTION);
			}
		}

		public virtual string Note
		{
			get
			{
				return propertyNodes.GetText(PropertyKey.NOTE);
			}
		}

		public virtual string Field
		{
			get
			{
				return propertyNodes.GetText(PropertyKey.FIELD_ADDRESS);
			}
		}

		public virtual string GetAttribute(string name)
		{
			return propertyNodes.GetAttributeText(name);
		}

		#endregion
	}
}

using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A control as read from a screen file. Each GetView builds a ControlInstance from it,
	/// evaluating its property bundle and styled text again.
	/// </summary>
	public class DefaultControlDefinition : ControlDefinition, ElementDefinition
	{
		private string id;
		private string templateName;
		private string templateType;
		private string styleName;
		private bool enabled = true;
		private bool readOnly;
		private CateAction action;
		private CateStyledNode styledText;
		private PropertyExpressions propertyNodes = new PropertyExpressions();

		public DefaultControlDefinition()
		{
		}

		#region Traversal

		public virtual bool Accept(InternalElementVisitor visitor)
		{
			return visitor.VisitControl(this);
		}

		/// <summary> Only definition visitors visit a control definition.</summary>
		public virtual bool Accept(CateElementVisitor visitor)
		{
			InternalElementVisitor internalVisitor = visitor as InternalElementVisitor;
			return internalVisitor != null ? Accept(internalVisitor) : true;
		}

		#endregion

		public virtual void AddToBundle(string key, CateNode val)
		{
			propertyNodes.Add(key, val);
		}

		public virtual bool HasPropertyExpressions()
		{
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

		public virtual bool IsEnabled()
		{
			return enabled;
		}

		public virtual bool Enabled
		{
			set
			{
				enabled = value;
			}
		}

		public virtual bool IsReadOnly()
		{
			return readOnly;
		}

		public virtual bool ReadOnly
		{
			set
			{
				readOnly = value;
			}
		}

		public virtual CateAction Action
		{
			get
			{
				return action;
			}

			set
			{
				action = value;
			}
		}

		public virtual CateStyledNode StyledText
		{
			get
			{
				return styledText;
			}

			set
			{
				styledText = value;
			}
		}

		public virtual bool HasStyle()
		{
			return styleName != null && styleName.Length > 0;
		}

		public virtual string StyleName
		{
			get
			{
				return styleName;
			}

			set
			{
				styleName = value;
			}
		}

		/// <summary> Styles are resolved on the instances only.</summary>
		public virtual CateStyle Style
		{
			get
			{
				return null;
			}
		}

		public virtual bool IsVisible()
		{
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

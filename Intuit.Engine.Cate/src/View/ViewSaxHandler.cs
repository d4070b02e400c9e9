/*
 * Builds view definitions from the SAX events of one screen file. It keeps stacks of open views,
 * rows, regions and styled-text nodes, so each element is attached to the innermost open container
 * when its start tag arrives. StartDocument resets this state and must come before parsing.
 * Property text is gathered across ElementValue calls and stored when the element ends. Property,
 * Attribute and field values go to the open control when there is one, else to the innermost view,
 * and values written as expressions become ValueOfNode entries. After parsing, ParsedView holds
 * the outermost view and Views holds every view in the order it was opened.
 */
using System;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Engine.Cate.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Xml;

namespace Intuit.Engine.Cate.View
{
	/// <summary> Xml Saxhandler subclass which builds a view definition from a screen file:
	/// <code>
	/// &lt;View id template templateType type style defaultControl field&gt;
	///   &lt;Version/&gt; &lt;Property key&gt;text or ${expr}$&lt;/Property&gt; &lt;Attribute name value/&gt;
	///   &lt;Column widthType width style/&gt;
	///   &lt;Row style prototype minCopies maxDisplayRows&gt;
	///     &lt;Region columnSpan rowSpan style&gt;
	///       &lt;Control id template templateType style enabled readOnly&gt;
	///         &lt;Property/&gt; &lt;Attribute/&gt;
	///         &lt;StyledText&gt;&lt;Paragraph|Style|Hyper style-class [destination type]&gt;text, nested
	///           styled nodes, &lt;Value-Of select/&gt;&lt;/...&gt;&lt;/StyledText&gt;
	///         &lt;Action type value&gt;&lt;Param name value/&gt;&lt;/Action&gt;
	///       &lt;/Control&gt; or a nested &lt;View&gt;
	/// </code>
	/// Property keys that name a PropertyKey are element properties, other keys attributes.
	/// One handler parses one document at a time.
	/// </summary>
	public class ViewSaxHandler : SpcfSaxHandler
	{
		/// <summary>
		/// Element names are matched case-sensitively against the name argument of StartElement and
		/// EndElement.
		/// </summary>
		private const string ELEMENT_VIEW = "View";
		private const string ELEMENT_PROPERTY = "Property";
		private const string ELEMENT_ATTRIBUTE = "Attribute";
		private const string ELEMENT_COLUMN = "Column";
		private const string ELEMENT_ROW = "Row";
		private const string ELEMENT_REGION = "Region";
		private const string ELEMENT_CONTROL = "Control";
		private const string ELEMENT_STYLED_TEXT = "StyledText";
		private const string ELEMENT_PARAGRAPH = "Paragraph";
		private const string ELEMENT_STYLE = "Style";
		private const string ELEMENT_HYPER = "Hyper";
		private const string ELEMENT_VALUE_OF = "Value-Of";
		private const string ELEMENT_ACTION = "Action";
		private const string ELEMENT_PARAM = "Param";

		/// <summary>
		/// The code below treats a null from SaxUtil.FindAttribute as a missing attribute and falls
		/// back to a default.
		/// </summary>
		private const string ATTR_ID = "id";
		private const string ATTR_TEMPLATE = "template";
		private const string ATTR_TEMPLATE_TYPE = "templateType";
		private const string ATTR_TYPE = "type";
		private const string ATTR_STYLE = "style";
		private const string ATTR_DEFAULT_CONTROL = "defaultControl";
		private const string ATTR_FIELD = "field";
		private const string ATTR_KEY = "key";
		private const string ATTR_NAME = "name";
		private const string ATTR_VALUE = "value";
		private const string ATTR_WIDTH_TYPE = "widthType";
		private const string ATTR_WIDTH = "width";
		private const string ATTR_PROTOTYPE = "prototype";
		private const string ATTR_MIN_COPIES = "minCopies";
		private const string ATTR_MAX_DISPLAY_ROWS = "maxDisplayRows";
		private const string ATTR_COLUMN_SPAN = "columnSpan";
		private const string ATTR_ROW_SPAN = "rowSpan";
		private const string ATTR_ENABLED = "enabled";
		private const string ATTR_READ_ONLY = "readOnly";
		private const string ATTR_STYLE_CLASS = "style-class";
		private const string ATTR_DESTINATION = "destination";
		private const string ATTR_SELECT = "select";

		/// <summary>
		/// The top of each stack is the innermost open element of that kind; new children attach to
		/// it.
		/// </summary>
		private SpcfStack<ViewDefinition> viewStack;
		private SpcfStack<DefaultRow> rowStack;
		private SpcfStack<DefaultRegion> regionStack;
		private SpcfStack<CateStyledNode> styledNodeStack;
		private SpcfList<ViewDefinition> views;
		/// <summary>
		/// Set at every View end tag; because the outermost view closes last, it ends up holding
		/// that view.
		/// </summary>
		private ViewDefinition parsedView;
		/// <summary>
		/// Non-null between a Control's start and end tags, which routes Property and Attribute
		/// values to the control; Action and StyledText depend on it.
		/// </summary>
		private DefaultControlDefinition currentControl;
		private DefaultAction currentAction;
		/// <summary>
		/// The first styled node opened after a StyledText start tag; it is handed to the control
		/// when StyledText ends.
		/// </summary>
		private CateStyledNode styledTextRoot;
		/// <summary>
		/// Non-null while a Property element is open, so ElementValue sends text to propertyText
		/// rather than to styled nodes.
		/// </summary>
		private string propertyKey;
		private string propertyText;

		/// <summary>
		/// Fresh collections for each document, so Views and ParsedView reflect only this document.
		/// styledTextRoot and propertyText are set again at their own start tags.
		/// </summary>
		public override void StartDocument()
		{
			viewStack = SpcfFactory.Instance.CreateStack<ViewDefinition>();
			rowStack = SpcfFactory.Instance.CreateStack<DefaultRow>();
			regionStack = SpcfFactory.Instance.CreateStack<DefaultRegion>();
			styledNodeStack = SpcfFactory.Instance.CreateStack<CateStyledNode>();
			views = SpcfFactory.Instance.CreateArrayList<ViewDefinition>();
			parsedView = null;
			currentControl = null;
			currentAction = null;
			propertyKey = null;
		}

		public override void EndDocument()
		{
		}

		public override void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
		{
			if (ELEMENT_VIEW.Equals(name))
			{
				ViewDefinition view = new ViewDefinition();
				view.Id = SaxUtil.FindAttribute(ATTR_ID, attributes);
				view.TemplateName = SaxUtil.FindAttribute(ATTR_TEMPLATE, attributes);
				view.TemplateType = SaxUtil.FindAttribute(ATTR_TEMPLATE_TYPE, attributes);
				view.StyleName = SaxUtil.FindAttribute(ATTR_STYLE, attributes);
				view.DefaultControlId = SaxUtil.FindAttribute(ATTR_DEFAULT_CONTROL, attributes);
				string viewType = SaxUtil.FindAttribute(ATTR_TYPE, attributes);
				// Without a type attribute the view keeps its default type, VIEW.
				if (viewType != null)
				{
					view.ViewType = (CateViewType) ParseEnum(typeof(CateViewType), viewType);
				}
				string field = SaxUtil.FindAttribute(ATTR_FIELD, attributes);
				if (field != null)
				{
					// The field is stored like a property under FIELD_ADDRESS's name; an
					// expression value becomes a ValueOfNode.
					view.AddToBundle(PropertyKey.FIELD_ADDRESS.ToString(), CreateValueNode(field));
				}
				// A view inside a region is a sub-view of the enclosing view.
				if (!regionStack.IsEmpty())
				{
					regionStack.Peek().AddElement(view);
				}
				// Pushed after being linked to its region, so the columns, rows and properties
				// that follow attach to this view until its end tag; views therefore lists outer
				// views before inner ones.
				viewStack.Push(view);
				views.Add(view);
			}
			else if (ELEMENT_PROPERTY.Equals(name))
			{
				propertyKey = SaxUtil.FindAttribute(ATTR_KEY, attributes);
				// Text may arrive in several chunks; they are concatenated until the end tag.
				propertyText = "";
			}
			else if (ELEMENT_ATTRIBUTE.Equals(name))
			{
				AddToBundle(SaxUtil.FindAttribute(ATTR_NAME, attributes), SaxUtil.FindAttribute(ATTR_VALUE, attributes));
			}
			else if (ELEMENT_COLUMN.Equals(name))
			{
				DefaultColumn column = new DefaultColumn();
				string widthType = SaxUtil.FindAttribute(ATTR_WIDTH_TYPE, attributes);
				if (widthType != null)
				{
					column.WidthType = (CateSizeType) ParseEnum(typeof(CateSizeType), widthType);
				}
				// A missing or blank width gives 0.
				column.WidthValue = ParseInt(SaxUtil.FindAttribute(ATTR_WIDTH, attributes), 0);
				column.StyleName = SaxUtil.FindAttribute(ATTR_STYLE, attributes);
				viewStack.Peek().AddColumn(column);
			}
			else if (ELEMENT_ROW.Equals(name))
			{
				DefaultRow row = new DefaultRow();
				row.StyleName = SaxUtil.FindAttribute(ATTR_STYLE, attributes);
				// When the attributes are absent, a row is not a prototype and both copy counts
				// are 0; ViewDefinition.PrototypeRow later returns the first prototype row.
				row.Prototype = AbstractElement.ParseFlag(SaxUtil.FindAttribute(ATTR_PROTOTYPE, attributes), false);
				row.PrototypeMinCopies = ParseInt(SaxUtil.FindAttribute(ATTR_MIN_COPIES, attributes), 0);
				row.PrototypeMaxDisplayRows = ParseInt(SaxUtil.FindAttribute(ATTR_MAX_DISPLAY_ROWS, attributes), 0);
				viewStack.Peek().AddRow(row);
				rowStack.Push(row);
			}
			else if (ELEMENT_REGION.Equals(name))
			{
				DefaultRegion region = new DefaultRegion();
				// Spans default to 1, so a bare Region covers one cell.
				region.ColumnSpan = ParseInt(SaxUtil.FindAttribute(ATTR_COLUMN_SPAN, attributes), 1);
				region.RowSpan = ParseInt(SaxUtil.FindAttribute(ATTR_ROW_SPAN, attributes), 1);
				region.StyleName = SaxUtil.FindAttribute(ATTR_STYLE, attributes);
				// A Region is expected inside a Row and attaches to the innermost one.
				rowStack.Peek().AddRegion(region);
				regionStack.Push(region);
			}
			else if (ELEMENT_CONTROL.Equals(name))
			{
				// Controls are not stacked: only one is current at a time, and it is cleared at
				// its end tag.
				currentControl = new DefaultControlDefinition();
				currentControl.Id = SaxUtil.FindAttribute(ATTR_ID, attributes);
				currentControl.TemplateName = SaxUtil.FindAttribute(ATTR_TEMPLATE, attributes);
				currentControl.TemplateType = SaxUtil.FindAttribute(ATTR_TEMPLATE_TYPE, attributes);
				currentControl.StyleName = SaxUtil.FindAttribute(ATTR_STYLE, attributes);
				// When the attributes are absent, Enabled defaults to true and ReadOnly to false.
				currentControl.Enabled = AbstractElement.ParseFlag(SaxUtil.FindAttribute(ATTR_ENABLED, attributes), true);
				currentControl.ReadOnly = AbstractElement.ParseFlag(SaxUtil.FindAttribute(ATTR_READ_ONLY, attributes), false);
				regionStack.Peek().AddElement(currentControl);
			}
			else if (ELEMENT_STYLED_TEXT.Equals(name))
			{
				// Clears the root so that the control gets only nodes opened after this tag.
				styledTextRoot = null;
			}
			else if (ELEMENT_PARAGRAPH.Equals(name))
			{
				ParagraphNode paragraph = new ParagraphNode();
				paragraph.StyleClass = SaxUtil.FindAttribute(ATTR_STYLE_CLASS, attributes);
				OpenStyledNode(paragraph);
			}
			else if (ELEMENT_STYLE.Equals(name))
			{
				Node style = new Node();
				style.StyleClass = SaxUtil.FindAttribute(ATTR_STYLE_CLASS, attributes);
				OpenStyledNode(style);
			}
			else if (ELEMENT_HYPER.Equals(name))
			{
				HyperNode hyper = new HyperNode();
				hyper.StyleClass = SaxUtil.FindAttribute(ATTR_STYLE_CLASS, attributes);
				hyper.Destination = SaxUtil.FindAttribute(ATTR_DESTINATION, attributes);
				string destinationType = SaxUtil.FindAttribute(ATTR_TYPE, attributes);
				if (destinationType != null)
				{
					// When the type attribute is absent, the hyper node keeps its default
					// destination type.
					hyper.DestinationType = (CateHyperDestinationType) ParseEnum(typeof(CateHyperDestinationType), destinationType);
				}
				OpenStyledNode(hyper);
			}
			else if (ELEMENT_VALUE_OF.Equals(name))
			{
				// Value-Of is a leaf and is not pushed, so text after it goes to the enclosing
				// styled node; it is expected inside an open styled node.
				styledNodeStack.Peek().AddNode(new ValueOfNode(SaxUtil.FindAttribute(ATTR_SELECT, attributes)));
			}
			else if (ELEMENT_ACTION.Equals(name))
			{
				// The action is attached to the current control at once; Param elements that
				// follow add to it through currentAction.
				currentAction = new DefaultAction((CateActionType) ParseEnum(typeof(CateActionType), SaxUtil.FindAttribute(ATTR_TYPE, attributes)),
					SaxUtil.FindAttribute(ATTR_VALUE, attributes));
				currentControl.Action = currentAction;
			}
			else if (ELEMENT_PARAM.Equals(name))
			{
				currentAction.AddParameter(new CateActionParam(SaxUtil.FindAttribute(ATTR_NAME, attributes), SaxUtil.FindAttribute(ATTR_VALUE, attributes)));
			}
		}

		public override void EndElement(string uri, string name, string qName)
		{
			if (ELEMENT_VIEW.Equals(name))
			{
				// Makes the enclosing view the target again for the content that follows.
				parsedView = viewStack.Pop();
			}
			else if (ELEMENT_PROPERTY.Equals(name))
			{
				// The value is stored only at the end tag, after every text chunk has arrived;
				// clearing propertyKey sends later text back to styled nodes.
				AddToBundle(propertyKey, propertyText);
				propertyKey = null;
			}
			else if (ELEMENT_ROW.Equals(name))
			{
				rowStack.Pop();
			}
			else if (ELEMENT_REGION.Equals(name))
			{
				regionStack.Pop();
			}
			else if (ELEMENT_CONTROL.Equals(name))
			{
				currentControl = null;
			}
			else if (ELEMENT_STYLED_TEXT.Equals(name))
			{
				// This runs before the control's end tag clears currentControl; a StyledText
				// without any styled node sets null.
				currentControl.StyledText = styledTextRoot;
			}
			else if (ELEMENT_PARAGRAPH.Equals(name) || ELEMENT_STYLE.Equals(name) || ELEMENT_HYPER.Equals(name))
			{
				// Value-Of is not handled here because it was never pushed.
				styledNodeStack.Pop();
			}
			else if (ELEMENT_ACTION.Equals(name))
			{
				currentAction = null;
			}
		}

		/// <summary> Text goes to the open property, or into the open styled node.</summary>
		public override void ElementValue(string val)
		{
			// Property text takes precedence over styled text; text outside both, such as
			// whitespace between elements, is dropped.
			if (propertyKey != null)
			{
				propertyText += val;
			}
			else if (!styledNodeStack.IsEmpty())
			{
				// Each chunk becomes its own TextNode, so text the parser delivers in pieces
				// yields several adjacent nodes.
				styledNodeStack.Peek().AddNode(new TextNode(val));
			}
		}

		/// <summary> The outermost view of the last document parsed.</summary>
		public virtual ViewDefinition ParsedView
		{
			get
			{
				return parsedView;
			}
		}

		/// <summary> Every view of the last document parsed, sub-views included.</summary>
		public virtual SpcfList<ViewDefinition> Views
		{
			get
			{
				return views;
			}
		}

		/// <summary>
		/// A node opened while the stack is empty becomes the root; later nodes become children of
		/// the innermost open node. If one StyledText holds several top-level nodes, the root ends
		/// up as the last of them.
		/// </summary>
		private void OpenStyledNode(CateStyledNode node)
		{
			if (styledNodeStack.IsEmpty())
			{
				styledTextRoot = node;
			}
			else
			{
				styledNodeStack.Peek().AddNode(node);
			}
			styledNodeStack.Push(node);
		}

		/// <summary> Adds a property or attribute to the control being read, else to the innermost
		/// view; a ${...}$ value becomes an expression evaluated per instance.
		/// </summary>
		private void AddToBundle(string key, string val)
		{
			// Inside a Control every value goes to the control; otherwise it goes to the innermost
			// open view.
			if (currentControl != null)
			{
				currentControl.AddToBundle(key, CreateValueNode(val));
			}
			else
			{
				viewStack.Peek().AddToBundle(key, CreateValueNode(val));
			}
		}

		private static CateNode CreateValueNode(string val)
		{
			// A value written as ${expr}$ is trimmed and becomes a ValueOfNode holding the
			// extracted expression; any other value becomes a TextNode.
			if (ExpressionManager.IsExpression(val))
			{
				return new ValueOfNode(ExpressionManager.ExtractExpression(val.Trim()));
			}
			return new TextNode(val);
		}

		private static object ParseEnum(Type enumType, string val)
		{
			try
			{
				// Matching is case-insensitive after trimming, so a lowercase name matches an
				// uppercase member.
				return Enum.Parse(enumType, val.Trim(), true);
			}
			catch (ArgumentException e)
			{
				// An unknown name is reported as a content error that names the enum and gives the
				// raw value.
				throw new CateContentException("Unknown " + enumType.Name + ": " + val, e);
			}
		}

		private static int ParseInt(string val, int defaultValue)
		{
			// For example, " 3 " is trimmed to 3, while a missing or blank attribute gives
			// defaultValue.
			return val == null || val.Trim().Length == 0 ? defaultValue : int.Parse(val.Trim());
		}
	}
}

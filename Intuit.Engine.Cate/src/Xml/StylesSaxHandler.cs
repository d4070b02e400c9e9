/*
 * Builds a map of named styles from a styles XML document by reacting to SAX start, text and end
 * events. StartElement creates an empty property object for each section it recognises and records
 * the element name on a stack. ElementValue keeps the latest text. EndElement pops the closed name
 * first, so the stack top is the parent, then writes the text into the open object or attaches a
 * finished section to the current style or state. Styles and their nested states travel on a
 * separate stack, and each finished top-level style is stored under its name for the Styles
 * property.
 */
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View.Style;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Xml;

namespace Intuit.Engine.Cate.Xml
{
	public class StylesSaxHandler : SpcfSaxHandler
	{

		private const string ATTR_NAME = "name";
		private const string ATTR_EDGE = "edge";
		private const string NODE_STYLES = "Styles";
		private const string NODE_STYLE = "Style";
		private const string NODE_STATES = "States";
		private const string NODE_STATE = "State";
		private const string NODE_BORDERS = "Borders";
		private const string NODE_BORDER = "Border";
		private const string NODE_BACKGROUND = "Background";
		private const string NODE_FONT = "Font";
		private const string NODE_MARGINS = "Margins";
		private const string NODE_PADDINGS = "Paddings";
		private const string NODE_MARGIN = "Margin";
		private const string NODE_PADDING = "Padding";
		private const string NODE_ATTRIBUTES = "Attributes";
		private const string NODE_ATTRIBUTE = "Attribute";
		private const string NODE_ALIGNMENT = "Alignment";
		private const string NODE_WIDTH = "Width";
		private const string NODE_COLOR = "Color";
		private const string NODE_IMAGE = "Image";
		private const string NODE_REPEAT = "Repeat";
		private const string NODE_POSITION = "Position";
		private const string NODE_FAMILY = "Family";
		private const string NODE_SIZE = "Size";
		private const string NODE_WEIGHT = "Weight";
		private const string NODE_HORIZONTAL = "Horizontal";
		private const string NODE_VERTICAL = "Vertical";
		private const string NODE_FIELD_STATE_STYLE = "FieldStateStyle";
		private const string NODE_FIELD_STATE = "FieldState";

		/// <summary>
		/// Names of the open elements, outermost at the bottom. StartElement pushes after its own
		/// checks and EndElement pops before its own, so Peek inside either returns the parent of
		/// the element being handled.
		/// </summary>
		private SpcfStack<string> nodeNameStack = SpcfStack<object>.CreateInstance<string>();

		/// <summary>
		/// These lookup tables are shared by all instances, filled once by the static constructor
		/// and only read afterwards. Keys match exactly, so alignment text must be lowercase and
		/// field states uppercase; edge attribute values are uppercased before lookup.
		/// </summary>
		private static SpcfMap<string, CateVerticalAlignment> verticalAlignmentMap = SpcfHashMap<object, object>.CreateInstance<string, CateVerticalAlignment>();

		private static SpcfMap<string, CateHorizontalAlignment> horizontalAlignmentMap = SpcfHashMap<object, object>.CreateInstance<string, CateHorizontalAlignment>();
		private static SpcfMap<string, CateFieldValueState> fieldValueStateMap = SpcfHashMap<object, object>.CreateInstance<string, CateFieldValueState>();

		private static SpcfMap<string, CateEdge> edgeMap = SpcfHashMap<object, object>.CreateInstance<string, CateEdge>();

		/// <summary>
		/// Open style and state objects. While a States section is open, the owning style sits on
		/// this stack twice, so finished states can be attached to it and the style can later be
		/// restored.
		/// </summary>
		private SpcfStack<AbstractProperties> styleStack = SpcfStack<object>.CreateInstance<AbstractProperties>();
		private SpcfMap<string, CateStyle> styleMap = SpcfHashMap<object, object>.CreateInstance<string, CateStyle>();
		/// <summary>
		/// Target for section categories, Width and field-state styles. It is a state while that
		/// state is open, and becomes the owning style again when States closes.
		/// </summary>
		private AbstractProperties currentStyle;

		private CateBorder currentBorder;
		private CateBackground currentBackground;
		private KeyValues currentAttributes;
		private FontProperties currentFont;
		private CateAlignment currentAlignment;
		/// <summary>
		/// Edge used by the next Margin, Padding or Border entry. It changes only when an element
		/// carries an edge attribute, so an entry without one keeps the edge of the last element
		/// that had it.
		/// </summary>
		private CateEdge currentEdge;
		private BorderMap currentBorderMap;
		private PaddingMap currentPaddingMap;
		private MarginsMap currentMarginsMap;

		private string currentAttributeName;
		private string currentFieldStateStyle;
		/// <summary>
		/// Text last delivered by ElementValue, read by EndElement as the content of the element
		/// being closed.
		/// </summary>
		private string currentText;
		static StylesSaxHandler()
		{
			verticalAlignmentMap.Add("bottom", CateVerticalAlignment.BOTTOM);
			verticalAlignmentMap.Add("top", CateVerticalAlignment.TOP);
			verticalAlignmentMap.Add("middle", CateVerticalAlignment.MIDDLE);
			horizontalAlignmentMap.Add("left", CateHorizontalAlignment.LEFT);
			horizontalAlignmentMap.Add("right", CateHorizontalAlignment.RIGHT);
			horizontalAlignmentMap.Add("center", CateHorizontalAlignment.CENTER);
			fieldValueStateMap.Add("EMPTY_USER_ENTERED", CateFieldValueState.EMPTY_USER_ENTERED);
			fieldValueStateMap.Add("NORMAL_USER_ENTERED", CateFieldValueState.NORMAL_USER_ENTERED);
			fieldValueStateMap.Add("EMPTY_CALCULATED", CateFieldValueState.EMPTY_CALCULATED);
			fieldValueStateMap.Add("CALCULATED", CateFieldValueState.CALCULATED);
			fieldValueStateMap.Add("OVERRIDDEN", CateFieldValueState.OVERRIDDEN);
			edgeMap.Add("TOP", CateEdge.TOP);
			edgeMap.Add("BOTTOM", CateEdge.BOTTOM);
			edgeMap.Add("LEFT", CateEdge.LEFT);
			edgeMap.Add("RIGHT", CateEdge.RIGHT);
			edgeMap.Add("ALL", CateEdge.ALL);
		}

		public StylesSaxHandler()
		{
		}

		public override void StartDocument()
		{
		}

		public override void EndDocument()
		{
		}

		public override void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
		{
			// Any element may carry an edge attribute. Because the value is uppercased, "top" and
			// "TOP" both match, and a value not in edgeMap falls back to ALL.
			string edgeName = FindAttribute(ATTR_EDGE, attributes);
			if (edgeName != null)
			{
				edgeName = edgeName.ToUpper();
				currentEdge = (edgeName != null && edgeMap.ContainsKey(edgeName)) ? edgeMap.GetItem(edgeName) : CateEdge.ALL;
			}

			if (NODE_STYLE.Equals(name))
			{
				// A Style under Font or Border is a text property rather than a new style, so it
				// is pushed only when its parent is Styles.
				string parentName = nodeNameStack.Peek();
				if (parentName.Equals(NODE_STYLES))
				{
					StyleProperties style = new StyleProperties(FindAttribute(ATTR_NAME, attributes));
					styleStack.Push(style);
					currentStyle = style;
				}
			}
			else if (NODE_STATE.Equals(name))
			{
				// A State is pushed whatever its parent; EndElement attaches it to the owning
				// style only when that parent is States.
				StateProperties state = new StateProperties(FindAttribute(ATTR_NAME, attributes));
				styleStack.Push(state);
				currentStyle = state;
			}
			else if (NODE_STATES.Equals(name))
			{
				// Pushes the owning style a second time, so the States end tag can pop it back
				// into currentStyle after states have replaced it.
				styleStack.Push(currentStyle);
			}
			else if (NODE_BACKGROUND.Equals(name))
			{
				// Each section gets a fresh object here. Its child end tags fill it, and it is
				// attached to currentStyle when the section closes.
				currentBackground = new BackgroundProperties();
			}
			else if (NODE_FONT.Equals(name))
			{
				currentFont = new FontProperties();
			}
			else if (NODE_ALIGNMENT.Equals(name))
			{
				currentAlignment = new Alignment();
			}
			else if (NODE_BORDERS.Equals(name))
			{
				currentBorderMap = new BorderMap();
			}
			else if (NODE_BORDER.Equals(name))
			{
				currentBorder = new Border();
			}
			else if (NODE_MARGINS.Equals(name))
			{
				currentMarginsMap = new MarginsMap();
			}
			else if (NODE_PADDINGS.Equals(name))
			{
				currentPaddingMap = new PaddingMap();
			}
			else if (NODE_ATTRIBUTES.Equals(name))
			{
				currentAttributes = new KeyValues();
			}
			else if (NODE_ATTRIBUTE.Equals(name))
			{
				// The name is kept until the Attribute end tag pairs it with the element text.
				currentAttributeName = FindAttribute(ATTR_NAME, attributes);
			}
			else if (NODE_FIELD_STATE_STYLE.Equals(name))
			{
				// Applies to every FieldState inside this element; each one maps its text to a
				// field value state styled with this name.
				currentFieldStateStyle = FindAttribute(ATTR_NAME, attributes);
			}
			nodeNameStack.Push(name);
		}

		public override void EndElement(string uri, string name, string qName)
		{
			nodeNameStack.Pop();
			if (NODE_STYLE.Equals(name) || NODE_STATE.Equals(name))
			{
				string parentName = nodeNameStack.Peek();
				if (NODE_STYLES.Equals(parentName) || NODE_STATES.Equals(parentName))
				{
					// Trace for Styles > Style A > States > State S: when S closes, the stack is
					// A, A, S. S is popped, the top A is popped, given S and pushed back, leaving
					// A, A. States then pops one A into currentStyle, and closing Style A pops the
					// last A into styleMap.
					AbstractProperties popStyle = styleStack.Pop();
					if (NODE_STYLES.Equals(parentName))
					{
						styleMap.Add(popStyle.Name, (CateStyle)popStyle);
					}
					else
					{
						StyleProperties topStyle = (StyleProperties)styleStack.Pop();
						topStyle.AddState((CateState)popStyle);
						styleStack.Push(topStyle);
					}
				}
				else if (NODE_FONT.Equals(parentName))
				{
					// Here Style holds text. Under Font it becomes the font's style attribute;
					// under Border it becomes the border style.
					currentFont.Add(CateFontAttribute.STYLE, currentText);
				}
				else if (NODE_BORDER.Equals(parentName))
				{
					((Border)currentBorder).Style = currentText;
				}
			}
			else if (NODE_STATES.Equals(name))
			{
				// Makes the owning style the target again for any later sections.
				currentStyle = styleStack.Pop();
			}
			else if (NODE_BACKGROUND.Equals(name))
			{
				// A section belongs to whichever style or state is current when the section
				// closes.
				currentStyle.AddCategory(currentBackground);
			}
			else if (NODE_ATTRIBUTES.Equals(name))
			{
				currentStyle.AddCategory(currentAttributes);
			}
			else if (NODE_ATTRIBUTE.Equals(name))
			{
				currentAttributes.Add(currentAttributeName, currentText);
			}
			else if (NODE_MARGIN.Equals(name))
			{
				// Keyed by currentEdge. For example, a Margin element with edge="left" and text 5
				// adds LEFT mapped to "5".
				currentMarginsMap.Add(currentEdge, currentText);
			}
			else if (NODE_MARGINS.Equals(name))
			{
				currentStyle.AddCategory(currentMarginsMap);
			}
			else if (NODE_PADDING.Equals(name))
			{
				currentPaddingMap.Add(currentEdge, currentText);
			}
			else if (NODE_PADDINGS.Equals(name))
			{
				currentStyle.AddCategory(currentPaddingMap);
			}
			else if (NODE_BORDER.Equals(name))
			{
				// Files the border built since its start tag under currentEdge in the open Borders
				// map.
				currentBorderMap.Add(currentEdge, currentBorder);
			}
			else if (NODE_BORDERS.Equals(name))
			{
				currentStyle.AddCategory(currentBorderMap);
			}
			else if (NODE_FONT.Equals(name))
			{
				currentStyle.AddCategory(currentFont);
			}
			else if (NODE_COLOR.Equals(name))
			{
				SetColor();
			}
			else if (NODE_WIDTH.Equals(name))
			{
				// Width directly under Style or State sets the style's width, and under Border the
				// border's width; under any other parent it is ignored.
				string parentName = nodeNameStack.Peek();
				if (NODE_STYLE.Equals(parentName) || NODE_STATE.Equals(parentName))
				{
					currentStyle.Width = currentText;
				}
				else if (NODE_BORDER.Equals(parentName))
				{
					((Border)currentBorder).Width = currentText;
				}
			}
			else if (NODE_IMAGE.Equals(name))
			{
				((BackgroundProperties)currentBackground).Image = currentText;
			}
			else if (NODE_REPEAT.Equals(name))
			{
				((BackgroundProperties)currentBackground).RepeatDirection = DirectionUtil.ValueOf(currentText);
			}
			else if (NODE_POSITION.Equals(name))
			{
				((BackgroundProperties)currentBackground).Position = currentText;
			}
			else if (NODE_FAMILY.Equals(name))
			{
				// Family, Size and Weight each add one font attribute taken from the element text.
				currentFont.Add(CateFontAttribute.FAMILY, currentText);
			}
			else if (NODE_SIZE.Equals(name))
			{
				currentFont.Add(CateFontAttribute.SIZE, currentText);

			}
			else if (NODE_WEIGHT.Equals(name))
			{
				currentFont.Add(CateFontAttribute.WEIGHT, currentText);
			}
			else if (NODE_HORIZONTAL.Equals(name) && horizontalAlignmentMap.ContainsKey(currentText))
			{
				((Alignment)currentAlignment).Horizontal = horizontalAlignmentMap.GetItem(currentText);
			}
			else if (NODE_VERTICAL.Equals(name) && verticalAlignmentMap.ContainsKey(currentText))
			{
				((Alignment)currentAlignment).Vertical = verticalAlignmentMap.GetItem(currentText);
			}
			else if (NODE_ALIGNMENT.Equals(name))
			{
				// Horizontal or Vertical text missing from the lowercase tables is ignored and
				// leaves that alignment value unchanged. The finished alignment is attached here.
				currentStyle.AddCategory(currentAlignment);
			}
			else if (NODE_FIELD_STATE.Equals(name) && fieldValueStateMap.ContainsKey(currentText))
			{
				// Maps FieldState text such as "OVERRIDDEN" to its enum and links it to the style
				// name from the enclosing FieldStateStyle; unknown text is ignored.
				currentStyle.AddFieldValueStateStyle(fieldValueStateMap.GetItem(currentText), currentFieldStateStyle);
			}
		}

		public override void ElementValue(string val)
		{
			currentText = val;
		}

		/// <summary>
		/// Returns the value of the first attribute whose name matches exactly. It returns null
		/// when the list is null or no name matches.
		/// </summary>
		private string FindAttribute(string name, SpcfList<SpcfXmlAttribute> attributes)
		{
			if (attributes == null)
			{
				return null;
			}
			else
			{
				string value = null;
				ISpcfIterator<SpcfXmlAttribute> iter = attributes.Iterator;
				while (iter.HasNext())
				{
					SpcfXmlAttribute attr = iter.Next();
					if (name.Equals(attr.Name))
					{
						value = attr.Value;
						break;
					}
				}
				return value;
			}
		}

		private void SetColor()
		{
			// Runs after Color has been popped, so Peek gives its parent. A Color under any parent
			// other than Font, Background or Border is ignored.
			string parentName = nodeNameStack.Peek();
			if (NODE_FONT.Equals(parentName))
			{
				currentFont.Add(CateFontAttribute.COLOR, currentText);
			}
			else if (NODE_BACKGROUND.Equals(parentName))
			{
				((BackgroundProperties)currentBackground).Color = currentText;
			}
			else if (NODE_BORDER.Equals(parentName))
			{
				((Border)currentBorder).Color = currentText;
			}
		}

		/// <summary>
		/// Styles keyed by name, added as each top-level Style closes; the map is complete only
		/// once parsing has finished.
		/// </summary>
		public virtual SpcfMap<string, CateStyle> Styles
		{
			get
			{
				return styleMap;
			}
			
		}
	}

}

/*
 * Builds a flow definition from SAX-style parse events. StartElement creates the flow, nodes,
 * topics, transitions and styled name text as their tags open. ElementValue collects text, and
 * EndElement attaches each finished piece to its owner. The current flow, node, topic, transition
 * list and styled text are fields shared across these callbacks, so Transition and ContextPath
 * need an open Node, ShortName and LongName need an open Topic, and Value-Of needs an open
 * ShortName or LongName. A stack of open element names lets Attribute and Description find their
 * owner, and ParsedFlow returns the result once parsing ends.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Primary.Xml;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Contentprocessing;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Xml Saxhandler subclass which builds the Flow from the parsed XML content</summary>
	public class FlowSaxHandler : SpcfSaxHandler
	{
		private const string ELEMENT_FLOW = "Flow";
		private const string ELEMENT_NODE = "Node";
		private const string ELEMENT_DESCRIPTION = "Description";
		private const string ELEMENT_CONTEXT_PATH = "ContextPath";
		private const string ELEMENT_TOPIC = "Topic";
		private const string ELEMENT_ATTRIBUTE = "Attribute";
		private const string ELEMENT_TRANSITION = "Transition";
		private const string ELEMENT_SHORT_NAME = "ShortName";
		private const string ELEMENT_LONG_NAME = "LongName";
		private const string ELEMENT_VALUE_OF = "Value-Of";

		private const string ATTR_ID = "id";
		private const string ATTR_INDEX = "index";
		private const string ATTR_TYPE = "type";
		private const string ATTR_TO = "to";
		private const string ATTR_CONDITION = "condition";
		private const string ATTR_VALUE = "value";
		private const string ATTR_PROTOTYPE = "prototype";
		private const string ATTR_SELECT = "select";

		private const string NODE_TYPE_VIEW = "view";
		private const string NODE_TYPE_START = "start";
		private const string NODE_TYPE_SUB_FLOW = "subflow";
		private const string NODE_TYPE_EXPRESSION = "expression";
		private const string NODE_TYPE_EMPTY = "empty";
		private const string NODE_TYPE_CALLBACK = "callback";
		private const string NODE_TYPE_DIAGNOSTIC = "diagnostic";

		/// <summary>
		/// Shared by all instances and filled once by the static constructor; it maps a Node
		/// element's type attribute to the class instantiated for that node.
		/// </summary>
		private static SpcfMap<string, SpcfClass> nodeTypeMap;

		/// <summary>
		/// Holds the most recent text chunk from ElementValue and is cleared at every end tag.
		/// </summary>
		private string currentText;
		private DefaultFlowDefinition currentFlow;
		private AbstractNode currentNode;
		private DefaultTopicDefinition currentTopic;
		private string currentNodeType;
		private SpcfList<FlowTransition> currentTransitionList;
		/// <summary>
		/// Names of the open elements. StartElement pushes after handling and EndElement pops
		/// before handling, so Peek returns the enclosing element in both.
		/// </summary>
		private SpcfStack<string> nodeNameStack = SpcfStack<string>.CreateInstance<string>();
		private Node currentStyledTextNode;

		#region Constructor

		static FlowSaxHandler()
		{
			nodeTypeMap = SpcfHashMap<string, SpcfClass>.CreateInstance<string, SpcfClass>();
			nodeTypeMap.Add(NODE_TYPE_VIEW, SpcfClass.CreateInstance(typeof(ViewNode)));
			nodeTypeMap.Add(NODE_TYPE_START, SpcfClass.CreateInstance(typeof(StartNode)));
			nodeTypeMap.Add(NODE_TYPE_SUB_FLOW, SpcfClass.CreateInstance(typeof(SubFlowNode)));
			nodeTypeMap.Add(NODE_TYPE_EXPRESSION, SpcfClass.CreateInstance(typeof(ExpressionNode)));
			nodeTypeMap.Add(NODE_TYPE_EMPTY, SpcfClass.CreateInstance(typeof(EmptyNode)));
			nodeTypeMap.Add(NODE_TYPE_CALLBACK, SpcfClass.CreateInstance(typeof(CallbackNode)));
			nodeTypeMap.Add(NODE_TYPE_DIAGNOSTIC, SpcfClass.CreateInstance(typeof(DiagnosticNode)));
		}

		#endregion

		public override void StartDocument()
		{
			//no op
		}

		public override void EndDocument()
		{
			//no op
		}

		public override void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
		{
			SpcfMap<string, string> attrMap = GetAttributeMap(attributes);
			if (ELEMENT_FLOW.Equals(name))
			{
				currentFlow = new DefaultFlowDefinition();
				currentFlow.Id = attrMap.GetItem(ATTR_ID);
			}
			else if (ELEMENT_NODE.Equals(name))
			{
				String id = attrMap.GetItem(ATTR_ID);
				currentNodeType = attrMap.GetItem(ATTR_TYPE);
				// An unknown or missing type finds no class and is rejected with a content
				// exception.
				SpcfClass @class = nodeTypeMap.GetItem(currentNodeType);
				if (@class == null)
				{
					throw new CateContentException("Unknown node type: " + currentNodeType);
				}
				// Empty argument and type arrays select a parameterless constructor, so every
				// mapped node class needs one.
				currentNode = (AbstractNode)@class.CreateInstanceOfEncapsulatedClass(new System.Object[0], new System.Type[0]);
				if (currentNode == null)
				{
					throw new CateContentException("Unable to load class for node type: " + currentNodeType);
				}
				currentNode.Id = id;
				// Each Node gets a fresh list, so transitions collected for one node never carry
				// into the next.
				currentTransitionList = SpcfArrayList<FlowTransition>.CreateInstance<FlowTransition>();
			}
			else if (ELEMENT_TOPIC.Equals(name))
			{
				currentTopic = new DefaultTopicDefinition();
				// Convert.ToBoolean gives false for a missing (null) value, accepts "true" or
				// "false" in any case, and throws FormatException for other text.
				currentTopic.Prototype = Convert.ToBoolean(attrMap.GetItem(ATTR_PROTOTYPE));
			}
			else if (ELEMENT_TRANSITION.Equals(name))
			{
				FlowTransitionImpl transition = new FlowTransitionImpl();
				transition.Index = SpcfInteger.ParseInt(attrMap.GetItem(ATTR_INDEX));
				transition.ToId = attrMap.GetItem(ATTR_TO);
				// The source node is taken from the open Node, so a Transition outside a Node
				// fails here.
				transition.FromId = currentNode.Id;
				transition.Condition = attrMap.GetItem(ATTR_CONDITION);
				currentTransitionList.Add(transition);
			}
			else if (ELEMENT_ATTRIBUTE.Equals(name))
			{
				// Peek runs before this element is pushed, so it yields the parent. An Attribute
				// under any parent other than Node or Flow is ignored.
				String parentElement = nodeNameStack.Peek();
				if (ELEMENT_NODE.Equals(parentElement))
				{
					currentNode.SetAttribute(attrMap.GetItem(ATTR_ID), attrMap.GetItem(ATTR_VALUE));
				}
				else if (ELEMENT_FLOW.Equals(parentElement))
				{
					currentFlow.SetAttribute(attrMap.GetItem(ATTR_ID), attrMap.GetItem(ATTR_VALUE));
				}
			}
			else if (ELEMENT_SHORT_NAME.Equals(name))
			{
				// Collects, in document order, TextNode pieces from ElementValue and ValueOfNode
				// children from Value-Of. For example, text "Total: " followed by a Value-Of with
				// select "x" yields [TextNode, ValueOfNode("x")].
				currentStyledTextNode = new Node();
			}
			else if (ELEMENT_LONG_NAME.Equals(name))
			{
				currentStyledTextNode = new Node();
			}
			else if (ELEMENT_VALUE_OF.Equals(name))
			{
				var select = attrMap.GetItem(ATTR_SELECT);
				var valueOfNode = new ValueOfNode(select);
				currentStyledTextNode.AddNode(valueOfNode);
			}
			nodeNameStack.Push(name);
		}

		public override void EndElement(string uri, string name, string qName)
		{
			// Popping first makes Peek below return the parent of the element that is closing.
			nodeNameStack.Pop();
			if (ELEMENT_NODE.Equals(name))
			{
				// The topic and node are linked in both directions. A node without a Topic child
				// keeps no topic.
				if (currentTopic != null)
				{
					currentTopic.FlowNode = currentNode;
					currentNode.TopicDefinition = currentTopic;
				}
				// Orders transitions by ascending index, so transitions written with indexes 3, 1,
				// 2 end up as 1, 2, 3.
				SpcfCollectionsUtil.Sort(currentTransitionList, new FlowTransitionComparator<FlowTransition>());
				currentNode.TransitionList = currentTransitionList;
				currentNode.ParentFlow = currentFlow;
				// Start nodes become roots of the flow. Every other type is added as an ordinary
				// node.
				if (NODE_TYPE_START.Equals(currentNodeType))
				{
					currentFlow.AddRootNode(currentNode);
				}
				else
				{
					currentFlow.AddNode(currentNode);
				}
				// The node, type and topic are cleared so the next Node starts without the
				// previous one's state.
				currentNode = null;
				currentNodeType = null;
				currentTopic = null;
			}
			else if (ELEMENT_DESCRIPTION.Equals(name))
			{
				// Description reads only the last text chunk stored in currentText, and it is
				// assigned to whichever of Node or Flow encloses it.
				String parentElement = nodeNameStack.Peek();
				if (ELEMENT_NODE.Equals(parentElement))
				{
					currentNode.Description = currentText;
				}
				else if (ELEMENT_FLOW.Equals(parentElement))
				{
					currentFlow.Description = currentText;
				}
			}
			else if (ELEMENT_SHORT_NAME.Equals(name))
			{
				// Hands the collected styled text to the open Topic and then drops the reference,
				// so later text is no longer collected.
				currentTopic.ShortNameExpression = currentStyledTextNode;
				currentStyledTextNode = null;
			}
			else if (ELEMENT_LONG_NAME.Equals(name))
			{
				currentTopic.LongNameExpression = currentStyledTextNode;
				currentStyledTextNode = null;
			}
			else if (ELEMENT_CONTEXT_PATH.Equals(name))
			{
				currentNode.ContextPath = currentText;
			}

			// Cleared at every end tag so a parent's end tag cannot pick up a child's text.
			currentText = null;
		}

		public override void ElementValue(string val)
		{
			if (currentStyledTextNode != null) {
				currentStyledTextNode.AddNode(new TextNode(val));
			}
			// Each call replaces rather than appends, so only the most recent chunk reaches
			// EndElement.
			currentText = val;
		}

		private SpcfMap<string, string> GetAttributeMap(SpcfList<SpcfXmlAttribute> attributes)
		{
			SpcfMap<string, string> result = SpcfHashMap<string, string>.CreateInstance<string, string>();
			// Null attributes produce an empty map.
			if (attributes != null)
			{
				for (ISpcfIterator<SpcfXmlAttribute> it = attributes.Iterator; it.HasNext(); )
				{
					SpcfXmlAttribute next = it.Next();
					result.Add(next.Name, next.Value);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the definition from the last Flow element started, or null if none has been
		/// parsed.
		/// </summary>
		public virtual FlowDefinition ParsedFlow
		{
			get
			{
				return currentFlow;
			}
			
		}
	}

	internal class FlowTransitionComparator<T> : ISpcfComparator<T>
	{
		public virtual int Compare(T transition1, T transition2)
		{
			int t1Index = ((FlowTransition) transition1).Index;
			int t2Index = ((FlowTransition) transition2).Index;

			// Returns -1, 0 or 1 by comparing Index. Both arguments must be FlowTransition
			// instances or the cast throws.
			return t1Index < t2Index ? - 1 : (t1Index == t2Index ? 0 : 1);
		}
	}
}

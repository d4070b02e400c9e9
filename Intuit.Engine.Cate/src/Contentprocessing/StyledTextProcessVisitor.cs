using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Contentprocessing
{
	///<summary>
	///Description: Takes the parsed nodes and adds the style information.
	///Tags in the StyledText content will be associated with correspoding style. 
	///For example: If the styled-text contains <paragraph style-class="text"> 
	///then text-style for the class "text" will be found out from the StyleManager
	///and combined to form a styled paragraph node.
	///</summary>
	public class StyledTextProcessVisitor:AbstractInternalNodeVisitor
	{
		/// <summary>
		/// Open styled nodes, innermost on top; an Enter pushes and the matching Exit pops, so
		/// markup must nest properly or a node is attached to the wrong parent.
		/// </summary>
		private SpcfStack<CateStyledNode> stack = SpcfStack<object>.CreateInstance<CateStyledNode>();
		/// <summary>
		/// Set only when a node closes with nothing left open, so it holds the last top-level node
		/// and stays null until one closes.
		/// </summary>
		private CateStyledNode resultingNode = null;
		private ExpressionManager exprMgr;
		internal StyleManager styleManager;
		/// <summary>
		/// Target for text and value nodes; it follows the most recent push or the parent a closed
		/// node was attached to.
		/// </summary>
		private CateNode currentNode;
	
		///<summary>
		/// Creates a StyledTextProcessVisitor with the user session and style manager
		///
		/// @param userSession
		/// @param styleManager
		/// </summary>
		public StyledTextProcessVisitor(CateUserSession userSession, StyleManager styleManager)
		{
			this.exprMgr = userSession.ExprMgr;
			this.styleManager = styleManager;
		}
	
		/// <summary>
		/// Attaches a just-closed node to the node still open below it, or makes it the result when
		/// none is open.
		/// </summary>
		private void AddChildren(CateStyledNode pNode)
		{
			if(stack.IsEmpty())
				this.resultingNode = pNode;
			else
			{
				// Pop, add and push back leaves the parent on top, so later siblings land in the
				// same parent.
				CateStyledNode p = stack.Pop();
				p.AddNode(pNode);
				stack.Add(p);
				// Text that follows a closed child goes into its parent from here on.
				currentNode = p;
			}
		}
	
		public override bool EnterValueNode(ValueOfNode valueOf)
		{
			// A null result becomes empty text, so the node still appears with no content.
			object val = exprMgr.EvalExpression(valueOf.Expression);
			TextNode textNode = new TextNode(val != null ? val.ToString(): "");
			// Throws if no paragraph, hyper or style node has been entered yet, since currentNode
			// starts null.
			currentNode.AddNode(textNode);
			return true;
		}
		
		public override bool EnterParagraph(CateParagraphNode paragraph)
		{
			ParagraphNode pNode = new ParagraphNode();
			if(paragraph.HasStyle())
			{
				string styleClass = paragraph.StyleClass;
				pNode.StyleClass = styleClass;
				// Without a style manager only the class name is kept and Style stays unset.
				if(styleManager!=null)
				{
					pNode.Style = styleManager.GetStyle(styleClass);
				}
			}
			stack.Push(pNode);
			currentNode = pNode;
			return true;
		}
		
		public override bool ExitParagraph(CateParagraphNode paragraph)
		{
			CateStyledNode paraNode = stack.Pop();
			AddChildren(paraNode);
			return true;
		}
		
		public override bool EnterHyper(CateHyperNode hyper)
		{
			HyperNode hNode = new HyperNode();
			if(hyper.HasStyle())
			{
				string styleClass = hyper.StyleClass;
				hNode.StyleClass = styleClass;
				if(styleManager!=null)
				{
					hNode.Style = styleManager.GetStyle(styleClass);
				}
			}
			hNode.Destination = hyper.Destination;
			hNode.DestinationType = hyper.DestinationType;
			stack.Push(hNode);
			currentNode = hNode;
			return true;
		}
		
		public override bool ExitHyper(CateHyperNode hyper)
		{
			CateStyledNode hypNode = stack.Pop();
			AddChildren(hypNode);
			return true;
		}
		
		public override bool EnterStyle(CateStyledNode style)
		{
			Node sNode = new Node();
			if(style.HasStyle())
			{
				string styleClass = style.StyleClass;
				sNode.StyleClass = styleClass;
				if(styleManager!=null)
				{
					sNode.Style = styleManager.GetStyle(styleClass);
				}
			}
			stack.Push(sNode);
			currentNode = sNode;
			return true;
		}
		
		public override bool ExitStyle(CateStyledNode style)
		{
			CateStyledNode stNode = stack.Pop();
			AddChildren(stNode);
			return true;
		}
		
		public override bool VisitTextNode(CateTextNode text)
		{
			// Plain text is not evaluated; only value nodes go through the expression manager.
			TextNode tNode = new TextNode(text.Text);
			currentNode.AddNode(tNode);
			return true;
		}
	
		public virtual CateStyledNode ProcessedNode
		{
			get
			{
				return resultingNode;
			}
			
		}
		
	}
}

/*
 * Node kinds and the base of the embedded text tree. Each node has a kind, child nodes that can be
 * added to, and visitor acceptance.
 */
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style.Embedded
{
	public enum CateNodeType
	{
		TEXT,
		STYLE,
		HYPER,
		VALUE_OF, 
		PARAGRAPH
	}

	/// <summary>
	/// Principle class for embedded node structure.
	/// </summary>
	public interface CateNode
	{
		SpcfArrayList<CateNode> ChildNodes { get;}

		CateNodeType TypeOfNode {get;}
		bool HasChildNodes();
		void AddNode(CateNode node);
		bool Accept(CateNodeVisitor visitor);
		
	}
}

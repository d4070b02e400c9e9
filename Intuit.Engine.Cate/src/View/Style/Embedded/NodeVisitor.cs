/*
 * Extends the node visitor with enter and exit calls for value-of nodes.
 */
namespace Intuit.Engine.Cate.View.Style.Embedded
{
	public interface NodeVisitor : CateNodeVisitor
	{
		bool EnterValueNode(ValueOfNode valueOf);
		bool ExitValueNode(ValueOfNode valueOf);
	}
}

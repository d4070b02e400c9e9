/*
 * Extends the element visitor with callbacks for control definitions and for entering and exiting
 * view definitions.
 */
namespace Intuit.Engine.Cate.View
{
	public interface InternalElementVisitor : CateElementVisitor
	{
		bool VisitControl(DefaultControlDefinition control);
		bool EnterViewDefinition(ViewDefinition viewDefinition);
		bool ExitViewDefinition(ViewDefinition viewDefinition);
	}
}

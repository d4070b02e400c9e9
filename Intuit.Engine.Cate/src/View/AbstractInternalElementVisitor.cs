/*
 * Adds no-op callbacks, each returning true, for control definitions and view definitions on top
 * of the base visitor.
 */
namespace Intuit.Engine.Cate.View
{
    public abstract class AbstractInternalElementVisitor : AbstractElementVisitor, InternalElementVisitor, CateElementVisitor
    {
        /// <summary>
        /// Overloads the inherited VisitControl, taking a DefaultControlDefinition instead of a
        /// CateControl.
        /// </summary>
        public virtual bool VisitControl(DefaultControlDefinition control)
        {
            return true;
        }

        public virtual bool EnterViewDefinition(ViewDefinition viewDefinition)
        {
            return true;
        }

        public virtual bool ExitViewDefinition(ViewDefinition viewDefinition)
        {
            return true;
        }

    }
}

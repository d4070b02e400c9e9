/*
 * Base visitor whose every Enter, Exit and Visit callback returns true without acting, so a
 * subclass overrides only the callbacks it needs.
 */
namespace Intuit.Engine.Cate.View
{
    public abstract class AbstractElementVisitor : CateElementVisitor
    {
        protected const string UNUSED_PARAMETER = "unused";

        /// <summary>
        /// Views, rows and regions get paired Enter and Exit calls, while controls and columns get
        /// one Visit call each.
        /// </summary>
        public virtual bool EnterView(CateView view)
        {
            return true;
        }

        public virtual bool ExitView(CateView view)
        {
            return true;
        }

        public virtual bool EnterRow(CateRow row)
        {
            return true;
        }

        public virtual bool ExitRow(CateRow row)
        {
            return true;
        }

        public virtual bool EnterRegion(CateRegion region)
        {
            return true;
        }

        public virtual bool ExitRegion(CateRegion region)
        {
            return true;
        }

        public virtual bool VisitControl(CateControl control)
        {
            return true;
        }

        public virtual bool VisitColumn(CateColumn column)
        {
            return true;
        }


    }
}

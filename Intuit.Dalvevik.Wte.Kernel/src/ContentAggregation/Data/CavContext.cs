using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data
{
    /// <summary>
    /// A context that points at something in a content aggregation session by its address.
    /// </summary>
    public abstract class CavContext
    {
        public string Address { get; set; }
    }

    /// <summary>
    /// An action asked for by the user: its type, the address of the control that asked for it
    /// (null for the start of a flow) and the action's value.
    /// </summary>
    public class ActionContext : CavContext
    {
        public ActionType Type { get; set; }

        public string ActionValue { get; set; }
    }

    /// <summary>
    /// The flow (or topic) to start, by its id in Address; null or empty means the first topic.
    /// </summary>
    public class FlowContext : CavContext
    {
    }

    /// <summary>
    /// Points at a value of a session. Two value contexts are equal when their ValueAddress is
    /// equal; the option address is left out, since a renderer changes it on the context it keeps.
    /// </summary>
    public class ValueContext
    {
        public string ValueAddress { get; set; }

        public string OptionAddress { get; set; }

        public override bool Equals(object obj)
        {
            ValueContext other = obj as ValueContext;
            return other != null && string.Equals(ValueAddress, other.ValueAddress);
        }

        public override int GetHashCode()
        {
            return ValueAddress == null ? 0 : ValueAddress.GetHashCode();
        }
    }

    /// <summary>
    /// Points at a control of a view by its id.
    /// </summary>
    public class ControlContext
    {
        public string ControlId { get; set; }
    }

    /// <summary>
    /// The category of views asked for, e.g. "Interview" or "Forms".
    /// </summary>
    public class ViewCategoryContext
    {
        private string myCategory;

        public ViewCategoryContext(string category)
        {
            myCategory = category;
        }

        public string Category
        {
            get { return myCategory; }
        }
    }

    /// <summary>
    /// The view a session shows: its category, its session and its id (null when there is no
    /// view, i.e. the flow ended).
    /// </summary>
    public class ViewContext
    {
        public ViewCategoryContext CategoryContext { get; set; }

        public ContextKey SessionKey { get; set; }

        public string ViewId { get; set; }
    }

    /// <summary>
    /// A view together with its context. CavView is null when no view was resolved.
    /// </summary>
    public class CavViewInfo
    {
        private ViewContext myViewContext;
        private CavView myCavView;

        public CavViewInfo(ViewContext viewContext, CavView cavView)
        {
            myViewContext = viewContext;
            myCavView = cavView;
        }

        public ViewContext ViewContext
        {
            get { return myViewContext; }
        }

        public CavView CavView
        {
            get { return myCavView; }
        }
    }
}

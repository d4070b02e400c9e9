namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// An element of a content aggregation view: a view, a sub view or a control. The local
    /// adapter fills the elements; the renderers only read them.
    /// </summary>
    public abstract class CavElement
    {
        /// <summary>
        /// Id of the element in its view.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of the element.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name of the template the element was built from; the renderers pick a platform control by it.
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Sub type of the template.
        /// </summary>
        public string TemplateType { get; set; }

        /// <summary>
        /// Whether the element is shown.
        /// </summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// A view laid out on a grid of GridWidth columns and GridHeight rows. Empty arrays are left null.
    /// </summary>
    public class CavView : CavElement
    {
        public CavViewType ViewType { get; set; }

        /// <summary>
        /// Id of the control that gets the focus when the view is shown.
        /// </summary>
        public string DefaultControlId { get; set; }

        public int GridHeight { get; set; }

        public int GridWidth { get; set; }

        public int ChildrenCount { get; set; }

        public CavColumn[] Columns { get; set; }

        public CavSubView[] SubViews { get; set; }

        public CavControl[] Controls { get; set; }
    }

    /// <summary>
    /// A view placed inside another view.
    /// </summary>
    public class CavSubView : CavView
    {
        /// <summary>
        /// Place in the parent's grid.
        /// </summary>
        public CavBounds Bounds { get; set; }
    }

    /// <summary>
    /// Place and span of an element, in grid cells.
    /// </summary>
    public class CavBounds
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }

    /// <summary>
    /// A column of a view grid.
    /// </summary>
    public class CavColumn
    {
        public int Width { get; set; }

        public WidthType SizeType { get; set; }
    }

    /// <summary>
    /// A control of a view.
    /// </summary>
    public class CavControl : CavElement
    {
        public ActionType ActionType { get; set; }

        public string ActionValue { get; set; }

        /// <summary>
        /// Address of the control in its session; values and actions are sent back with it.
        /// </summary>
        public string Address { get; set; }

        public CavBounds Bounds { get; set; }

        public bool Enabled { get; set; }

        public bool ReadOnly { get; set; }

        public bool HasOptions { get; set; }

        public CavOption[] Options { get; set; }

        public string HorizontalAlignment { get; set; }

        public string VerticalAlignment { get; set; }

        public CavStyle Style { get; set; }

        public CavStyledNode StyledText { get; set; }

        public string ImageId { get; set; }

        /// <summary>
        /// The field the control is bound to; empty when it is not bound.
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// The value the control shows first.
        /// </summary>
        public string Value { get; set; }

        public CavValidation Validation { get; set; }
    }

    /// <summary>
    /// An option of a control that offers choices.
    /// </summary>
    public class CavOption
    {
        private CavStyledNode myStyledDisplayText = new CavStyledNode();

        public string Value { get; set; }

        /// <summary>
        /// Address of the option in its session.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// The text shown for the option; never null, an option without text has an empty node.
        /// </summary>
        public CavStyledNode StyledDisplayText
        {
            get { return myStyledDisplayText; }
            set { myStyledDisplayText = value ?? new CavStyledNode(); }
        }

        public CavStyledNode StyledLongDisplayText { get; set; }

        /// <summary>
        /// The plain text of StyledDisplayText; list boxes show options by it.
        /// </summary>
        public string Text
        {
            get
            {
                PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
                myStyledDisplayText.Accept(visitor);
                return visitor.Text;
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The rules a control's value must keep.
    /// </summary>
    public class CavValidation
    {
        public int? MaxLength { get; set; }

        public bool MaxLengthSpecified { get; set; }

        /// <summary>
        /// The message shown when the value breaks the rules.
        /// </summary>
        public string InvalidValueMessage { get; set; }

        public string Mask { get; set; }

        public string Regex { get; set; }
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    // The style, font, direction, node and link enums number their members as the content engine
    // numbers its own, so the local adapter can cast the engine's values.

    /// <summary>
    /// What a control does when it is activated. The local adapter fills it from the content's
    /// control actions, the presenter acts on it, and the interview controller reads it when a
    /// flow ends. None must stay the default (0): a control without an action has none.
    /// </summary>
    public enum ActionType
    {
        None = 0,
        ActivateNextView,
        ReloadView,
        CloseView,
        External,
        Abort,
        Callback,
        Field,
        Command,
        Exit
    }

    /// <summary>
    /// The kind of a view. Normal is the default.
    /// </summary>
    public enum CavViewType
    {
        Normal = 0,
        Hub
    }

    /// <summary>
    /// How the width of a view column is measured. The WinForms renderer spells the members
    /// in lower case; each spelling names the same value.
    /// </summary>
    public enum WidthType
    {
        Absolute = 0,
        Percent,
        Weighted,
        pixel = Absolute,
        percent = Percent,
        auto = Weighted
    }

    /// <summary>
    /// The category of a style entry. The GDI renderer spells font and background with a
    /// Category suffix; each spelling names the same value.
    /// </summary>
    public enum CavStyleCategoryType
    {
        Font = 0,
        Background,
        Border,
        Margins,
        Padding,
        Alignment,
        KeyValues,
        Paragraph,
        FontCategory = Font,
        BackgroundCategory = Background
    }

    /// <summary>
    /// A font attribute in a font style entry. The GDI renderer spells the members in upper
    /// case (STROKE for the style), the WinForms renderer says Face for the family; each spelling
    /// names the same value.
    /// </summary>
    public enum CavFontAttribute
    {
        Family = 0,
        Size,
        Weight,
        Style,
        Decoration,
        Color,
        Face = Family,
        FAMILY = Family,
        SIZE = Size,
        WEIGHT = Weight,
        STROKE = Style,
        COLOR = Color
    }

    /// <summary>
    /// The direction a background image repeats in.
    /// </summary>
    public enum CavDirection
    {
        Vertical = 0,
        Horizontal = 1,
        None = 2
    }

    /// <summary>
    /// The kind of a styled-text node.
    /// </summary>
    public enum CavNodeType
    {
        Text = 0,
        Style = 1,
        Hyper = 2,
        Paragraph = 4,
        EmbeddedObject = 5
    }

    /// <summary>
    /// Where a hyperlink in styled text leads.
    /// </summary>
    public enum CavHyperDestinationType
    {
        Help = 0,
        Web
    }
}

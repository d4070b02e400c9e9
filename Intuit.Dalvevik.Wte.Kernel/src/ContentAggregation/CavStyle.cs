namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// Named style properties: a width and style categories (font, background).
    /// </summary>
    public class CavProperties
    {
        public string Name { get; set; }

        public bool HasWidth { get; set; }

        public string Width { get; set; }

        public bool HasCategories { get; set; }

        /// <summary>
        /// The categories; null when there are none.
        /// </summary>
        public CavStyleCategory[] CategoryList { get; set; }
    }

    /// <summary>
    /// A style, with the states it can be in.
    /// </summary>
    public class CavStyle : CavProperties
    {
        public bool HasStates { get; set; }

        public CavState[] States { get; set; }
    }

    /// <summary>
    /// The properties a style takes in one state.
    /// </summary>
    public class CavState : CavProperties
    {
    }

    /// <summary>
    /// One category of style properties.
    /// </summary>
    public class CavStyleCategory
    {
        public CavStyleCategoryType Category { get; set; }
    }

    /// <summary>
    /// A font category.
    /// </summary>
    public class CavFont : CavStyleCategory
    {
    }

    /// <summary>
    /// A font category with its attribute values.
    /// </summary>
    public class CavFontProperties : CavFont
    {
        public CavFontAttributeValuePair[] FontAttributeValues { get; set; }
    }

    /// <summary>
    /// One font attribute and its value, e.g. Weight "bold", Size "12pt", Color "#FF8000".
    /// </summary>
    public class CavFontAttributeValuePair
    {
        public CavFontAttribute Attribute { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A background category.
    /// </summary>
    public class CavBackgroundProperties : CavStyleCategory
    {
        public string Color { get; set; }

        public string Image { get; set; }

        public string Position { get; set; }

        public CavDirection RepeatDirection { get; set; }

        public bool HasColor { get; set; }

        public bool HasImage { get; set; }

        public bool HasPosition { get; set; }

        public bool HasRepeatDirection { get; set; }
    }
}

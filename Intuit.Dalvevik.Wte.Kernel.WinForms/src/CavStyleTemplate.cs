/*
 * Declares the classes XmlSerializer maps to a style sheet's template, colour, padding, font and
 * per-control property elements, with warning CS1591 about undocumented public members turned off
 * for them. A Template carries one properties element whose element name chooses which
 * BaseProperties subclass is created. Value-type members are paired with an XmlIgnore bool named
 * after them plus Specified. The serializer sets that flag when it reads the value and checks it
 * before writing, so an absent value can be told from a zero or false one.
 */
#pragma warning disable 1591

// The other half of the classes of CavStylesheet.xsd (see CavStyle.cs): the template, the
// properties of the Infragistics controls and of ImageControl, and the colour, padding and font
// values the properties hold.
namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation {
    using System.Xml.Serialization;
    
    /// <summary>
    /// A style sheet entry: the content template it serves (CAName, optionally "Name-Type") and
    /// the properties of the control it is shown by. The kind of Item picks the control type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class Template {
        
        /// <summary>
        /// On reading, the element name decides the object created for Item; on writing, the
        /// runtime type of Item picks the element name, so each subclass allowed here needs its own
        /// entry.
        /// </summary>
        [XmlElementAttribute("ButtonProperties", typeof(ButtonProperties))]
        [XmlElementAttribute("CheckBoxProperties", typeof(CheckBoxProperties))]
        [XmlElementAttribute("ImageControlProperties", typeof(ImageControlProperties))]
        [XmlElementAttribute("LabelProperties", typeof(LabelProperties))]
        [XmlElementAttribute("LineControlProperties", typeof(LineControlProperties))]
        [XmlElementAttribute("ListBoxProperties", typeof(ListBoxProperties))]
        [XmlElementAttribute("ListViewProperties", typeof(ListViewProperties))]
        [XmlElementAttribute("RadioButtonProperties", typeof(RadioButtonProperties))]
        [XmlElementAttribute("TableLayoutPanelProperties", typeof(TableLayoutPanelProperties))]
        [XmlElementAttribute("TextBoxProperties", typeof(TextBoxProperties))]
        [XmlElementAttribute("UltraButtonProperties", typeof(UltraButtonProperties))]
        [XmlElementAttribute("UltraCheckEditorProperties", typeof(UltraCheckEditorProperties))]
        [XmlElementAttribute("UltraFormattedLinkLabelProperties", typeof(UltraFormattedLinkLabelProperties))]
        [XmlElementAttribute("UltraLabelProperties", typeof(UltraLabelProperties))]
        [XmlElementAttribute("UltraListViewProperties", typeof(UltraListViewProperties))]
        [XmlElementAttribute("UltraMaskedEditProperties", typeof(UltraMaskedEditProperties))]
        [XmlElementAttribute("UltraOptionSetProperties", typeof(UltraOptionSetProperties))]
        [XmlElementAttribute("UltraTextEditorProperties", typeof(UltraTextEditorProperties))]
        public BaseProperties Item { get; set; }
        
        /// <summary>
        /// Read from an attribute of the template element; null when the attribute is absent.
        /// </summary>
        [XmlAttributeAttribute()]
        public string CAName { get; set; }
    }
    
    /// <summary>
    /// A colour by its known name (e.g. "Navy"); empty leaves the control's colour.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class CavColor {
        
        /// <summary>
        /// The colour name is the element's text content rather than an attribute.
        /// </summary>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }
    
    /// <summary>
    /// Padding or margin in pixels: All, then each side given.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class CavPadding {
        
        /// <summary>
        /// All and the four sides are attributes; each is read only when present, which its
        /// Specified flag records.
        /// </summary>
        [XmlAttributeAttribute()]
        public int All { get; set; }
        
        /// <summary>
        /// False after reading when no All attribute was given, and while false the attribute is
        /// left out on writing.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool AllSpecified { get; set; }
        
        /// <summary>
        /// A side left at zero but marked specified is written as 0, unlike one whose flag is
        /// false.
        /// </summary>
        [XmlAttributeAttribute()]
        public int Left { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool LeftSpecified { get; set; }
        
        [XmlAttributeAttribute()]
        public int Top { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool TopSpecified { get; set; }
        
        [XmlAttributeAttribute()]
        public int Right { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool RightSpecified { get; set; }
        
        [XmlAttributeAttribute()]
        public int Bottom { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool BottomSpecified { get; set; }
    }
    
    /// <summary>
    /// A font: family and size in points (both needed), and a FontStyle name list such as "Bold, Italic".
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class CavFont {
        
        /// <summary>
        /// Family and Style are strings, so an absent attribute reads as null and no Specified flag
        /// is needed.
        /// </summary>
        [XmlAttributeAttribute()]
        public string Family { get; set; }
        
        [XmlAttributeAttribute()]
        public float Size { get; set; }
        
        /// <summary>
        /// Tells a missing Size apart from 0, since a float member cannot be null.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool SizeSpecified { get; set; }
        
        [XmlAttributeAttribute()]
        public string Style { get; set; }
    }
    
    /// <summary>
    /// Has no members of its own; it exists so ImageControlProperties can appear in a Template and
    /// carry only what BaseProperties holds.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class ImageControlProperties : BaseProperties {
    }
    
    /// <summary>
    /// Likewise adds nothing to BaseProperties.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraFormattedLinkLabelProperties : BaseProperties {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraLabelProperties : BaseProperties {
        
        /// <summary>
        /// Properties in these classes without XmlAttribute are read and written as child elements,
        /// not attributes.
        /// </summary>
        public bool UseMnemonic { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool UseMnemonicSpecified { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraButtonProperties : BaseProperties {
        
        /// <summary>
        /// Has no Specified partner, so it is always written and reads as false when the element is
        /// missing.
        /// </summary>
        public bool BlankTextWhenImage { get; set; }
        
        /// <summary>
        /// Kept as plain text; deserializing does not check it against any enumeration.
        /// </summary>
        public string DialogResult { get; set; }
        
        /// <summary>
        /// A nested element with CavPadding attributes; null when missing.
        /// </summary>
        public CavPadding ImageStretchMargins { get; set; }
        
        public string PressedImage { get; set; }
        
        public bool UseMnemonic { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool UseMnemonicSpecified { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraCheckEditorProperties : BaseProperties {
        
        /// <summary>
        /// AutoSize false with AutoSizeSpecified false means the element was absent, not that it
        /// was set to false.
        /// </summary>
        public bool AutoSize { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool AutoSizeSpecified { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraOptionSetProperties : BaseProperties {
        
        public bool AutoSize { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool AutoSizeSpecified { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraListViewProperties : BaseProperties {
        
        /// <summary>
        /// CheckBoxesSpecified separates an explicit false from an absent element.
        /// </summary>
        public bool CheckBoxes { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool CheckBoxesSpecified { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraTextEditorProperties : BaseProperties {
        
        /// <summary>
        /// AcceptsReturn, AcceptsTab and WordWrap each have their own flag, so any of them can be
        /// given alone.
        /// </summary>
        public bool AcceptsReturn { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool AcceptsReturnSpecified { get; set; }
        
        public bool AcceptsTab { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool AcceptsTabSpecified { get; set; }
        
        /// <summary>
        /// CharacterCasing and PasswordChar stay text, so any string is accepted here, including
        /// one longer than a character.
        /// </summary>
        public string CharacterCasing { get; set; }
        
        public string PasswordChar { get; set; }
        
        public bool WordWrap { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool WordWrapSpecified { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class UltraMaskedEditProperties : BaseProperties {
        
        /// <summary>
        /// The mask text as given; null when the element is missing.
        /// </summary>
        public string InputMask { get; set; }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraCheckEditorProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckBoxProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RadioButtonProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LineControlProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraFormattedLinkLabelProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabelProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraLabelProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraOptionSetProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraButtonProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ButtonProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImageControlProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListBoxProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraListViewProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListViewProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextBoxProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraTextEditorProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UltraMaskedEditProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TableLayoutPanelProperties))]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class BaseProperties {
        
        private CavColor backColorField;
        
        private string backgroundImageField;
        
        private string backgroundImageLayoutField;
        
        private string cursorField;
        
        private string dockField;
        
        private CavFont fontField;
        
        private CavColor foreColorField;
        
        private CavPadding paddingField;
        
        private CavPadding marginField;
        
        private string rightToLeftField;

        public BaseProperties() {
            this.Font = new CavFont();
            this.Padding = new CavPadding();
            this.ForeColor = new CavColor();
            this.BackColor = new CavColor();
        }
        
        public CavColor BackColor {
            get {
                return this.backColorField;
            }
            set {
                this.backColorField = value;
            }
        }
        
        public string BackgroundImage {
            get {
                return this.backgroundImageField;
            }
            set {
                this.backgroundImageField = value;
            }
        }
        
        public string BackgroundImageLayout {
            get {
                return this.backgroundImageLayoutField;
            }
            set {
                this.backgroundImageLayoutField = value;
            }
        }
        
        public string Cursor {
            get {
                return this.cursorField;
            }
            set {
                this.cursorField = value;
            }
        }
        
        public string Dock {
            get {
                return this.dockField;
            }
            set {
                this.dockField = value;
            }
        }
        
        public CavFont Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        public CavColor ForeColor {
            get {
                return this.foreColorField;
            }
            set {
                this.foreColorField = value;
            }
        }
        
        public CavPadding Padding {
            get {
                return this.paddingField;
            }
            set {
                this.paddingField = value;
            }
        }
        
        public CavPadding Margin {
            get {
                return this.marginField;
            }
            set {
                this.marginField = value;
            }
        }
        
        public string RightToLeft {
            get {
                return this.rightToLeftField;
            }
            set {
                this.rightToLeftField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class ButtonProperties : BaseProperties {
        
        private bool autoEllipsisField;
        
        private bool autoEllipsisFieldSpecified;
        
        private bool blankTextWhenImageField;
        
        private bool blankTextWhenImageFieldSpecified;
        
        private string dialogResultField;
        
        private string flatStyleField;
        
        private string imageField;
        
        private string imageAlignField;
        
        private string textImageRelationField;
        
        private bool useCompatibleTextRenderingField;
        
        private bool useCompatibleTextRenderingFieldSpecified;
        
        private bool useMnemonicField;
        
        private bool useMnemonicFieldSpecified;
        
        private bool useVisualStyleBackColorField;
        
        private bool useVisualStyleBackColorFieldSpecified;
        
        public bool AutoEllipsis {
            get {
                return this.autoEllipsisField;
            }
            set {
                this.autoEllipsisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoEllipsisSpecified {
            get {
                return this.autoEllipsisFieldSpecified;
            }
            set {
                this.autoEllipsisFieldSpecified = value;
            }
        }
        
        public bool BlankTextWhenImage {
            get {
                return this.blankTextWhenImageField;
            }
            set {
                this.blankTextWhenImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankTextWhenImageSpecified {
            get {
                return this.blankTextWhenImageFieldSpecified;
            }
            set {
                this.blankTextWhenImageFieldSpecified = value;
            }
        }
        
        public string DialogResult {
            get {
                return this.dialogResultField;
            }
            set {
                this.dialogResultField = value;
            }
        }
        
        public string FlatStyle {
            get {
                return this.flatStyleField;
            }
            set {
                this.flatStyleField = value;
            }
        }
        
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        public string ImageAlign {
            get {
                return this.imageAlignField;
            }
            set {
                this.imageAlignField = value;
            }
        }
        
        public string TextImageRelation {
            get {
                return this.textImageRelationField;
            }
            set {
                this.textImageRelationField = value;
            }
        }
        
        public bool UseCompatibleTextRendering {
            get {
                return this.useCompatibleTextRenderingField;
            }
            set {
                this.useCompatibleTextRenderingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseCompatibleTextRenderingSpecified {
            get {
                return this.useCompatibleTextRenderingFieldSpecified;
            }
            set {
                this.useCompatibleTextRenderingFieldSpecified = value;
            }
        }
        
        public bool UseMnemonic {
            get {
                return this.useMnemonicField;
            }
            set {
                this.useMnemonicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseMnemonicSpecified {
            get {
                return this.useMnemonicFieldSpecified;
            }
            set {
                this.useMnemonicFieldSpecified = value;
            }
        }
        
        public bool UseVisualStyleBackColor {
            get {
                return this.useVisualStyleBackColorField;
            }
            set {
                this.useVisualStyleBackColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseVisualStyleBackColorSpecified {
            get {
                return this.useVisualStyleBackColorFieldSpecified;
            }
            set {
                this.useVisualStyleBackColorFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class LineControlProperties : BaseProperties {
        
        private string alignmentField;
        
        private bool imageRepeatField;
        
        private bool imageRepeatFieldSpecified;
        
        private CavColor lineColorField;
        
        private string lineImageField;
        
        private int lineLengthField;
        
        private bool lineLengthFieldSpecified;
        
        private string lineOrientationField;
        
        private int lineWidthField;
        
        private bool lineWidthFieldSpecified;

        public LineControlProperties() {
            this.LineColor = new CavColor();
        }
        
        public string Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        public bool ImageRepeat {
            get {
                return this.imageRepeatField;
            }
            set {
                this.imageRepeatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageRepeatSpecified {
            get {
                return this.imageRepeatFieldSpecified;
            }
            set {
                this.imageRepeatFieldSpecified = value;
            }
        }
        
        public CavColor LineColor {
            get {
                return this.lineColorField;
            }
            set {
                this.lineColorField = value;
            }
        }
        
        public string LineImage {
            get {
                return this.lineImageField;
            }
            set {
                this.lineImageField = value;
            }
        }
        
        public int LineLength {
            get {
                return this.lineLengthField;
            }
            set {
                this.lineLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineLengthSpecified {
            get {
                return this.lineLengthFieldSpecified;
            }
            set {
                this.lineLengthFieldSpecified = value;
            }
        }
        
        public string LineOrientation {
            get {
                return this.lineOrientationField;
            }
            set {
                this.lineOrientationField = value;
            }
        }
        
        public int LineWidth {
            get {
                return this.lineWidthField;
            }
            set {
                this.lineWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineWidthSpecified {
            get {
                return this.lineWidthFieldSpecified;
            }
            set {
                this.lineWidthFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class LabelProperties : BaseProperties {
        
        private bool autoEllipsisField;
        
        private bool autoEllipsisFieldSpecified;
        
        private string borderStyleField;
        
        private string flatStyleField;
        
        private string imageField;
        
        private string imageAlignField;
        
        private bool useCompatibleTextRenderingField;
        
        private bool useCompatibleTextRenderingFieldSpecified;
        
        private bool useMnemonicField;
        
        private bool useMnemonicFieldSpecified;
        
        public bool AutoEllipsis {
            get {
                return this.autoEllipsisField;
            }
            set {
                this.autoEllipsisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoEllipsisSpecified {
            get {
                return this.autoEllipsisFieldSpecified;
            }
            set {
                this.autoEllipsisFieldSpecified = value;
            }
        }
        
        public string BorderStyle {
            get {
                return this.borderStyleField;
            }
            set {
                this.borderStyleField = value;
            }
        }
        
        public string FlatStyle {
            get {
                return this.flatStyleField;
            }
            set {
                this.flatStyleField = value;
            }
        }
        
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        public string ImageAlign {
            get {
                return this.imageAlignField;
            }
            set {
                this.imageAlignField = value;
            }
        }
        
        public bool UseCompatibleTextRendering {
            get {
                return this.useCompatibleTextRenderingField;
            }
            set {
                this.useCompatibleTextRenderingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseCompatibleTextRenderingSpecified {
            get {
                return this.useCompatibleTextRenderingFieldSpecified;
            }
            set {
                this.useCompatibleTextRenderingFieldSpecified = value;
            }
        }
        
        public bool UseMnemonic {
            get {
                return this.useMnemonicField;
            }
            set {
                this.useMnemonicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseMnemonicSpecified {
            get {
                return this.useMnemonicFieldSpecified;
            }
            set {
                this.useMnemonicFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class ListBoxProperties : BaseProperties {
        
        private string borderStyleField;
        
        private string formatStringField;
        
        private bool formattingEnabledField;
        
        private bool formattingEnabledFieldSpecified;
        
        private bool scrollAlwaysVisibleField;
        
        private bool scrollAlwaysVisibleFieldSpecified;
        
        private string selectionModeField;
        
        private bool sortedField;
        
        private bool sortedFieldSpecified;
        
        public string BorderStyle {
            get {
                return this.borderStyleField;
            }
            set {
                this.borderStyleField = value;
            }
        }
        
        public string FormatString {
            get {
                return this.formatStringField;
            }
            set {
                this.formatStringField = value;
            }
        }
        
        public bool FormattingEnabled {
            get {
                return this.formattingEnabledField;
            }
            set {
                this.formattingEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FormattingEnabledSpecified {
            get {
                return this.formattingEnabledFieldSpecified;
            }
            set {
                this.formattingEnabledFieldSpecified = value;
            }
        }
        
        public bool ScrollAlwaysVisible {
            get {
                return this.scrollAlwaysVisibleField;
            }
            set {
                this.scrollAlwaysVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScrollAlwaysVisibleSpecified {
            get {
                return this.scrollAlwaysVisibleFieldSpecified;
            }
            set {
                this.scrollAlwaysVisibleFieldSpecified = value;
            }
        }
        
        public string SelectionMode {
            get {
                return this.selectionModeField;
            }
            set {
                this.selectionModeField = value;
            }
        }
        
        public bool Sorted {
            get {
                return this.sortedField;
            }
            set {
                this.sortedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortedSpecified {
            get {
                return this.sortedFieldSpecified;
            }
            set {
                this.sortedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class ListViewProperties : BaseProperties {
        
        private bool autoArrangeField;
        
        private bool autoArrangeFieldSpecified;
        
        private bool backgroundImageTiledField;
        
        private bool backgroundImageTiledFieldSpecified;
        
        private string borderStyleField;
        
        private bool checkBoxesField;
        
        private bool checkBoxesFieldSpecified;
        
        private bool fullRowSelectField;
        
        private bool fullRowSelectFieldSpecified;
        
        private bool gridLinesField;
        
        private bool gridLinesFieldSpecified;
        
        private bool hideSelectionField;
        
        private bool hideSelectionFieldSpecified;
        
        private bool hotTrackingField;
        
        private bool hotTrackingFieldSpecified;
        
        private bool hoverSelectionField;
        
        private bool hoverSelectionFieldSpecified;
        
        private bool labelEditField;
        
        private bool labelEditFieldSpecified;
        
        private bool multiSelectField;
        
        private bool multiSelectFieldSpecified;
        
        private bool scrollableField;
        
        private bool scrollableFieldSpecified;
        
        private bool showItemToolTipsField;
        
        private bool showItemToolTipsFieldSpecified;
        
        private string sortingField;
        
        private string viewField;
        
        public bool AutoArrange {
            get {
                return this.autoArrangeField;
            }
            set {
                this.autoArrangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoArrangeSpecified {
            get {
                return this.autoArrangeFieldSpecified;
            }
            set {
                this.autoArrangeFieldSpecified = value;
            }
        }
        
        public bool BackgroundImageTiled {
            get {
                return this.backgroundImageTiledField;
            }
            set {
                this.backgroundImageTiledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackgroundImageTiledSpecified {
            get {
                return this.backgroundImageTiledFieldSpecified;
            }
            set {
                this.backgroundImageTiledFieldSpecified = value;
            }
        }
        
        public string BorderStyle {
            get {
                return this.borderStyleField;
            }
            set {
                this.borderStyleField = value;
            }
        }
        
        public bool CheckBoxes {
            get {
                return this.checkBoxesField;
            }
            set {
                this.checkBoxesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckBoxesSpecified {
            get {
                return this.checkBoxesFieldSpecified;
            }
            set {
                this.checkBoxesFieldSpecified = value;
            }
        }
        
        public bool FullRowSelect {
            get {
                return this.fullRowSelectField;
            }
            set {
                this.fullRowSelectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FullRowSelectSpecified {
            get {
                return this.fullRowSelectFieldSpecified;
            }
            set {
                this.fullRowSelectFieldSpecified = value;
            }
        }
        
        public bool GridLines {
            get {
                return this.gridLinesField;
            }
            set {
                this.gridLinesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GridLinesSpecified {
            get {
                return this.gridLinesFieldSpecified;
            }
            set {
                this.gridLinesFieldSpecified = value;
            }
        }
        
        public bool HideSelection {
            get {
                return this.hideSelectionField;
            }
            set {
                this.hideSelectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HideSelectionSpecified {
            get {
                return this.hideSelectionFieldSpecified;
            }
            set {
                this.hideSelectionFieldSpecified = value;
            }
        }
        
        public bool HotTracking {
            get {
                return this.hotTrackingField;
            }
            set {
                this.hotTrackingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HotTrackingSpecified {
            get {
                return this.hotTrackingFieldSpecified;
            }
            set {
                this.hotTrackingFieldSpecified = value;
            }
        }
        
        public bool HoverSelection {
            get {
                return this.hoverSelectionField;
            }
            set {
                this.hoverSelectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoverSelectionSpecified {
            get {
                return this.hoverSelectionFieldSpecified;
            }
            set {
                this.hoverSelectionFieldSpecified = value;
            }
        }
        
        public bool LabelEdit {
            get {
                return this.labelEditField;
            }
            set {
                this.labelEditField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LabelEditSpecified {
            get {
                return this.labelEditFieldSpecified;
            }
            set {
                this.labelEditFieldSpecified = value;
            }
        }
        
        public bool MultiSelect {
            get {
                return this.multiSelectField;
            }
            set {
                this.multiSelectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MultiSelectSpecified {
            get {
                return this.multiSelectFieldSpecified;
            }
            set {
                this.multiSelectFieldSpecified = value;
            }
        }
        
        public bool Scrollable {
            get {
                return this.scrollableField;
            }
            set {
                this.scrollableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScrollableSpecified {
            get {
                return this.scrollableFieldSpecified;
            }
            set {
                this.scrollableFieldSpecified = value;
            }
        }
        
        public bool ShowItemToolTips {
            get {
                return this.showItemToolTipsField;
            }
            set {
                this.showItemToolTipsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowItemToolTipsSpecified {
            get {
                return this.showItemToolTipsFieldSpecified;
            }
            set {
                this.showItemToolTipsFieldSpecified = value;
            }
        }
        
        public string Sorting {
            get {
                return this.sortingField;
            }
            set {
                this.sortingField = value;
            }
        }
        
        public string View {
            get {
                return this.viewField;
            }
            set {
                this.viewField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class TextBoxProperties : BaseProperties {
        
        private bool acceptsReturnField;
        
        private bool acceptsReturnFieldSpecified;
        
        private bool acceptsTabField;
        
        private bool acceptsTabFieldSpecified;
        
        private string characterCasingField;
        
        private string passwordCharField;
        
        private string scrollBarsField;
        
        private bool shortcutsEnabledField;
        
        private bool shortcutsEnabledFieldSpecified;
        
        private bool useSystemPasswordCharField;
        
        private bool useSystemPasswordCharFieldSpecified;
        
        private bool wordWrapField;
        
        private bool wordWrapFieldSpecified;
        
        public bool AcceptsReturn {
            get {
                return this.acceptsReturnField;
            }
            set {
                this.acceptsReturnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcceptsReturnSpecified {
            get {
                return this.acceptsReturnFieldSpecified;
            }
            set {
                this.acceptsReturnFieldSpecified = value;
            }
        }
        
        public bool AcceptsTab {
            get {
                return this.acceptsTabField;
            }
            set {
                this.acceptsTabField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcceptsTabSpecified {
            get {
                return this.acceptsTabFieldSpecified;
            }
            set {
                this.acceptsTabFieldSpecified = value;
            }
        }
        
        public string CharacterCasing {
            get {
                return this.characterCasingField;
            }
            set {
                this.characterCasingField = value;
            }
        }
        
        public string PasswordChar {
            get {
                return this.passwordCharField;
            }
            set {
                this.passwordCharField = value;
            }
        }
        
        public string ScrollBars {
            get {
                return this.scrollBarsField;
            }
            set {
                this.scrollBarsField = value;
            }
        }
        
        public bool ShortcutsEnabled {
            get {
                return this.shortcutsEnabledField;
            }
            set {
                this.shortcutsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShortcutsEnabledSpecified {
            get {
                return this.shortcutsEnabledFieldSpecified;
            }
            set {
                this.shortcutsEnabledFieldSpecified = value;
            }
        }
        
        public bool UseSystemPasswordChar {
            get {
                return this.useSystemPasswordCharField;
            }
            set {
                this.useSystemPasswordCharField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseSystemPasswordCharSpecified {
            get {
                return this.useSystemPasswordCharFieldSpecified;
            }
            set {
                this.useSystemPasswordCharFieldSpecified = value;
            }
        }
        
        public bool WordWrap {
            get {
                return this.wordWrapField;
            }
            set {
                this.wordWrapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WordWrapSpecified {
            get {
                return this.wordWrapFieldSpecified;
            }
            set {
                this.wordWrapFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class CheckBoxProperties : BaseProperties {
        
        private string appearanceField;
        
        private bool autoEllipsisField;
        
        private bool autoEllipsisFieldSpecified;
        
        private bool autoSizeField;
        
        private bool autoSizeFieldSpecified;
        
        private string flatStyleField;
        
        private string textImageRelationField;
        
        public string Appearance {
            get {
                return this.appearanceField;
            }
            set {
                this.appearanceField = value;
            }
        }
        
        public bool AutoEllipsis {
            get {
                return this.autoEllipsisField;
            }
            set {
                this.autoEllipsisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoEllipsisSpecified {
            get {
                return this.autoEllipsisFieldSpecified;
            }
            set {
                this.autoEllipsisFieldSpecified = value;
            }
        }
        
        public bool AutoSize {
            get {
                return this.autoSizeField;
            }
            set {
                this.autoSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoSizeSpecified {
            get {
                return this.autoSizeFieldSpecified;
            }
            set {
                this.autoSizeFieldSpecified = value;
            }
        }
        
        public string FlatStyle {
            get {
                return this.flatStyleField;
            }
            set {
                this.flatStyleField = value;
            }
        }
        
        public string TextImageRelation {
            get {
                return this.textImageRelationField;
            }
            set {
                this.textImageRelationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class RadioButtonProperties : BaseProperties {
        
        private string appearanceField;
        
        private bool autoEllipsisField;
        
        private bool autoEllipsisFieldSpecified;
        
        private bool autoSizeField;
        
        private bool autoSizeFieldSpecified;
        
        private string flatStyleField;
        
        private string textImageRelationField;
        
        public string Appearance {
            get {
                return this.appearanceField;
            }
            set {
                this.appearanceField = value;
            }
        }
        
        public bool AutoEllipsis {
            get {
                return this.autoEllipsisField;
            }
            set {
                this.autoEllipsisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoEllipsisSpecified {
            get {
                return this.autoEllipsisFieldSpecified;
            }
            set {
                this.autoEllipsisFieldSpecified = value;
            }
        }
        
        public bool AutoSize {
            get {
                return this.autoSizeField;
            }
            set {
                this.autoSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoSizeSpecified {
            get {
                return this.autoSizeFieldSpecified;
            }
            set {
                this.autoSizeFieldSpecified = value;
            }
        }
        
        public string FlatStyle {
            get {
                return this.flatStyleField;
            }
            set {
                this.flatStyleField = value;
            }
        }
        
        public string TextImageRelation {
            get {
                return this.textImageRelationField;
            }
            set {
                this.textImageRelationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    public class TableLayoutPanelProperties : BaseProperties {
        
        private bool autoSizeField;
        
        private bool autoSizeFieldSpecified;
        
        private string cellBorderStyleField;
        
        public bool AutoSize {
            get {
                return this.autoSizeField;
            }
            set {
                this.autoSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoSizeSpecified {
            get {
                return this.autoSizeFieldSpecified;
            }
            set {
                this.autoSizeFieldSpecified = value;
            }
        }
        
        public string CellBorderStyle {
            get {
                return this.cellBorderStyleField;
            }
            set {
                this.cellBorderStyleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd", IsNullable=false)]
    public class ContentAggregationTemplates {
        
        private Template[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Template")]
        public Template[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}

#pragma warning restore 1591

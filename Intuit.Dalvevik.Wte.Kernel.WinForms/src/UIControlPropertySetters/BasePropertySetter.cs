using System;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Resource;
using System.Drawing;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    #region BasePropertySetter
    /// <summary>
    /// Shared helpers and default behaviour for the per-control property setters: data, runtime
    /// layout and design-time appearance.
    /// </summary>
    public class BasePropertySetter
    {

        /// <summary>
        /// Gets a font from font properties, if valid.
        /// </summary>
        /// <param name="properties">
        /// If valid, a Font object will be created from the properties. 
        /// Otherwise the default system Font will be returned.
        /// </param>
        /// <returns>The font specified by the font properties.</returns>
        protected static Font GetFont(CavFont properties)
        {
            // Returns null unless both a family and a size are given, and a null return leaves the
            // caller to decide what font to use.
            if (properties != null)
            {
                FontStyle style = FontStyle.Regular;
                if (!String.IsNullOrEmpty(properties.Style))
                {
                    try
                    {
                        // The style name must match a FontStyle member name; a comma list such as
                        // "Bold, Italic" also parses, and anything else is logged and treated as
                        // Regular.
                        style = (FontStyle)Enum.Parse(typeof(FontStyle), properties.Style);
                    }
                    catch (ArgumentException)
                    {
                        Intuit.Dalvevik.Map.Logger.Log(new ArgumentException("Failed to parse the font style: " + properties.Style +
                                                 " into a valid Font.Style enum value."));
                        style = FontStyle.Regular;
                    }
                }

                if (!String.IsNullOrEmpty(properties.Family) && properties.SizeSpecified)
                {
                    return new Font(properties.Family, properties.Size, style);
                }
            }

            return null;
        }

        /// <summary>
        /// Converts the system CAV padding to winform padding.
        /// </summary>
        /// <param name="padding">A structure of left, top, right, and bottom
        /// border widths.</param>
        /// <param name="toSet">The padding equivalent of the CAV padding</param>
        /// <returns>Whether or not a padding existed to set to.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
        protected static bool TrySetPadding(out Padding toSet, CavPadding paddingProperties)
        {
            // All is applied first, so a per-side value overrides it: All=4 with Left=10 gives
            // 10,4,4,4.
            if (paddingProperties != null)   
            {
                toSet = new Padding();
                if (paddingProperties.AllSpecified)
                {
                    toSet.All = paddingProperties.All;
                }
                if (paddingProperties.LeftSpecified)
                {
                    toSet.Left = paddingProperties.Left;
                }
                if (paddingProperties.BottomSpecified)
                {
                    toSet.Bottom = paddingProperties.Bottom;
                }
                if (paddingProperties.RightSpecified)
                {
                    toSet.Right = paddingProperties.Right;
                }
                if (paddingProperties.TopSpecified)
                {
                    toSet.Top = paddingProperties.Top;
                }
                return true;
            }

            // The out value is Padding.Empty on false, and callers only use it when true is
            // returned.
            toSet = Padding.Empty;
            return false;
        }

        /// <summary>
        /// Converts CAV margin to system margin.
        /// </summary>
        /// <param name="margin">CAV Defined Margin.</param>
        /// <param name="toSet">System Margin.</param>
        /// <returns>If the margin was valid to convert from.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
        protected static bool TrySetMargin(out Padding toSet, CavPadding marginProperties)
        {
            // Works the same way as TrySetPadding: All first, then each side that was specified
            // overrides it.
            if (marginProperties != null)
            {
                toSet = new Padding();
                if (marginProperties.AllSpecified)
                {
                    toSet.All = marginProperties.All;
                }
                if (marginProperties.LeftSpecified)
                {
                    toSet.Left = marginProperties.Left;
                }
                if (marginProperties.BottomSpecified)
                {
                    toSet.Bottom = marginProperties.Bottom;
                }
                if (marginProperties.RightSpecified)
                {
                    toSet.Right = marginProperties.Right;
                }
                if (marginProperties.TopSpecified)
                {
                    toSet.Top = marginProperties.Top;
                }
                return true;
            }

            toSet = Padding.Empty;
            return false;
        }

        /// <summary>
        /// Sets the Anchor property based on the Horizontal and Vertical alignments of the CavControl
        /// </summary>
        /// <param name="cavControl">The Cav control</param>
        /// <param name="control">The Winform control to apply the anchor styles to.</param>
        protected static void SetAnchors(CavControl cavControl, Control control)
        {
            if (cavControl == null)
            {
                // Bad arguments are logged and ignored here, not thrown, so a broken element never
                // stops the layout.
                Dalvevik.Map.Logger.Log(new ArgumentNullException("cavControl"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            if (control == null)
            {
                Dalvevik.Map.Logger.Log(new ArgumentNullException("control"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            //all cav elements will start anchored top-left no matter what.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            //horizontal anchoring
            if (!String.IsNullOrEmpty(cavControl.HorizontalAlignment))
            {
                // Matching is exact and case-sensitive. LEFT or RIGHT replaces the default
                // Top|Left with one side only, leaving no vertical anchor until the vertical step
                // adds it.
                if (cavControl.HorizontalAlignment == "LEFT")
                {
                    control.Anchor = AnchorStyles.Left;
                }
                else if (cavControl.HorizontalAlignment == "RIGHT")
                {
                    control.Anchor = AnchorStyles.Right;
                }
            }

            if (!String.IsNullOrEmpty(cavControl.VerticalAlignment))
            {
                // Vertical anchors are ORed on, so they add to whatever the horizontal step left;
                // with neither alignment the anchor stays Top|Left.
                if (cavControl.VerticalAlignment == "TOP")
                {
                    control.Anchor |= AnchorStyles.Top;
                }
                else if (cavControl.VerticalAlignment == "BOTTOM")
                {
                    control.Anchor |= AnchorStyles.Bottom;
                }
            }
        }

        /// <summary>
        /// Updates the controls Location and Column/Row span based on the cav element bounds.
        /// </summary>
        /// <param name="control">The control to update.</param>
        /// <param name="cavElement">The element to bounds from.</param>
        private static void SetChildProperties(TableLayoutPanel table, Control control, CavBounds cavBounds)
        {
            // With no table the control is not placed or spanned at all. Bounds are in grid cells:
            // Left/Top are column/row and Width/Height are spans.
            if (table != null)
            {
                table.Controls.Add(control, cavBounds.Left, cavBounds.Top);
                table.SetColumnSpan(control, cavBounds.Width);
                table.SetRowSpan(control, cavBounds.Height);
            }
        }

        /// <summary>
        /// Sets control properties that are assigned at runtime.
        /// </summary>
        /// <param name="control">Control who's properties to set.</param>
        /// <param name="cavControl">Properties specified via CavStyle.</param>
        private static void SetRuntimeProperties(TableLayoutPanel table, Control control, CavControl cavControl)
        {
            // Only a CavControl reaches past here; the caller passes the result of an "as" cast,
            // so null is the usual non-control case.
            if (cavControl == null)
            {
                return;
            }

            //Size and Shape
            SetChildProperties(table, control, cavControl.Bounds);
            
            //Appearance
            control.Enabled = cavControl.Enabled;

            // Anchors are skipped for fill-docked controls, because Dock and Anchor exclude each
            // other and setting Anchor would reset Dock.
            if (control.Dock != DockStyle.Fill)
            {
                //Anchor control
                SetAnchors(cavControl, control);
            }
        }

        /// <summary>
        /// Sets the Cav-Specific runtime properties on a control.
        /// </summary>
        /// <param name="control">The </param>
        /// <param name="cavSubView">The subview.</param>
        private static void SetRuntimeProperties(TableLayoutPanel table, Control control, CavSubView cavSubView)
        {
            // Sub-views are only placed in the table; they get no Enabled or anchor settings.
            if (cavSubView == null)
            {
                return;
            }

            //Size and Shape
            SetChildProperties(table, control, cavSubView.Bounds);
        }

        /// <summary>
        /// Logs an error where the type of a cavElement is not what was expected.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="cavElement"></param>
        /// <param name="expectedType"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Type is more identifiable than MemberInfo class")]
        protected static void LogInvalidCavElementTypeError(Control control, CavElement cavElement, Type expectedType)
        {
            // Unlike the other helpers this one throws on null, so callers must already have
            // checked their arguments.
            if (control == null) { throw new ArgumentNullException("control"); }
            if (cavElement == null) { throw new ArgumentNullException("cavElement"); }
            if (expectedType == null) { throw new ArgumentNullException("expectedType"); }

            Intuit.Dalvevik.Map.Logger.Instance().Debug("For a " + control.GetType().Name +
                                                                         "; a " + expectedType.Name + " was expected; but was " +
                                                                         "called with " +
                                                                         cavElement.GetType().Name + ". CAV Element ID = " +
                                                                         cavElement.Id + "; CAV Template = " + cavElement.TemplateName);
        }

        /// <summary>
        /// Setting getting and setting mode Cav-specific properties
        /// </summary>
        /// <param name="control">Winform control whos properties will be set from the cav element.</param>
        /// <param name="cavElement">Source element.</param>
        public virtual void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement)
        {
            if (control == null)
            {
                Dalvevik.Map.Logger.Log(new ArgumentNullException("control"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            if (cavElement == null)
            {
                Dalvevik.Map.Logger.Log(new ArgumentNullException("cavElement"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // Visibility applies to every element type, before the type-specific steps below.
            control.Visible = cavElement.Visible;

            CavControl cavControl = cavElement as CavControl;
            // At most one of these two calls acts, since the element is either a CavControl or a
            // CavSubView; the other gets null and returns straight away.
            SetRuntimeProperties(table, control, cavControl);
            SetRuntimeProperties(table, control, cavElement as CavSubView);
            // Cav styles are applied last, so their font and colour override anything the
            // design-time template set earlier.
            CavStyleSetter.SetControlStyles(control, cavControl);
        }

        /// <summary>
        /// Sets the enabled property based on the read only property of the CAV Control
        /// </summary>
        /// <param name="control">Control whose enabled property we are setting</param>
        /// <param name="cavControl">Cav Control containing the read only property value</param>
        protected static void SetEnabledFromReadOnly(Control control, CavControl cavControl)
        {
            if (cavControl == null)
            {
                throw new ArgumentNullException("cavControl");
            }
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            // ReadOnly maps to disabled; this overwrites the Enabled value taken from the
            // CavControl during runtime setup.
            control.Enabled = !(cavControl.ReadOnly);
        }

        /// <summary>
        /// Default implementation of UpdateValue.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public virtual void UpdateValue(Control control, string value)
        {
        }

        /// <summary>
        /// Raised by control property setters to indicate that the control value
        /// shown by the control needs to be update.
        /// </summary>
        public virtual event EventHandler<SetValueEventArgs> SetValue = delegate { };

        /// <summary>
        /// Raised by control property setters to indicate that the control
        /// performed some action.
        /// </summary>
        public virtual event EventHandler<ActionEventArgs> Action = delegate { };

        /// <summary>
        /// Sets the Text from the cav node as plain text: a control that shows HTML styled text
        /// (the formatted link label) sets it itself, any other would show the tags.
        /// </summary>
        /// <param name="control">The control object whose Text will be set.</param>
        /// <param name="text">The styled on tent to be applied</param>
        private static void SetData(Control control, CavControl cavControl)
        {
            // Without styled text the control's Text is left as it was, not cleared.
            if (control != null && cavControl != null && cavControl.StyledText != null)
            {
                PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
                cavControl.StyledText.Accept(visitor);
                control.Text = visitor.Text;
            }
        }

        /// <summary>
        /// By default sets the name of the control to that of the cavElement ID.
        /// </summary>
        /// <param name="control">The control to setting the data for.</param>
        /// <param name="cavElement">The source data.</param>
        public virtual void SetData(Control control, CavElement cavElement)
        {
            if (control == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new ArgumentNullException("control"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            if (cavElement == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new ArgumentNullException("cavElement"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // The control is named from the element Id; the link-label setter overrides this
            // method and uses Name.
            control.Name = cavElement.Id;

            SetData(control, cavElement as CavControl);
        }

        /// <summary>
        /// Sets properties shared amongs all UI controls when in design-time mode.
        /// </summary>
        /// <param name="control">Control who's properties to set.</param>
        /// <param name="baseProperties">Properties to set.</param>
        /// <param name="resourceFinder">Resource finder used to find any
        /// resources defined for the control.</param>
        protected static void SetDesignTimeProperties(Control control, BaseProperties baseProperties, IResourceFinder resourceFinder)
        {
            if (control == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new ArgumentNullException("control"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            //Setting commoin design-time properties here.

            //Behavior
            control.Dock = System.Windows.Forms.DockStyle.None;
            // These behaviour defaults apply even when baseProperties is null; Dock is reset here
            // so that only the template can dock a control.
            control.TabStop = true;
            control.UseWaitCursor = false;

            //Appearance
            if (baseProperties != null)
            {
                Padding padding;
                if (TrySetPadding(out padding, baseProperties.Padding))
                {
                    control.Padding = padding;
                }

                Padding margin;
                if (TrySetMargin(out margin, baseProperties.Margin))
                {
                    control.Margin = margin;
                }

                Color color;
                // ForeColor and BackColor are read through .Value with no null check, so these
                // properties must be present whenever baseProperties is.
                if (UIControlPropertySetterHelper.TrySetColor(out color , baseProperties.ForeColor.Value))
                {
                    control.ForeColor = color;
                }

                if (UIControlPropertySetterHelper.TrySetColor(out color, baseProperties.BackColor.Value))
                {
                    control.BackColor = color;
                }

                Image image;
                if (UIControlPropertySetterHelper.TrySetImage(out image, baseProperties.BackgroundImage, resourceFinder))
                {
                    control.BackgroundImage = image;
                }

                ImageLayout imageLayout;
                if (UIControlPropertySetterHelper.TrySetEnum<ImageLayout>(out imageLayout, baseProperties.BackgroundImageLayout))
                {
                    control.BackgroundImageLayout = imageLayout;
                }

                DockStyle dockStyle;
                if (UIControlPropertySetterHelper.TrySetEnum<DockStyle>(out dockStyle, baseProperties.Dock))
                {
                    // A Dock of Fill set here makes the later runtime step skip anchoring.
                    control.Dock = dockStyle;
                }

                RightToLeft rightToLeft;
                if (UIControlPropertySetterHelper.TrySetEnum<RightToLeft>(out rightToLeft, baseProperties.RightToLeft))
                {
                    control.RightToLeft = rightToLeft;
                }

                if (baseProperties.Font != null)
                {
                    // GetFont may return null when family or size is missing, which gives the
                    // control its default font again.
                    control.Font = GetFont(baseProperties.Font);
                }

                Cursor cursor;
                if (UIControlPropertySetterHelper.TrySetCursor(out cursor, baseProperties.Cursor))
                {
                    control.Cursor = cursor;
                }
            }
        }
    }
  
    #endregion

    #region ImageControlPropertySetter
    public class ImageControlPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropeterySetter Members

        /// <summary>
        /// Retrieves the image from the image list based on the raster Id defined for each Cav Control
        /// </summary>
        /// <param name="control">Control whose properties we want to set</param>
        /// <param name="cavElement">Cav Element associated with the given control</param>
        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            // The type is checked first, so a wrong control type is logged and nothing at all is
            // set on it.
            ImageControl imgControl = control as ImageControl;
            if (imgControl == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new InvalidOperationException("control is not a ImageControl."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            if (resourceFinder == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new InvalidOperationException("No resource finder specified."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            ImageControlProperties properties = null;
            if (templateProperties != null)
            {
                // Template items of another type give null properties, so only the behaviour
                // defaults are applied.
                properties = templateProperties.Item as ImageControlProperties;
            }
            SetDesignTimeProperties(control, properties, resourceFinder);

            CavControl cavControl = cavElement as CavControl;

            if (cavControl != null && !String.IsNullOrEmpty(cavControl.ImageId))
            {
                Image imageToSet = resourceFinder.FindImage(cavControl.ImageId);

                // An image id that finds no image leaves the current image in place without any
                // error.
                if (imageToSet != null)
                {
                    imgControl.SetImage(imageToSet);
                }
            }
        }
        #endregion
    }

    #endregion

    #region UltraFormattedLinkLabelPropertySetter
    public class UltraFormattedLinkLabelPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        public override void SetData(Control control, CavElement cavElement)
        {
            if (control == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new ArgumentNullException("control"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            if (cavElement == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new ArgumentNullException("cavElement"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            CavControl cavControl = cavElement as CavControl;
            if (cavControl == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new InvalidOperationException("cavElement is not a CavControl."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // Every check logs and returns, so one bad element does not stop the rest from being
            // built.
            Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel formattedLinkLabel = control as Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel;
            if (formattedLinkLabel == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new InvalidOperationException("control is not a UltraFormattedLinkLabel."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // An element without a name leaves the label unnamed (Mono keeps a null name, which
            // breaks the view's search for its default control).
            formattedLinkLabel.Name = cavElement.Name ?? String.Empty;

            // FormattedText makes the label read its Value as markup, so it must be set before the
            // HTML text is assigned.
            formattedLinkLabel.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.FormattedText;
            if (cavControl.StyledText != null)
            {
                HtmlCavNodeVisitor visitor = new HtmlCavNodeVisitor();
                cavControl.StyledText.Accept(visitor);
                formattedLinkLabel.Value = visitor.HtmlStyledText;
                Console.WriteLine(visitor.HtmlStyledText);
            }

        }

        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel formattedLinkLabel = control as Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel;
            if (formattedLinkLabel == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new InvalidOperationException("control is not an UltraFormattedLinkLabel."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            UltraFormattedLinkLabelProperties properties = null;
            if (templateProperties != null)
            {
                properties = templateProperties.Item as UltraFormattedLinkLabelProperties;
            }
            SetDesignTimeProperties(control, properties, resourceFinder);
            
            // AutoSize is set after the shared defaults so that it always holds, whatever the
            // template says.
            formattedLinkLabel.AutoSize = true;
            
        }

        public override void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement)
        {
            Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel formattedLinkLabel = control as Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel;
            if (formattedLinkLabel == null)
            {
                Intuit.Dalvevik.Map.Logger.Log(new InvalidOperationException("control is not a UltraFormattedLinkLabel."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            //Base Class Set Runtime Properties.
            base.SetRuntimeProperties(table, control, cavElement);

            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                //Specific UltraFormattedLinkLabel
                formattedLinkLabel.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.FormattedText;
            }
            else
            {
                // A non-CavControl element still gets the base visibility and sub-view placement
                // above; only the mismatch is logged.
                BasePropertySetter.LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }
       
        #endregion
    }
    #endregion
}

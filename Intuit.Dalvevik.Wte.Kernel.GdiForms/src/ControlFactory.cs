namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

    /// <summary>
    /// The ControlFactory class isn't a real class.  Instead, it's just an organized way of exposing it's constituent
    /// functions -- all of which are static mapping functions that create GdiControls from their conterpart from the
    /// ContentAggregation object model.
    /// </summary>
    internal static class ControlFactory
    {
        /// <summary>
        /// Handles the creation of a CavElement type object into a GDI object.  This function is not complete
        /// and handles an ever increasing list of CavElement objects
        /// </summary>
        /// <param name="source">The source element upon which to create a GdiControl</param>
        /// <param name="bounds">The virtual bounds of the element (in world coordinates)</param>
        /// <param name="rootView">The root-most viewing canvas</param>
        /// <returns>A Gdi object -- a type of Control</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "Although the method casts multiple times, any path through the method will only use 1 cast.")]
        public static Control CreateElement(CavElement source, ContentAggregationGdiFormsView rootView, Rectangle bounds)
        {
            // Views are checked first. Any element that is neither a view nor a control throws
            // instead of returning null.
            if (source is CavView)
            {
                return ControlFactory.CreateView(source as CavView, rootView, bounds);
            }
            else if (source is CavControl)
            {
                return ControlFactory.CreateControl(source as CavControl, rootView, bounds);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException("source", "The source parameter does not specify a CavElement type that maps to a GdiControl");

            }
        }

        /// <summary>
        /// Converts a CavView element into a GdiControl and adds its controls and sub views as child controls.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="rootView"></param>
        /// <param name="bounds"></param>
        /// <returns></returns>
        private static Control CreateView(CavView view, ContentAggregationGdiFormsView rootView, Rectangle bounds)
        {
            // The table is built before any child because CavBoundsToScreenBounds reads its row
            // and column extents.
            GdiTable gdiView = new GdiTable(view, bounds);

            // Controls are added before sub views, which fixes their order in the child
            // collection.
            if (view.Controls != null)
            {
                ControlFactory.CreateElements(view.Controls, gdiView, rootView, bounds);
            }
            
            if (view.SubViews != null)
            {
                ControlFactory.CreateElements(view.SubViews, gdiView, rootView, bounds);
            }

            return gdiView;
        }

        /// <summary>
        /// Creates multiple gdi elements and adds them to the parent as child controls.  This is a helper function
        /// for group together the logic / code to add all elements to a parent control.  This mainly handles
        /// scenarios where a node will have multiple child elements.
        /// </summary>
        /// <param name="elements">The array of CavElements for which we will iterate through to convert into a GdiControl</param>
        /// <param name="parent">The parent control to which we will add the resulting controls as children</param>
        /// <param name="rootView">The rootmost control of the hierarchy</param>
        /// <param name="bounds">The bounds in which the control resides</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "Although the method casts multiple times, any path through the method will only use 1 cast.")]
        private static void CreateElements(CavElement[] elements, GdiTable parent, ContentAggregationGdiFormsView rootView, Rectangle bounds)
        {
            foreach (CavElement element in elements)
            {
                // Each child is placed by its own cell bounds inside this table's grid, not by the
                // bounds the table received.
                Rectangle rect = new Rectangle();
                if (element is CavControl)
                {
                    //// Create a real Rectangle based on the CavBounds
                    rect = ControlFactory.CavBoundsToScreenBounds((element as CavControl).Bounds, bounds, parent);
                }
                else if (element is CavSubView)
                {
                    //// Create a real Rectangle based on the CavBounds
                    rect = ControlFactory.CavBoundsToScreenBounds((element as CavSubView).Bounds, bounds, parent);
                }
                else
                {
                    // Only controls and sub views carry CavBounds. Any other element stops the
                    // whole build at this point, and children already added stay in the parent.
                    throw new System.ArgumentOutOfRangeException("elements", "An element of the elements[] parameter is not a CavElement type that contains CavBounds.");
                }

                // This recurses through CreateElement, so a sub view becomes a nested GdiTable
                // built against its own grid.
                Control control = ControlFactory.CreateElement(element, rootView, rect);
                if (control != null)
                {
                    parent.Controls.Add(control);
                }
            }
        }

        /// <summary>
        /// Converts the CavElement bounds structure into a standard .NET Rectangle structure.
        /// </summary>
        /// <param name="cavBounds">The CavElement bounds to convert into a Rectangle</param>
        /// <param name="worldBounds">The Bounds with which all CavElement children are contained</param>
        /// <param name="parent">The table whose row and column extents locate the bounds</param>
        /// <returns>The resulting rectangle representation of the given CavBounds</returns>
        private static Rectangle CavBoundsToScreenBounds(CavBounds cavBounds, Rectangle worldBounds, GdiTable parent)
        {
            Rectangle rect = new Rectangle();

            // Bounds are grid indices, not pixels: Left and Top pick a column and row, and Width
            // and Height count cells. The parent's extents hold the pixel start and end of each
            // column and row.
            Extent startCol = parent.ColumnExtents[ cavBounds.Left ];

            rect.X = startCol.Start;
            rect.Y = parent.RowExtents[ cavBounds.Top ].Start;

            // The last cell spanned is Left + Width - 1. For example, Left 2 and Width 3 covers
            // columns 2, 3 and 4, so the width runs from column 2's Start to column 4's End. A
            // zero Width indexes one column before Left.
            Extent col = parent.ColumnExtents[cavBounds.Left + cavBounds.Width - 1];
            rect.Width = col.End - rect.X;

            Extent row = parent.RowExtents[cavBounds.Top + cavBounds.Height - 1];
            rect.Height = row.End - rect.Y;

            // Extents are relative to the table, so the world offset is added last, after width
            // and height have been taken from the unshifted start.
            rect.X += worldBounds.X;
            rect.Y += worldBounds.Y;
            
            return rect;
        }

        /// <summary>
        ///  Creates a GdiControl based on a CavControl object.  This one is a bit more complicated because 
        /// the differentiation takes place based on a class property of TemplateName.
        /// </summary>
        /// <param name="control">The CavControl on which to create the corresponding GdiControl</param>
        /// <param name="rootView">The topmost root view element</param>
        /// <param name="bounds">The virtual bounds of the control</param>
        /// <returns>A GdiControl instance based on the type of CavControl</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "newLabel is not an allocated local.  It is a cast variable that is returned.")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        private static Control CreateControl(CavControl control, ContentAggregationGdiFormsView rootView, Rectangle bounds)
        {
            Control newControl = null;

            // Template names are matched by prefix in this order, so the first match wins.
            // "checkbox" alone needs an exact match. An unmatched name returns null, and callers
            // skip a null result.
            if (control.TemplateName.StartsWith("static"))
            {
                newControl = new GdiLabel();
                GdiLabel asLabel = newControl as GdiLabel;

                if (control.TemplateName.Contains("subtitle"))
                {
                    asLabel.FontSize = 20;
                    asLabel.FontStyle = System.Drawing.FontStyle.Bold;
                }
                else
                {
                    asLabel.FontSize = 10;
                }
            }
            else if (control.TemplateName.StartsWith("edit-"))
            {
                // A mask is only used when the validation exists and has a non-empty mask.
                // Otherwise a plain text box is made.
                if (control.Validation == null || string.IsNullOrEmpty(control.Validation.Mask))
                {
                    newControl = new GdiTextBox(rootView, control);
                }
                else
                {
                    newControl = new GdiMaskedEdit(rootView, control);
                }
            }
            else if (control.TemplateName == "checkbox")
            {
                newControl = new GdiCheckbox(rootView, control);
            }
            else if (control.TemplateName.StartsWith("line-vert"))
            {
                newControl = new GdiLine();
                GdiLine asLine = newControl as GdiLine;
                asLine.LineOrientation = Orientation.Vertical;
            }
            else if (control.TemplateName.StartsWith("line-horiz"))
            {
                newControl = new GdiLine();
                GdiLine asLine = newControl as GdiLine;
                asLine.LineOrientation = Orientation.Horizontal;
            }
            else if (control.TemplateName.StartsWith("button"))
            {
                newControl = new GdiButton(rootView, control);
            }

            if (newControl != null)
            {
                // Controls show the styled text flattened to plain text, with its markup dropped.
                if (control.StyledText != null)
                {
                    PlainTextNodeVisitor plainTextVisitor = new PlainTextNodeVisitor();
                    control.StyledText.Accept(plainTextVisitor);
                    newControl.Text = plainTextVisitor.Text;
                }

                newControl.Bounds = bounds;
                // Every new control starts hidden and disabled, so something else has to show and
                // enable it.
                newControl.Visible = false;
                newControl.Enabled = false;
            }

            // VirtualBounds keeps the world rectangle next to Bounds for controls that implement
            // IGdiControl.
            if (newControl is IGdiControl)
            {
                (newControl as IGdiControl).VirtualBounds = bounds;
            }
            return newControl;
        }
    }
}

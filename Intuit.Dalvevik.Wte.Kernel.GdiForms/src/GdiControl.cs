using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// Common base of the labels, lines, check boxes and tables of a form, which the root view
    /// draws at their virtual bounds. A control without a value of its own never raises SetValue.
    /// </summary>
    public abstract class GdiControl : Control, IGdiControl
    {
        private Rectangle myVirtualBounds;
        private bool myVirtualFocused;

        public Rectangle VirtualBounds
        {
            get { return myVirtualBounds; }
            set { myVirtualBounds = value; }
        }

        public bool VirtualFocused
        {
            get { return myVirtualFocused; }
            set { myVirtualFocused = value; }
        }

        /// <summary>
        /// The root view passes a click on to the child under it after this.
        /// </summary>
        public virtual void VirtualClick(object sender, MouseEventArgs e)
        {
        }

        public abstract void ControlledPaint(Graphics g, Matrix transformation);

        public void ControlledPostPaint(Graphics g, Matrix transformation)
        {
        }

        public event EventHandler<SetValueEventArgs> SetValue = delegate { };

        protected void OnSetValue(SetValueEventArgs e)
        {
            SetValue(this, e);
        }
    }
}

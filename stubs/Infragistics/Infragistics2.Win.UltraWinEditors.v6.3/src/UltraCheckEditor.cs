// Stand-in: Infragistics.Win.UltraWinEditors.UltraCheckEditor, written from the project's callers (015
// UltraCheckEditorPropertySetter, ControlPropertySetterFactory, WinFormsStyleSheet). It must not derive
// from CheckBox (the factory tests CheckBox first), so it is a Control that hosts a WinForms CheckBox:
// Checked, ThreeState and Text go to the check box, AutoSize sizes this control to it, and Validated is
// raised on this control by WinForms as the focus leaves it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : Control
    {
        #region Member vars
        private readonly CheckBox myCheckBox = new CheckBox();
        #endregion

        #region Constructors
        public UltraCheckEditor()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The focus belongs to the hosted check box; this control passes it on.
            SetStyle(ControlStyles.Selectable, false);

            myCheckBox.AutoSize = false;
            myCheckBox.Dock = DockStyle.Fill;
            myCheckBox.TextChanged += new EventHandler(CheckBox_TextChanged);
            Controls.Add(myCheckBox);
        }
        #endregion

        #region Properties
        public bool Checked
        {
            get { return myCheckBox.Checked; }
            set { myCheckBox.Checked = value; }
        }

        public bool ThreeState
        {
            get { return myCheckBox.ThreeState; }
            set { myCheckBox.ThreeState = value; }
        }

        public override string Text
        {
            get { return myCheckBox.Text; }
            set { myCheckBox.Text = value; }
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                AdjustSize();
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(120, 20); }
        }
        #endregion

        #region Sizing and focus
        public override Size GetPreferredSize(Size proposedSize)
        {
            return myCheckBox.GetPreferredSize(proposedSize);
        }

        private void AdjustSize()
        {
            if (AutoSize)
            {
                Size = myCheckBox.GetPreferredSize(Size.Empty);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myCheckBox.Focus();
        }

        private void CheckBox_TextChanged(object sender, EventArgs e)
        {
            AdjustSize();
            OnTextChanged(e);
        }
        #endregion
    }
}

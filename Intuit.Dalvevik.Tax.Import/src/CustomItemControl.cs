/*
 * Lets a user enter a custom item as a description, a quantity, a per-item value and a High or
 * Medium choice, and shows a running currency total. Key filters limit quantity to digits and the
 * value to digits with one decimal point and at most two decimal places. Every text change in
 * either number field recomputes the total. Each time the control becomes visible the fields are
 * cleared, and reading UserData copies the current fields into one shared DeductionsUserData
 * object.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using System.Security.Permissions;
using Intuit.Dalvevik.Wte.IDImport;

namespace Intuit.Dalvevik.Tax.Import
{
	/// <summary>
	/// This control is used to allow a user to enter a custom item.
	/// </summary>
	public class CustomItemControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.Label quantityLable;
		private System.Windows.Forms.Label dollarLabel;
		private System.Windows.Forms.Label ValuePerItemLlabel;
		private System.Windows.Forms.Label totalLabel;
		private System.Windows.Forms.Label totalDynamicLabel;
		private System.Windows.Forms.Label valueLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor descriptionTextEditor;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor quantityTextEditor;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor valuePerItemTextEditor;
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// One instance serves the control's whole lifetime, so every UserData read overwrites and
        /// returns this same object, and earlier references also see later edits.
        /// </summary>
        private DeductionsUserData myUserData = new DeductionsUserData();

		/// <summary>
		/// This control is used to allow a user to enter a custom item.
		/// </summary>
		public CustomItemControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		#region Public Methods
		public DeductionsUserData UserData
		{
			get 
			{
				// Data is gathered on every read, so the result always reflects the fields at the
				// moment of the call.
				CollectData();
				return myUserData;
			}

 
		}
		#endregion


		#region Private Methods

		private void quantityTextEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Raises this control's own KeyPress event with the editor's arguments before
			// filtering.
			base.OnKeyPress(e);
			if (Char.IsDigit(e.KeyChar))
			{
				return;
      }
			else if (e.KeyChar == (char)Keys.Back)
			{
				return;
      }
			else
			{
				// Any other key, including a decimal point or minus sign, is swallowed; with
				// MaxLength 3 the quantity tops out at 999.
				e.Handled = true;
      }

		}

		private void valuePerItemTextEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Taken before the key is applied, so it describes the text as it was before this
			// keystroke.
			int position = this.valuePerItemTextEditor.Text.IndexOf('.');
			base.OnKeyPress(e);
			if (Char.IsDigit(e.KeyChar))
			{
				// If character is a digit
				// and if we are past the decimal
				// make sure that there isnt more than two numbers in after
				if(position > -1)
				{
					// With "1.2" the point is at 1 and 3 - 1 = 2, so one more digit is allowed;
					// with "1.23", 4 - 1 = 3 blocks any further digit wherever the caret sits.
					if(this.valuePerItemTextEditor.Text.Length - position > 2)
					{
						e.Handled = true;
						return;
					}
				}
			}
			else if (e.KeyChar == (char)Keys.Back)
			{
				return;
      }
			else if (e.KeyChar == '.')
			{
				// A second decimal point is rejected; the first one is accepted.
				if(position != -1)
				{
					e.Handled = true;
					return;
				}
			}
			else
			{
				e.Handled = true;
      }

		}

		private void quantityTextEditor_TextChanged(object sender, System.EventArgs e)
		{
            UpdateTotal();
		}

		private void valuePerItemTextEditor_TextChanged(object sender, System.EventArgs e)
		{
            UpdateTotal();
		}

        private void CustomItemControl_VisibleChanged(object sender, EventArgs e)
        {
            // Only becoming visible resets the form; hiding leaves the values untouched.
            if (this.Visible == true)
            {
                //clear form
                descriptionTextEditor.Text = "";
                quantityTextEditor.Text = "";
                valuePerItemTextEditor.Text = "";
                totalDynamicLabel.Text = "";
                comboBox1.SelectedIndex = -1;
                // The prompt is not one of the items, so CollectData treats this state as neither
                // High nor Medium.
                comboBox1.Text = "Choose...";
                if (descriptionTextEditor.CanFocus)
                    descriptionTextEditor.Focus();                

            }
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Every typed character is discarded, so the combo's text changes only by choosing an
            // item.
            e.Handled = true;
        }
		#endregion

        /// <summary>
        /// Update the total
        /// </summary>
        private void UpdateTotal()
        {
            
            
            double quantity = 0.00;
            double value = 0.00;
            if ((valuePerItemTextEditor.Text.Length > 0)
                                && double.TryParse(valuePerItemTextEditor.Text, out value))

            {
                // A failed TryParse leaves the number at zero; for example, text "." gives a total
                // of zero.
                value = Convert.ToDouble(valuePerItemTextEditor.Text);
            }

            if (quantityTextEditor.Text.Length > 0 && double.TryParse(quantityTextEditor.Text, out quantity))
            {
                quantity = Convert.ToDouble(quantityTextEditor.Text);        
            }

            // Formatted with the current culture's currency pattern, so quantity "3" and value
            // "2.5" show as 7.50 with its currency symbol.
            totalDynamicLabel.Text = String.Format("{0:C}", quantity * value);
        }

        /// <summary>
        /// Collect the data from the form and put it in the object
        /// </summary>
        private void CollectData()
        {

            myUserData.Custom = true;
            // Built from the editor's text on each call, so the suffix does not pile up across
            // reads.
            myUserData.Description = descriptionTextEditor.Text + " (custom item)";
            
            // Exact, case-sensitive match against the combo's item text.
            if (comboBox1.Text.Equals("High"))
            {
                myUserData.HighQuantity = quantityTextEditor.Text;
                myUserData.HighValue = valuePerItemTextEditor.Text;
                myUserData.MediumQuantity = "";
                myUserData.MedValue = "";
                
                return;
            }
            if (comboBox1.Text.Equals("Medium"))
            {
                myUserData.MediumQuantity = quantityTextEditor.Text;
                myUserData.MedValue = valuePerItemTextEditor.Text;
                myUserData.HighQuantity = "";
                myUserData.HighValue = "";
                
                return;
            }
            // With no level chosen, the entered quantity and value are not stored in either slot.
            myUserData.MediumQuantity = "";
            myUserData.MedValue = "";
            myUserData.HighQuantity = "";
            myUserData.HighValue = "";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null because InitializeComponent does not assign it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.quantityLable = new System.Windows.Forms.Label();
            this.dollarLabel = new System.Windows.Forms.Label();
            this.ValuePerItemLlabel = new System.Windows.Forms.Label();
            this.totalLabel = new System.Windows.Forms.Label();
            this.totalDynamicLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.descriptionTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.quantityTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.valuePerItemTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valuePerItemTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(24, 38);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(83, 13);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "Item Description";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // quantityLable
            // 
            this.quantityLable.AutoSize = true;
            this.quantityLable.Location = new System.Drawing.Point(24, 70);
            this.quantityLable.Name = "quantityLable";
            this.quantityLable.Size = new System.Drawing.Size(46, 13);
            this.quantityLable.TabIndex = 1;
            this.quantityLable.Text = "Quantity";
            // 
            // dollarLabel
            // 
            this.dollarLabel.AutoSize = true;
            this.dollarLabel.Location = new System.Drawing.Point(103, 137);
            this.dollarLabel.Name = "dollarLabel";
            this.dollarLabel.Size = new System.Drawing.Size(13, 13);
            this.dollarLabel.TabIndex = 2;
            this.dollarLabel.Text = "$";
            // 
            // ValuePerItemLlabel
            // 
            this.ValuePerItemLlabel.AutoSize = true;
            this.ValuePerItemLlabel.Location = new System.Drawing.Point(24, 137);
            this.ValuePerItemLlabel.Name = "ValuePerItemLlabel";
            this.ValuePerItemLlabel.Size = new System.Drawing.Size(76, 13);
            this.ValuePerItemLlabel.TabIndex = 3;
            this.ValuePerItemLlabel.Text = "Value Per Item";
            // 
            // totalLabel
            // 
            this.totalLabel.AutoSize = true;
            this.totalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalLabel.Location = new System.Drawing.Point(24, 165);
            this.totalLabel.Name = "totalLabel";
            this.totalLabel.Size = new System.Drawing.Size(36, 13);
            this.totalLabel.TabIndex = 4;
            this.totalLabel.Text = "Total";
            // 
            // totalDynamicLabel
            // 
            this.totalDynamicLabel.AutoSize = true;
            this.totalDynamicLabel.Location = new System.Drawing.Point(128, 165);
            this.totalDynamicLabel.Name = "totalDynamicLabel";
            this.totalDynamicLabel.Size = new System.Drawing.Size(88, 13);
            this.totalDynamicLabel.TabIndex = 7;
            this.totalDynamicLabel.Text = "N,NNN,NNN.NN";
            this.totalDynamicLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(24, 104);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(34, 13);
            this.valueLabel.TabIndex = 9;
            this.valueLabel.Text = "Value";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "High",
            "Medium"});
            this.comboBox1.Location = new System.Drawing.Point(118, 100);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(100, 21);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.Text = "Choose...";
            this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
            // 
            // descriptionTextEditor
            // 
            this.descriptionTextEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.descriptionTextEditor.Location = new System.Drawing.Point(118, 33);
            this.descriptionTextEditor.MaxLength = 40;
            this.descriptionTextEditor.Name = "descriptionTextEditor";
            this.descriptionTextEditor.Size = new System.Drawing.Size(201, 23);
            this.descriptionTextEditor.TabIndex = 0;
            // 
            // quantityTextEditor
            // 
            this.quantityTextEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.quantityTextEditor.Location = new System.Drawing.Point(118, 65);
            this.quantityTextEditor.MaxLength = 3;
            this.quantityTextEditor.Name = "quantityTextEditor";
            this.quantityTextEditor.Size = new System.Drawing.Size(100, 23);
            this.quantityTextEditor.TabIndex = 1;
            this.quantityTextEditor.TextChanged += new System.EventHandler(this.quantityTextEditor_TextChanged);
            this.quantityTextEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.quantityTextEditor_KeyPress);
            // 
            // valuePerItemTextEditor
            // 
            this.valuePerItemTextEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.valuePerItemTextEditor.Location = new System.Drawing.Point(116, 132);
            this.valuePerItemTextEditor.MaxLength = 6;
            this.valuePerItemTextEditor.Name = "valuePerItemTextEditor";
            this.valuePerItemTextEditor.Size = new System.Drawing.Size(100, 23);
            this.valuePerItemTextEditor.TabIndex = 3;
            this.valuePerItemTextEditor.TextChanged += new System.EventHandler(this.valuePerItemTextEditor_TextChanged);
            this.valuePerItemTextEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.valuePerItemTextEditor_KeyPress);
            // 
            // CustomItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.valuePerItemTextEditor);
            this.Controls.Add(this.quantityTextEditor);
            this.Controls.Add(this.descriptionTextEditor);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.totalDynamicLabel);
            this.Controls.Add(this.totalLabel);
            this.Controls.Add(this.ValuePerItemLlabel);
            this.Controls.Add(this.dollarLabel);
            this.Controls.Add(this.quantityLable);
            this.Controls.Add(this.descriptionLabel);
            this.Name = "CustomItemControl";
            this.Size = new System.Drawing.Size(374, 215);
            this.VisibleChanged += new System.EventHandler(this.CustomItemControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valuePerItemTextEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

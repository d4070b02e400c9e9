using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;

namespace Intuit.Dalvevik.Tax.Import
{
	/// <summary>
	/// This popup is used to display help pages.
	/// </summary>
	public class HtmlPopup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.WebBrowser contentWebBrowser;

		/// <summary>
		/// Creates the help popup.
		/// </summary>
		/// <param name="requestedUri">The url to load in the popup.</param>
		[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		public HtmlPopup(Uri requestedUri)
		{

			InitializeComponent();
			// The browser exists only after InitializeComponent, so the address is set afterwards;
			// assigning it starts navigation.
			this.contentWebBrowser.Url = requestedUri; 
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, never from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentWebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // contentWebBrowser
            // 
            this.contentWebBrowser.AllowWebBrowserDrop = false;
            this.contentWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.contentWebBrowser.Location = new System.Drawing.Point(0, 4);
            this.contentWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.contentWebBrowser.Name = "contentWebBrowser";
            this.contentWebBrowser.Size = new System.Drawing.Size(671, 469);
            this.contentWebBrowser.TabIndex = 1;
            this.contentWebBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // HtmlPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(672, 473);
            this.Controls.Add(this.contentWebBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HtmlPopup";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            this.ResumeLayout(false);

        }
        #endregion    //Windows Form Designer generated code
    }
}

namespace Intuit.Dalvevik.Tax.Individual
{
    partial class ImportUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.ContentWorkspace = new Intuit.Dalvevik.Wte.CompositeUI.Extensions.DeckWorkspaceEX();
            this.SuspendLayout();
            // 
            // ContentWorkspace
            // 
            this.ContentWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentWorkspace.Location = new System.Drawing.Point(0, 0);
            this.ContentWorkspace.Name = "ContentWorkspace";
            this.ContentWorkspace.Size = new System.Drawing.Size(521, 367);
            this.ContentWorkspace.TabIndex = 0;
            this.ContentWorkspace.Text = "ContentWorkspace";
            // 
            // ImportUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ContentWorkspace);
            this.Name = "ImportUserControl";
            this.Size = new System.Drawing.Size(521, 367);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImportUserControl_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        private Intuit.Dalvevik.Wte.CompositeUI.Extensions.DeckWorkspaceEX ContentWorkspace;
    }
}

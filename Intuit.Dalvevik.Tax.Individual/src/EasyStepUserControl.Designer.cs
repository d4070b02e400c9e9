namespace Intuit.Dalvevik.Tax.Individual
{
    partial class EasyStepUserControl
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
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.scrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentWorkspace
            // 
            this.ContentWorkspace.BackColor = System.Drawing.SystemColors.Window;
            this.ContentWorkspace.Location = new System.Drawing.Point(0, 0);
            this.ContentWorkspace.Margin = new System.Windows.Forms.Padding(0);
            this.ContentWorkspace.Name = "ContentWorkspace";
            this.ContentWorkspace.Size = new System.Drawing.Size(620, 420);
            this.ContentWorkspace.TabIndex = 0;
            this.ContentWorkspace.Text = "ContentWorkspace";
            // 
            // scrollPanel
            // 
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.BackColor = System.Drawing.SystemColors.Window;
            this.scrollPanel.Controls.Add(this.ContentWorkspace);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 0);
            this.scrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scrollPanel.Name = "scrollPanel";
            this.scrollPanel.Size = new System.Drawing.Size(778, 330);
            this.scrollPanel.TabIndex = 1;
            // 
            // EasyStepUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.scrollPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EasyStepUserControl";
            this.Size = new System.Drawing.Size(778, 330);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EasyStepUserControl_Paint);
            this.scrollPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Intuit.Dalvevik.Wte.CompositeUI.Extensions.DeckWorkspaceEX ContentWorkspace;
        private System.Windows.Forms.Panel scrollPanel;
    }
}

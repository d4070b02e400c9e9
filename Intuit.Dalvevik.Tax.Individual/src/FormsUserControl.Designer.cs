namespace Intuit.Dalvevik.Tax.Individual
{
    partial class FormsUserControl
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.NavigationWorkspace = new global::Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentWorkspace
            // 
            this.ContentWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentWorkspace.Location = new System.Drawing.Point(0, 0);
            this.ContentWorkspace.Name = "ContentWorkspace";
            this.ContentWorkspace.Size = new System.Drawing.Size(317, 401);
            this.ContentWorkspace.TabIndex = 0;
            this.ContentWorkspace.Text = "ContentWorkspace";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.RoyalBlue;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.NavigationWorkspace);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.ContentWorkspace);
            this.splitContainer1.Size = new System.Drawing.Size(418, 403);
            this.splitContainer1.SplitterDistance = 98;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 1;
            // 
            // NavigationWorkspace
            // 
            this.NavigationWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NavigationWorkspace.Location = new System.Drawing.Point(0, 0);
            this.NavigationWorkspace.Name = "NavigationWorkspace";
            this.NavigationWorkspace.Size = new System.Drawing.Size(96, 401);
            this.NavigationWorkspace.TabIndex = 0;
            this.NavigationWorkspace.Text = "NavigationWorkspace";
            // 
            // FormsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormsUserControl";
            this.Size = new System.Drawing.Size(418, 403);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormsUserControl_Paint);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Intuit.Dalvevik.Wte.CompositeUI.Extensions.DeckWorkspaceEX ContentWorkspace;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private global::Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace NavigationWorkspace;
    }
}

// Stand-in: Infragistics.Win.UltraWinTree.UltraTree, Override, SelectType and the AfterSelect event,
// written from the project's callers (013 TreeTopicNavigator). A Control hosting a WinForms TreeView:
// Nodes adds nodes by key (the key is also the shown text), AfterSelect is raised whenever a node
// becomes selected (by the user or from code, as the hosted TreeView does), and the tree draws its
// nodes with Override.NodeAppearance and the selected one with Override.ActiveNodeAppearance.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// How many nodes can be selected. The hosted TreeView selects one node at a time whichever is
    /// chosen.
    /// </summary>
    public enum SelectType
    {
        Default,
        Extended
    }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class SelectEventArgs : EventArgs
    {
        private readonly SelectedNodesCollection myNewSelections;

        internal SelectEventArgs(SelectedNodesCollection newSelections)
        {
            myNewSelections = newSelections;
        }

        /// <summary>
        /// The nodes selected now.
        /// </summary>
        public SelectedNodesCollection NewSelections
        {
            get { return myNewSelections; }
        }
    }

    public class SelectedNodesCollection
    {
        private readonly List<UltraTreeNode> myNodes;

        internal SelectedNodesCollection(List<UltraTreeNode> nodes)
        {
            myNodes = nodes;
        }

        public int Count
        {
            get { return myNodes.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return myNodes[index]; }
        }
    }

    /// <summary>
    /// Settings applied to every node of the tree.
    /// </summary>
    public class Override
    {
        #region Member vars
        private Appearance myActiveNodeAppearance;
        private Appearance myNodeAppearance;
        private SelectType mySelectionType = SelectType.Default;
        #endregion

        #region Properties
        /// <summary>
        /// How the selected node is drawn.
        /// </summary>
        public Appearance ActiveNodeAppearance
        {
            get { return myActiveNodeAppearance; }
            set { myActiveNodeAppearance = value; }
        }

        public Appearance NodeAppearance
        {
            get { return myNodeAppearance; }
            set { myNodeAppearance = value; }
        }

        public SelectType SelectionType
        {
            get { return mySelectionType; }
            set { mySelectionType = value; }
        }
        #endregion
    }

    public class UltraTree : Control, ISupportInitialize
    {
        #region Member vars
        private readonly TreeView myTreeView = new TreeView();
        private readonly TreeNodesCollection myNodes;
        private Appearance myAppearance;
        private Override myOverride = new Override();
        private AfterNodeSelectEventHandler myAfterSelect;
        #endregion

        #region Constructors
        public UltraTree()
        {
            myNodes = new TreeNodesCollection(myTreeView.Nodes);
            // The focus belongs to the hosted tree.
            SetStyle(ControlStyles.Selectable, false);

            myTreeView.Dock = DockStyle.Fill;
            myTreeView.HideSelection = false;
            myTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            myTreeView.DrawNode += new DrawTreeNodeEventHandler(TreeView_DrawNode);
            myTreeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            Controls.Add(myTreeView);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after a node becomes selected.
        /// </summary>
        public event AfterNodeSelectEventHandler AfterSelect
        {
            add { myAfterSelect += value; }
            remove { myAfterSelect -= value; }
        }

        protected virtual void OnAfterSelect(SelectEventArgs e)
        {
            if (myAfterSelect != null)
            {
                myAfterSelect(this, e);
            }
        }
        #endregion

        #region Properties
        public TreeNodesCollection Nodes
        {
            get { return myNodes; }
        }

        /// <summary>
        /// Its back colour (the first colour of a gradient) becomes the tree's background, its fore
        /// colour the text colour.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (myAppearance == null)
                {
                    myAppearance = new Appearance();
                }
                return myAppearance;
            }
            set
            {
                myAppearance = value;
                if (value != null && !value.BackColor.IsEmpty)
                {
                    myTreeView.BackColor = value.BackColor;
                }
                if (value != null && !value.ForeColor.IsEmpty)
                {
                    myTreeView.ForeColor = value.ForeColor;
                }
                myTreeView.Invalidate();
            }
        }

        public Override Override
        {
            get { return myOverride; }
            set
            {
                myOverride = value ?? new Override();
                myTreeView.Invalidate();
            }
        }

        /// <summary>
        /// True highlights the whole row of the selected node (the hosted tree then draws no lines).
        /// </summary>
        public bool FullRowSelect
        {
            get { return myTreeView.FullRowSelect; }
            set
            {
                myTreeView.FullRowSelect = value;
                myTreeView.ShowLines = !value;
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(120, 100); }
        }
        #endregion

        #region ISupportInitialize Members
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }
        #endregion

        #region Hosted tree
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myTreeView.Focus();
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UltraTreeNode node = e.Node == null ? null : e.Node.Tag as UltraTreeNode;
            if (node == null)
            {
                return;
            }
            List<UltraTreeNode> selections = new List<UltraTreeNode>();
            selections.Add(node);
            OnAfterSelect(new SelectEventArgs(new SelectedNodesCollection(selections)));
        }

        private void TreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
            {
                return;
            }

            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Appearance appearance = selected ? myOverride.ActiveNodeAppearance : myOverride.NodeAppearance;
            Rectangle bounds = e.Bounds;
            if (selected && myTreeView.FullRowSelect)
            {
                bounds = new Rectangle(0, e.Bounds.Y, myTreeView.ClientSize.Width, e.Bounds.Height);
            }

            Color textColor = myTreeView.ForeColor;
            if (appearance != null)
            {
                Color fallback = selected ? SystemColors.Highlight : Color.Empty;
                appearance.FillBackground(e.Graphics, bounds, fallback);
                textColor = appearance.GetForeColor(selected && appearance.BackColor.IsEmpty ? SystemColors.HighlightText : textColor);
            }
            else if (selected)
            {
                using (SolidBrush brush = new SolidBrush(SystemColors.Highlight))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
                textColor = SystemColors.HighlightText;
            }

            Font font = e.Node.NodeFont ?? myTreeView.Font;
            TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Bounds, textColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            if ((e.State & TreeNodeStates.Focused) != 0 && myTreeView.Focused)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, bounds);
            }
        }
        #endregion
    }
}

// Stand-in: UltraTreeNode and the node collection of UltraTree, written from the project's callers (013
// TreeTopicNavigator). Each node keeps a WinForms TreeNode in the owner's hosted TreeView; the key names
// the node and is shown as its text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNode
    {
        #region Member vars
        private readonly TreeNode myTreeNode;
        #endregion

        internal UltraTreeNode(string key)
        {
            myTreeNode = new TreeNode(key);
            myTreeNode.Name = key;
            myTreeNode.Tag = this;
        }

        #region Properties
        public string Key
        {
            get { return myTreeNode.Name; }
        }

        /// <summary>
        /// Selecting a node makes it the tree's selected node, which raises the tree's AfterSelect;
        /// clearing it leaves the tree with no selected node.
        /// </summary>
        public bool Selected
        {
            get { return myTreeNode.TreeView != null && myTreeNode.TreeView.SelectedNode == myTreeNode; }
            set
            {
                TreeView tree = myTreeNode.TreeView;
                if (tree == null)
                {
                    return;
                }
                if (value)
                {
                    tree.SelectedNode = myTreeNode;
                }
                else if (tree.SelectedNode == myTreeNode)
                {
                    tree.SelectedNode = null;
                }
            }
        }

        internal TreeNode TreeNode
        {
            get { return myTreeNode; }
        }
        #endregion

        public override string ToString()
        {
            return myTreeNode.Text;
        }
    }

    /// <summary>
    /// The top-level nodes of an UltraTree.
    /// </summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        #region Member vars
        private readonly TreeNodeCollection myTreeNodes;
        #endregion

        internal TreeNodesCollection(TreeNodeCollection treeNodes)
        {
            myTreeNodes = treeNodes;
        }

        #region Properties
        /// <summary>
        /// The node with the given key, or null.
        /// </summary>
        public UltraTreeNode this[string key]
        {
            get
            {
                TreeNode[] found = myTreeNodes.Find(key, false);
                return found.Length == 0 ? null : found[0].Tag as UltraTreeNode;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a node with the given key, shown with the key as its text.
        /// </summary>
        public UltraTreeNode Add(string key)
        {
            UltraTreeNode node = new UltraTreeNode(key);
            myTreeNodes.Add(node.TreeNode);
            return node;
        }

        public void Clear()
        {
            myTreeNodes.Clear();
        }

        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            List<UltraTreeNode> nodes = new List<UltraTreeNode>();
            foreach (TreeNode treeNode in myTreeNodes)
            {
                UltraTreeNode node = treeNode.Tag as UltraTreeNode;
                if (node != null)
                {
                    nodes.Add(node);
                }
            }
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}

/*
 * Shows a flat list of topic strings as root nodes of an Infragistics tree inside a WinForms user
 * control. It reports the picked topic through TopicChosen and the control's loading through
 * ViewLoaded. SetTopics fills the tree, and EmphasizeTopic selects or clears nodes by the same
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation
{
	public class TreeTopicNavigator : UserControl, ITopicNavigationView
	{

		/// <summary>
		/// Both events start with an empty delegate, so they can be raised without a null check
		/// even when nobody subscribes.
		/// </summary>
		EventHandler<TopicSelectedEventArgs> topicChosen = delegate { };
		EventHandler<EventArgs> topicViewLoaded = delegate { };

		private IContainer components;
		private UltraTree myTopicTree;

		public TreeTopicNavigator()
		{
			InitializeComponent();
		}

		private void myTopicTree_AfterSelect(object sender, SelectEventArgs e)
		{
			// Only the first of the new selections is reported, although the tree allows extended
			// multi-selection; an empty selection reports nothing.
			if (e.NewSelections.Count > 0 && e.NewSelections[0] != null)
			{
				topicChosen(this, new TopicSelectedEventArgs(e.NewSelections[0].Key));
			}
		}

		#region ITopicNavigationView Members

		public event EventHandler<TopicSelectedEventArgs> TopicChosen
		{
			add { topicChosen += value; }
			remove { topicChosen -= value; }
		}

		/// <summary>
		/// Every existing node is removed first, so each call replaces the whole list with one root
		/// node per string.
		/// </summary>
		public void SetTopics(IList<string> topics)
		{
			myTopicTree.Nodes.Clear();
			foreach (string topic in topics)
			{
				myTopicTree.Nodes.Add(topic);
			}

		}

		/// <summary>
		/// A null or empty topic clears the selection of every root node; any other value is looked
		/// up among the nodes that SetTopics added.
		/// </summary>
		public void EmphasizeTopic(string topic)
		{
			if (!String.IsNullOrEmpty(topic))
				myTopicTree.Nodes[topic].Selected = true;
			else
			{
				foreach (UltraTreeNode node in myTopicTree.Nodes)
				{
					node.Selected = false;
				}
			}
		}

		#endregion

		#region ITopicNavigationView Members


		public event EventHandler<EventArgs> ViewLoaded
		{
			add { topicViewLoaded += value; }
			remove { topicViewLoaded -= value; }
		}

		#endregion

		/// <summary>
		/// Forwards the control's Load event to ViewLoaded subscribers.
		/// </summary>
		private void TreeTopicNavigator_Load(object sender, EventArgs e)
		{
			topicViewLoaded(this, new EventArgs());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hooks up AfterSelect and Load to the handlers above; the tree is configured between
		/// BeginInit and EndInit.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance treeAppearance = new Infragistics.Win.Appearance();
			Override treeOverride = new Override();
			Infragistics.Win.Appearance activeNodeAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance nodeAppearance = new Infragistics.Win.Appearance();
			this.myTopicTree = new UltraTree();
			((ISupportInitialize)(this.myTopicTree)).BeginInit();
			this.SuspendLayout();
			// 
			// myTopicTree
			// 
			treeAppearance.BackColor = Color.FromArgb(166, 193, 215);
			treeAppearance.BackColor2 = Color.White;
			treeAppearance.BackGradientStyle = GradientStyle.Vertical;
			this.myTopicTree.Appearance = treeAppearance;
			this.myTopicTree.Dock = DockStyle.Fill;
			this.myTopicTree.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.myTopicTree.FullRowSelect = true;
			this.myTopicTree.Location = new Point(0, 0);
			this.myTopicTree.Name = "myTopicTree";
			activeNodeAppearance.BackColor = Color.FromArgb(128, 255, 255);
			activeNodeAppearance.BackColor2 = Color.White;
			activeNodeAppearance.BackGradientStyle = (GradientStyle)23;
			activeNodeAppearance.ForeColor = Color.Black;
			treeOverride.ActiveNodeAppearance = activeNodeAppearance;
			nodeAppearance.ForeColor = Color.Black;
			treeOverride.NodeAppearance = nodeAppearance;
			treeOverride.SelectionType = SelectType.Extended;
			this.myTopicTree.Override = treeOverride;
			this.myTopicTree.Size = new Size(217, 551);
			this.myTopicTree.TabIndex = 0;
			this.myTopicTree.AfterSelect += new AfterNodeSelectEventHandler(this.myTopicTree_AfterSelect);
			// 
			// TreeTopicNavigator
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.myTopicTree);
			this.Name = "TreeTopicNavigator";
			this.Size = new Size(217, 551);
			this.Load += new EventHandler(this.TreeTopicNavigator_Load);
			((ISupportInitialize)(this.myTopicTree)).EndInit();
			this.ResumeLayout(false);
		}
	}

}

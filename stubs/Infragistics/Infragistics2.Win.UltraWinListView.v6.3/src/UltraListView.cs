// Stand-in: Infragistics.Win.UltraWinListView.UltraListView, written from the project's callers (015
// UltraListViewPropertySetter, ControlPropertySetterFactory, WinFormsStyleSheet). It must not derive from
// ListView (the factory tests ListView first), so it is a Control that hosts a WinForms ListView. Items
// and SelectedItems work on the hosted list; ViewSettingsList.CheckBoxStyle shows check boxes, and
// every change of an item's CheckState (by the user or from code) raises ItemCheckStateChanged. With
// MultiColumn false the items are shown in one full-width column. Validated is raised on this control
// by WinForms as the focus leaves it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// The arrangement of the items; List is a plain list of item texts.
    /// </summary>
    public enum UltraListViewStyle
    {
        List
    }

    /// <summary>
    /// Whether the items show a check box.
    /// </summary>
    public enum CheckBoxStyle
    {
        None,
        CheckBox
    }

    public delegate void ItemCheckStateChangedEventHandler(object sender, ItemCheckStateChangedEventArgs e);

    public class ItemCheckStateChangedEventArgs : EventArgs
    {
        private readonly UltraListViewItem myItem;

        internal ItemCheckStateChangedEventArgs(UltraListViewItem item)
        {
            myItem = item;
        }

        public UltraListViewItem Item
        {
            get { return myItem; }
        }
    }

    public class UltraListView : Control
    {
        #region Member vars
        private readonly ListView myListView = new ListView();
        private readonly ColumnHeader myColumn = new ColumnHeader();
        private readonly UltraListViewItemsCollection myItems;
        private readonly UltraListViewSelectedItemsCollection mySelectedItems;
        private readonly ViewSettingsList myViewSettingsList;
        private UltraListViewStyle myView = UltraListViewStyle.List;
        private DefaultableBoolean myGroupHeadersVisible = DefaultableBoolean.Default;
        private DefaultableBoolean myUseFlatMode = DefaultableBoolean.Default;
        private UIElementBorderStyle myBorderStyle = UIElementBorderStyle.Default;
        private bool mySyncingChecks;
        private ItemCheckStateChangedEventHandler myItemCheckStateChanged;
        #endregion

        #region Constructors
        public UltraListView()
        {
            myItems = new UltraListViewItemsCollection(this);
            mySelectedItems = new UltraListViewSelectedItemsCollection(this);
            myViewSettingsList = new ViewSettingsList(this);

            // The focus belongs to the hosted list.
            SetStyle(ControlStyles.Selectable, false);

            myListView.Dock = DockStyle.Fill;
            myListView.HideSelection = false;
            myListView.FullRowSelect = true;
            myListView.HeaderStyle = ColumnHeaderStyle.None;
            myListView.Columns.Add(myColumn);
            myListView.ItemChecked += new ItemCheckedEventHandler(ListView_ItemChecked);
            myListView.ClientSizeChanged += new EventHandler(ListView_ClientSizeChanged);
            Controls.Add(myListView);
            ApplyViewSettings();
        }
        #endregion

        #region Events
        public event ItemCheckStateChangedEventHandler ItemCheckStateChanged
        {
            add { myItemCheckStateChanged += value; }
            remove { myItemCheckStateChanged -= value; }
        }

        protected virtual void OnItemCheckStateChanged(ItemCheckStateChangedEventArgs e)
        {
            if (myItemCheckStateChanged != null)
            {
                myItemCheckStateChanged(this, e);
            }
        }
        #endregion

        #region Properties
        public UltraListViewItemsCollection Items
        {
            get { return myItems; }
        }

        public UltraListViewSelectedItemsCollection SelectedItems
        {
            get { return mySelectedItems; }
        }

        public ViewSettingsList ViewSettingsList
        {
            get { return myViewSettingsList; }
        }

        public UltraListViewStyle View
        {
            get { return myView; }
            set
            {
                myView = value;
                ApplyViewSettings();
            }
        }

        public bool ShowGroups
        {
            get { return myListView.ShowGroups; }
            set { myListView.ShowGroups = value; }
        }

        /// <summary>
        /// Kept for the callers; the stand-in has no item groups to head.
        /// </summary>
        public DefaultableBoolean GroupHeadersVisible
        {
            get { return myGroupHeadersVisible; }
            set { myGroupHeadersVisible = value; }
        }

        /// <summary>
        /// True gives the default border a flat single line instead of the sunken one.
        /// </summary>
        public DefaultableBoolean UseFlatMode
        {
            get { return myUseFlatMode; }
            set
            {
                myUseFlatMode = value;
                ApplyBorder();
            }
        }

        public UIElementBorderStyle BorderStyle
        {
            get { return myBorderStyle; }
            set
            {
                myBorderStyle = value;
                ApplyBorder();
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(120, 96); }
        }
        #endregion

        #region Hosted list
        internal void ApplyViewSettings()
        {
            myListView.CheckBoxes = myViewSettingsList.CheckBoxStyle == CheckBoxStyle.CheckBox;
            myListView.View = myViewSettingsList.MultiColumn ? System.Windows.Forms.View.List : System.Windows.Forms.View.Details;
            FitColumn();
        }

        private void ApplyBorder()
        {
            if (myBorderStyle == UIElementBorderStyle.Default && myUseFlatMode == DefaultableBoolean.True)
            {
                myListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                myListView.BorderStyle = DrawUtility.ToWinFormsBorder(myBorderStyle);
            }
        }

        private void FitColumn()
        {
            myColumn.Width = Math.Max(20, myListView.ClientSize.Width);
        }

        private void ListView_ClientSizeChanged(object sender, EventArgs e)
        {
            FitColumn();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myListView.Focus();
        }

        /// <summary>
        /// The user ticked or cleared a check box.
        /// </summary>
        private void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (mySyncingChecks)
            {
                return;
            }
            UltraListViewItem item = e.Item.Tag as UltraListViewItem;
            if (item != null)
            {
                item.CheckState = e.Item.Checked ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Shows an item's new check state in the hosted list and raises ItemCheckStateChanged.
        /// </summary>
        internal void ItemCheckStateChangedInternal(UltraListViewItem item)
        {
            ListViewItem listItem = item.ListViewItem;
            bool isChecked = item.CheckState == CheckState.Checked;
            if (listItem.Checked != isChecked)
            {
                mySyncingChecks = true;
                try
                {
                    listItem.Checked = isChecked;
                }
                finally
                {
                    mySyncingChecks = false;
                }
            }
            OnItemCheckStateChanged(new ItemCheckStateChangedEventArgs(item));
        }

        internal void AddListItem(UltraListViewItem item)
        {
            mySyncingChecks = true;
            try
            {
                item.ListViewItem.Checked = item.CheckState == CheckState.Checked;
                myListView.Items.Add(item.ListViewItem);
            }
            finally
            {
                mySyncingChecks = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Settings of the list arrangement.
    /// </summary>
    public class ViewSettingsList
    {
        #region Member vars
        private readonly UltraListView myOwner;
        private bool myMultiColumn = true;
        private Size myImageSize = new Size(16, 16);
        private CheckBoxStyle myCheckBoxStyle = CheckBoxStyle.None;
        #endregion

        internal ViewSettingsList(UltraListView owner)
        {
            myOwner = owner;
        }

        #region Properties
        /// <summary>
        /// True arranges the items in columns; false keeps them in one column.
        /// </summary>
        public bool MultiColumn
        {
            get { return myMultiColumn; }
            set
            {
                myMultiColumn = value;
                myOwner.ApplyViewSettings();
            }
        }

        /// <summary>
        /// The size of item images; the stand-in's items have none.
        /// </summary>
        public Size ImageSize
        {
            get { return myImageSize; }
            set { myImageSize = value; }
        }

        public CheckBoxStyle CheckBoxStyle
        {
            get { return myCheckBoxStyle; }
            set
            {
                myCheckBoxStyle = value;
                myOwner.ApplyViewSettings();
            }
        }
        #endregion
    }
}

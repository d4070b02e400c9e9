// Stand-in: UltraListViewItem and the item collections of UltraListView, written from the project's
// callers (015 UltraListViewPropertySetter). Each item keeps a WinForms ListViewItem that shows its Value
// in the owner's hosted list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewItem
    {
        #region Member vars
        private readonly ListViewItem myListViewItem = new ListViewItem();
        private UltraListView myOwner;
        private object myValue;
        private object myTag;
        private CheckState myCheckState = CheckState.Unchecked;
        #endregion

        #region Constructors
        public UltraListViewItem()
        {
            myListViewItem.Tag = this;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The value shown as the item's text.
        /// </summary>
        public object Value
        {
            get { return myValue; }
            set
            {
                myValue = value;
                myListViewItem.Text = value == null ? String.Empty : value.ToString();
            }
        }

        public object Tag
        {
            get { return myTag; }
            set { myTag = value; }
        }

        /// <summary>
        /// Changing it raises the owner's ItemCheckStateChanged.
        /// </summary>
        public CheckState CheckState
        {
            get { return myCheckState; }
            set
            {
                if (value == myCheckState)
                {
                    return;
                }
                myCheckState = value;
                if (myOwner != null)
                {
                    myOwner.ItemCheckStateChangedInternal(this);
                }
            }
        }

        internal ListViewItem ListViewItem
        {
            get { return myListViewItem; }
        }

        internal UltraListView Owner
        {
            get { return myOwner; }
            set { myOwner = value; }
        }
        #endregion

        public override string ToString()
        {
            return myListViewItem.Text;
        }
    }

    public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
    {
        #region Member vars
        private readonly UltraListView myOwner;
        private readonly List<UltraListViewItem> myItems = new List<UltraListViewItem>();
        #endregion

        internal UltraListViewItemsCollection(UltraListView owner)
        {
            myOwner = owner;
        }

        #region Methods
        public void Add(UltraListViewItem item)
        {
            item.Owner = myOwner;
            myItems.Add(item);
            myOwner.AddListItem(item);
        }

        public IEnumerator<UltraListViewItem> GetEnumerator()
        {
            return myItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }

    /// <summary>
    /// The items selected in the owner's list, in list order.
    /// </summary>
    public class UltraListViewSelectedItemsCollection : IEnumerable<UltraListViewItem>
    {
        #region Member vars
        private readonly UltraListView myOwner;
        #endregion

        internal UltraListViewSelectedItemsCollection(UltraListView owner)
        {
            myOwner = owner;
        }

        #region Methods
        /// <summary>
        /// Selects an item of the owner's list; an item of another list is not selected.
        /// </summary>
        public void Add(UltraListViewItem item)
        {
            if (item.Owner == myOwner)
            {
                item.ListViewItem.Selected = true;
            }
        }

        public void Clear()
        {
            foreach (UltraListViewItem item in myOwner.Items)
            {
                item.ListViewItem.Selected = false;
            }
        }

        public IEnumerator<UltraListViewItem> GetEnumerator()
        {
            List<UltraListViewItem> selected = new List<UltraListViewItem>();
            foreach (UltraListViewItem item in myOwner.Items)
            {
                if (item.ListViewItem.Selected)
                {
                    selected.Add(item);
                }
            }
            return selected.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}

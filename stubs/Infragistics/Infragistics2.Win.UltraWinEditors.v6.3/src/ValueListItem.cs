// Stand-in: Infragistics.Win.ValueListItem and ValueListItemsCollection, written from the project's
// callers (015 UltraOptionSetPropertySetter). An item pairs a data value with the text shown for it; the
// collection is the item list of UltraOptionSet (it lives in this assembly for that reason) and tells
// its option set about each added item.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
    public class ValueListItem
    {
        #region Member vars
        private readonly object myDataValue;
        private readonly string myDisplayText;
        #endregion

        #region Constructors
        internal ValueListItem(object dataValue, string displayText)
        {
            myDataValue = dataValue;
            myDisplayText = displayText;
        }
        #endregion

        #region Properties
        public object DataValue
        {
            get { return myDataValue; }
        }

        /// <summary>
        /// The text shown for the item; the data value's text when none was given.
        /// </summary>
        public string DisplayText
        {
            get
            {
                if (myDisplayText != null)
                {
                    return myDisplayText;
                }
                return myDataValue == null ? String.Empty : myDataValue.ToString();
            }
        }
        #endregion

        public override string ToString()
        {
            return DisplayText;
        }
    }

    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        #region Member vars
        private readonly List<ValueListItem> myItems = new List<ValueListItem>();
        private readonly Action<ValueListItem> myItemAdded;
        #endregion

        #region Constructors
        internal ValueListItemsCollection(Action<ValueListItem> itemAdded)
        {
            myItemAdded = itemAdded;
        }
        #endregion

        #region Methods
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            myItems.Add(item);
            if (myItemAdded != null)
            {
                myItemAdded(item);
            }
            return item;
        }

        internal bool Contains(ValueListItem item)
        {
            return myItems.Contains(item);
        }

        internal int IndexOf(ValueListItem item)
        {
            return myItems.IndexOf(item);
        }

        public IEnumerator<ValueListItem> GetEnumerator()
        {
            return myItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}

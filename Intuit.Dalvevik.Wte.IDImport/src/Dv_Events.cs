/*
 * Event argument types that carry data from the deductions valuation view to its listener: a
 * search token, a selected item id, and, on closing, the user's item list with a changed flag and
 * a writable OK response.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Intuit.Dalvevik.Wte.IDImport
{
    public class SearchEventArgs : EventArgs
    {
        private string searchToken;

        public SearchEventArgs(string token)
        {
            searchToken = token;
        }

        public string SearchToken
        {
            get { return searchToken; }
        }
    }

    public class ItemSelectedEventArgs : EventArgs
    {
        private int myItem;

        public ItemSelectedEventArgs(int item)
        {
            myItem = item;
        }

        public int Item
        {
            get { return myItem; }
        }
    }

    public class ClosingEventArgs : EventArgs
    {
        #region Members

        private bool myViewOKResponse;
        private Collection<DeductionsUserData> myList;
        private bool myDataChanged;

        #endregion


        /// <summary>
        /// Stores the list reference as given, so handlers see and can alter the caller's
        /// collection. OkResponse is not set here and starts false.
        /// </summary>
        public ClosingEventArgs(Collection<DeductionsUserData> list, bool dataChanged)
        {
            myList = list;
            myDataChanged = dataChanged;
        }                                    

        #region Properties

        /// <summary>
        /// return the userdata collection
        /// </summary>
        public Collection<DeductionsUserData> List
        {
            get
            {
                return myList;
            }
        }

        public bool DataChanged
        {
            get { return myDataChanged; }
        }

        /// <summary>
        /// The only settable value, so a handler or the raiser can set it after construction and
        /// read it back from the same args object.
        /// </summary>
        public bool OkResponse
        {
            get { return myViewOKResponse; }
            set { myViewOKResponse = value; }
        }
        #endregion
        
    }
}

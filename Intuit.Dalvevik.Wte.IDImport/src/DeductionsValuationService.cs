/*
 * Defines the data passed between a deductions valuation backend and its view: catalog entries,
 * the user's entered items, and the contracts for the backend and the view.
 * DeductionsValuationService is a static pass-through. Each of its methods fetches the backend
 * from DeductionsValuationInterop.Instance and calls the matching interface method, so that
 * backend has to be set first. The view talks back through events that carry a search token, a
 * selected item id, or the closing list of user data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.IDImport
{
    /// <summary>
    /// struct of valuation data
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct DeductionValuationData
    {
        #region Members

        private string description;
        private string name;
        private int id;
        /// <summary>
        /// The three price tiers are kept as strings, and nothing in this struct parses or
        /// validates them.
        /// </summary>
        private string highValue;
        private string medValue;
        private string lowValue;
        private bool isCategory;
        #endregion

        #region Properties

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Name
        {
            get { return name; }
            set{ name = value;}
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string HighValue
        {
            get { return highValue; }
            set { highValue = value; }
        }

        public string MedValue
        {
            get { return medValue; }
            set { medValue = value; }
        }

        public string LowValue
        {
            get { return lowValue; }
            set { lowValue = value; }
        }

        public bool IsCategory
        {
            get { return isCategory; }
            set { isCategory = value; }
        }

        #region Methods

        /// <summary>
        /// .toString override
        /// </summary>
        /// <returns>string override</returns>
        public override string ToString()
        {
            // Non-category entries get three leading spaces and show their Description, while
            // categories show their Name, so an item renders as "   Chair" below a category
            // rendered as "Furniture".
            if (!IsCategory)
            {
                return "   " + Description;
            }
            return Name;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// struct of the user data
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct DeductionsUserData
    {
        #region Members

        private string description;
        private string highValue;
        /// <summary>
        /// Quantities are strings too, and Total counts a tier only when its quantity parses as a
        /// whole number.
        /// </summary>
        private string highQty;
        private string medValue;
        private string medQty;
        private bool custom;

        #endregion

        #region Properties

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string HighValue
        {
            get { return highValue;}
            set { highValue = value;}
        }

        public string HighQuantity
        {
            get { return highQty; }
            set { highQty = value; }
        }

        public string MedValue
        {
            get { return medValue; }
            set { medValue = value; }
        }

        public string MediumQuantity
        {
            get { return medQty; }
            set { medQty = value; }
        }

        public bool Custom
        {
            get { return custom; }
            set { custom = value; }
        }

        /// <summary>
        /// Sums value times quantity over the high and medium tiers, skipping any tier whose
        /// quantity is not an integer string or whose value is not a number. For example, high 10.5
        /// × 2 plus medium 4 × 3 gives 33, and with HighQuantity "2.5" only the medium 12 remains.
        /// </summary>
        public double Total
        {
            get
            {
                double value = 0.0;
                
                //high value
                int retInt;
                double retDouble;

                if (int.TryParse(HighQuantity, out retInt))
                {
                    double hqty = Convert.ToDouble(HighQuantity);
                    
                    if (double.TryParse(HighValue, out retDouble))
                    {
                        double hvalue = Convert.ToDouble(HighValue);
                
                        value = hvalue * hqty;
                    }
                }

                //med value
                if (int.TryParse(MediumQuantity, out retInt))
                {
                    double mqty = Convert.ToDouble(MediumQuantity);
                    
                    if (double.TryParse(MedValue, out retDouble))
                    {
                        double mvalue = Convert.ToDouble(MedValue);

                        // Adds onto whatever the high tier produced, which is still 0.0 if that
                        // tier was skipped.
                        value = value + (mvalue * mqty);
                    }
                }

                return value;
            }
        }


        #endregion
    }

    /// <summary>
    /// interface for deductiosn valuation interface
    /// </summary>
    public interface IDeductionsValuationInterface
    {
        /// <summary>
        /// Returns the entries under the given category id; DeductionsValuationService.Query(int)
        /// forwards here.
        /// </summary>
        ICollection<DeductionValuationData> GetChildren(int categoryId);
        ICollection<DeductionValuationData> Lookup(string token);
        ICollection<DeductionsUserData> GetUserData(int refid);
        /// <summary>
        /// DeductionsValuationService.PersistUserData does not pass this bool result back to its
        /// caller.
        /// </summary>
        bool UpdateDetails(ICollection<DeductionsUserData> details);
        void Close();
        string GetHeaderText(string id);
    }

    /// <summary>
    /// dv view interface
    /// </summary>
    public interface IDeductionsValuationView
    {
        void SearchResults(ICollection<DeductionValuationData> items);
        void ListOfItems(ICollection<DeductionValuationData> items);
        void ListOfUserItems(ICollection<DeductionsUserData> items);
        void SetHeaderText (string name, string date);
        void Start();

        /// <summary>
        /// Search and ItemAdded both carry a text token in SearchEventArgs. ItemSelected carries an
        /// integer id, and Done carries the user list along with the changed and OK flags.
        /// </summary>
        event EventHandler<SearchEventArgs> Search;
        event EventHandler<SearchEventArgs> ItemAdded;
        event EventHandler<ItemSelectedEventArgs> ItemSelected;
        event EventHandler<ClosingEventArgs> Done;
    }

    /// <summary>
    /// Every member dereferences DeductionsValuationInterop.Instance.DeductionsValuationInterface
    /// directly, so calls throw NullReferenceException until a backend is assigned. Results come
    /// back exactly as the backend returns them.
    /// </summary>
    public static class DeductionsValuationService
    {
        /// <summary>
        /// The two Query overloads split by argument type: an int id browses a category's children,
        /// and a string runs a token lookup.
        /// </summary>
        public static ICollection<DeductionValuationData> Query(int parentId)
        {
            return DeductionsValuationInterop.Instance.DeductionsValuationInterface.GetChildren(parentId);
        }

        public static ICollection<DeductionValuationData> Query(string token)
        {
            return DeductionsValuationInterop.Instance.DeductionsValuationInterface.Lookup(token);
        }

        public static ICollection<DeductionsUserData> GetUserData(int refid)
        {
            return DeductionsValuationInterop.Instance.DeductionsValuationInterface.GetUserData(refid);
        }

        public static void PersistUserData(ICollection<DeductionsUserData> userData)
        {
            DeductionsValuationInterop.Instance.DeductionsValuationInterface.UpdateDetails(userData);     
        }

        public static void Close()
        {
            DeductionsValuationInterop.Instance.DeductionsValuationInterface.Close();
        }

        public static string GetHeaderText(string id)
        {
            return DeductionsValuationInterop.Instance.DeductionsValuationInterface.GetHeaderText(id);
        }
    }
}

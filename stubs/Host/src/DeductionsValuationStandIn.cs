// Stand-in for the native host (not part of this project): its donated-items valuation catalogue behind
// IDeductionsValuationInterface, the slot DeductionsValuationInterop.DeductionsValuationInterface.
using System;
using System.Collections.Generic;
using System.Globalization;
using Intuit.Dalvevik.Wte.IDImport;

namespace Host.StandIn
{
    /// <summary>
    /// A small catalogue of donation categories and items with their values, the items the user has
    /// chosen for the donation, and the donation's header texts. Category -1 is the root.
    /// </summary>
    public class DeductionsValuationStandIn : IDeductionsValuationInterface
    {
        public const int Root = -1;

        private readonly List<KeyValuePair<int, DeductionValuationData>> myCatalogue = new List<KeyValuePair<int, DeductionValuationData>>();
        private readonly List<DeductionsUserData> myUserData = new List<DeductionsUserData>();
        private readonly Dictionary<string, string> myHeaderTexts = new Dictionary<string, string>();

        public DeductionsValuationStandIn()
        {
            myHeaderTexts["name"] = "Community Thrift Store";
            myHeaderTexts["date"] = DateTime.Today.ToString("d", CultureInfo.InvariantCulture);
            AddCategory(1, Root, "Clothing");
            AddCategory(2, Root, "Household Goods");
            AddCategory(3, 1, "Shoes");
            AddItem(10, 1, "Men's shirt", "12", "6");
            AddItem(11, 1, "Women's coat", "45", "20");
            AddItem(12, 3, "Running shoes", "25", "10");
            AddItem(13, 3, "Dress shoes", "30", "12");
            AddItem(20, 2, "Table lamp", "20", "8");
            AddItem(21, 2, "Toaster", "15", "6");
        }

        /// <summary>The items of the donation, as last sent by UpdateDetails.</summary>
        public IList<DeductionsUserData> UserData
        {
            get { return myUserData; }
        }

        private void AddCategory(int id, int parentId, string name)
        {
            DeductionValuationData category = new DeductionValuationData();
            category.Id = id;
            category.Name = name;
            category.Description = name;
            category.IsCategory = true;
            myCatalogue.Add(new KeyValuePair<int, DeductionValuationData>(parentId, category));
        }

        private void AddItem(int id, int categoryId, string description, string highValue, string mediumValue)
        {
            DeductionValuationData item = new DeductionValuationData();
            item.Id = id;
            item.Name = description;
            item.Description = description;
            item.HighValue = highValue;
            item.MedValue = mediumValue;
            myCatalogue.Add(new KeyValuePair<int, DeductionValuationData>(categoryId, item));
        }

        public ICollection<DeductionValuationData> GetChildren(int categoryId)
        {
            List<DeductionValuationData> children = new List<DeductionValuationData>();
            foreach (KeyValuePair<int, DeductionValuationData> entry in myCatalogue)
            {
                if (entry.Key == categoryId)
                {
                    children.Add(entry.Value);
                }
            }
            return children;
        }

        /// <summary>The items whose description holds the token, ignoring case.</summary>
        public ICollection<DeductionValuationData> Lookup(string token)
        {
            List<DeductionValuationData> found = new List<DeductionValuationData>();
            foreach (KeyValuePair<int, DeductionValuationData> entry in myCatalogue)
            {
                if (!entry.Value.IsCategory && token != null &&
                    entry.Value.Description.IndexOf(token.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    found.Add(entry.Value);
                }
            }
            return found;
        }

        /// <summary>The stand-in holds one donation, whatever the reference.</summary>
        public ICollection<DeductionsUserData> GetUserData(int refid)
        {
            return new List<DeductionsUserData>(myUserData);
        }

        public bool UpdateDetails(ICollection<DeductionsUserData> details)
        {
            myUserData.Clear();
            myUserData.AddRange(details);
            return true;
        }

        /// <summary>The catalogue holds nothing open between calls.</summary>
        public void Close()
        {
        }

        public string GetHeaderText(string id)
        {
            string text;
            return myHeaderTexts.TryGetValue(id, out text) ? text : "";
        }
    }
}

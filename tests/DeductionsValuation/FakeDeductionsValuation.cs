/*
 * Test double of the valuation interface the import screens call. Install places a new instance on
 * DeductionsValuationInterop.Instance, where the code under test finds it. A test seeds Cart
 * before the screen opens and reads Updates and Closes afterwards. Category -1 lists the root,
 * category 1 holds the two clothing items, and search looks only through those two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Intuit.Dalvevik.Wte.IDImport;

namespace Client.Tests.DeductionsValuation
{
    /// <summary>
    /// The least of the host's valuation catalogue a test needs: two categories under the root, items in one
    /// of them, a search over the items, a stored cart and a record of what the program sends back.
    /// </summary>
    public class FakeDeductionsValuation : IDeductionsValuationInterface
    {
        /// <summary>
        /// Returned as a copy by GetUserData, whatever refid is asked for.
        /// </summary>
        public readonly List<DeductionsUserData> Cart = new List<DeductionsUserData>();
        /// <summary>
        /// One snapshot per UpdateDetails call, in call order, so a test can count the sends and
        /// see an empty one.
        /// </summary>
        public readonly List<List<DeductionsUserData>> Updates = new List<List<DeductionsUserData>>();
        /// <summary>
        /// Counts Close calls; the tests expect exactly one per run.
        /// </summary>
        public int Closes;

        private static DeductionValuationData Category(int id, string name)
        {
            return new DeductionValuationData { Id = id, Name = name, Description = name, IsCategory = true };
        }

        private static DeductionValuationData Item(int id, string description, string high, string medium)
        {
            return new DeductionValuationData { Id = id, Name = description, Description = description, HighValue = high, MedValue = medium, LowValue = "" };
        }

        private static readonly DeductionValuationData[] Clothing = { Item(11, "Shoes", "10", "5"), Item(12, "Coat", "40", "20") };

        /// <summary>
        /// Replaces whatever interface the singleton held, so each test that calls this starts with
        /// an empty cart and an empty record.
        /// </summary>
        public static FakeDeductionsValuation Install()
        {
            FakeDeductionsValuation fake = new FakeDeductionsValuation();
            DeductionsValuationInterop.Instance.DeductionsValuationInterface = fake;
            return fake;
        }

        public ICollection<DeductionValuationData> GetChildren(int categoryId)
        {
            // -1 asks for the root, which has ids 1 and 2; only id 1 has children, and any other
            // id gets an empty list.
            if (categoryId == -1)
                return new List<DeductionValuationData> { Category(1, "Clothing"), Category(2, "Household") };
            return categoryId == 1 ? Clothing.ToList() : new List<DeductionValuationData>();
        }

        public ICollection<DeductionValuationData> Lookup(string token)
        {
            // Case-insensitive substring match on Description, e.g. "sho" finds Shoes only.
            return Clothing.Where(i => i.Description.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        public ICollection<DeductionsUserData> GetUserData(int refid)
        {
            return Cart.ToList();
        }

        public bool UpdateDetails(ICollection<DeductionsUserData> details)
        {
            Updates.Add(details.ToList());
            return true;
        }

        public void Close()
        {
            Closes++;
        }

        public string GetHeaderText(string id)
        {
            // Any id other than "name" gets the same date text.
            return id == "name" ? "Charity of the test" : "12/01/2026";
        }
    }
}

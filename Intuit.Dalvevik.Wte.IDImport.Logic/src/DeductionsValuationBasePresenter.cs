/*
 * Drives one or more deductions-valuation views from DeductionsValuationService. The constructor
 * adds the given view to a collection, then at once wires its events and fills it, so the view is
 * already populated before Start is called. Search and item-selection events query the service
 * again and push the results to every view in the collection. The Done event saves user data when
 * the view reports a change, records the view's OK answer and closes the service. Start only
 * forwards to each view's Start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Intuit.Dalvevik.Wte.IDImport.Logic {

    public class DeductionsValuationBasePresenter {

        /// <summary>
        /// Id passed to Query for the first browse list each view receives during Initialize.
        /// </summary>
        private readonly int kRootID = -1;
        /// <summary>
        /// Every handler loops over this collection, so each event updates all views in it, not
        /// only the sender.
        /// </summary>
        private ICollection<IDeductionsValuationView> myViewCollection;
        /// <summary>
        /// Set from the closing view's answer in OnClose, and reads false until Done has fired.
        /// </summary>
        private bool myOkResponse;
        public DeductionsValuationBasePresenter(IDeductionsValuationView view) {
            myViewCollection = new Collection<IDeductionsValuationView>();
            myViewCollection.Add(view);
            // Must come after the Add, because Initialize subscribes to and fills only the views
            // already in the collection.
            Initialize();
        }

        public void Start() {
            foreach (IDeductionsValuationView view in ViewCollection) {
                view.Start();
            }
        }

        private ICollection<IDeductionsValuationView> ViewCollection {
            get {
                return this.myViewCollection;
            }
        }

        public bool OkResponse {
            get { return this.myOkResponse; }
            set { this.myOkResponse = value; }
        }

        private void Initialize() {

            // Both header texts are fetched once and shared by every view in the loop.
            string nameHeaderText = DeductionsValuationService.GetHeaderText("name");
            string dateHeaderText = DeductionsValuationService.GetHeaderText("date");

            foreach (IDeductionsValuationView view in ViewCollection) {
                // Each subscription holds a reference to this presenter, so the view keeps the
                // presenter reachable for as long as the view lives.
                view.Search += new EventHandler<SearchEventArgs>(this.OnSearchRequest);
                view.ItemAdded += new EventHandler<SearchEventArgs>(this.OnItemAdded);
                view.ItemSelected += new EventHandler<ItemSelectedEventArgs>(this.OnItemSelected);
                view.Done += new EventHandler<ClosingEventArgs>(this.OnClose);
                view.SetHeaderText(nameHeaderText, dateHeaderText);
                UpdateBrowseList(kRootID, view);
                UpdateUserDataList(view);
            }

        }

        private static void UpdateBrowseList(int id, IDeductionsValuationView view) {
            ICollection<DeductionValuationData> items = DeductionsValuationService.Query(id);
            view.ListOfItems(items);
        }

        private static void UpdateUserDataList(IDeductionsValuationView view) {
            ICollection<DeductionsUserData> userData = DeductionsValuationService.GetUserData(0);
            view.ListOfUserItems(userData);
        }

        /// <summary>
        /// The query runs once per search, and the same result collection goes to every view.
        /// </summary>
        private void OnSearchRequest(object sender, SearchEventArgs args) {
            ICollection<DeductionValuationData> results = DeductionsValuationService.Query(args.SearchToken);
            foreach (IDeductionsValuationView view in ViewCollection) {
                view.SearchResults(results);
            }
        }

        private void OnItemAdded(object sender, SearchEventArgs args) {
            throw new System.InvalidOperationException("OnItemAdded empty");
        }

        /// <summary>
        /// The selected item's id becomes the new query id, and the browse list in every view is
        /// replaced with that query's result.
        /// </summary>
        private void OnItemSelected(object sender, ItemSelectedEventArgs args) {
            foreach (IDeductionsValuationView view in ViewCollection) {
                UpdateBrowseList(args.Item, view);
            }
        }
        /// <summary>
        /// User data is written only when the view flags a change, but OkResponse is copied and the
        /// service closed on every Done.
        /// </summary>
        private void OnClose(object sender, ClosingEventArgs e) {

            if (e.DataChanged) {
                DeductionsValuationService.PersistUserData(e.List);
            }
            this.OkResponse = e.OkResponse;
            DeductionsValuationService.Close();
        }
    }
}

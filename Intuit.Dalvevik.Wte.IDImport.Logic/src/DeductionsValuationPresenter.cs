/*
 * Wires deductions-valuation views held by a CompositeUI WorkItem to DeductionsValuationService,
 * keeping no state besides that WorkItem. The injection method stores the WorkItem and subscribes
 * to the views found in it at that moment. ViewCollection is looked up again on each access, so
 * handlers also push results to views added later, though the events of those later views stay
 * unsubscribed. Search queries again by token, selection reloads the browse list and header texts,
 * and Done saves changed data and closes the service.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.IDImport.Logic {
    public class DeductionsValuationPresenter {

        private WorkItem myParentWorkItem;
        private WorkItem ParentWorkItem {
            get { return myParentWorkItem; }
            set { myParentWorkItem = value; }
        }

        protected ICollection<IDeductionsValuationView> ViewCollection {

            get {
                // FindByType runs on every access, so the set reflects the WorkItem's items at
                // that moment rather than at initialization.
                return ParentWorkItem.Items.FindByType<IDeductionsValuationView>();
            }
        }

        /// <summary>
        /// ObjectBuilder calls this while building the presenter, injecting the parent WorkItem as
        /// a service. Before this call ParentWorkItem is null, so reading ViewCollection would
        /// throw.
        /// </summary>
        [Microsoft.Practices.ObjectBuilder.InjectionMethod]
        public void Intialize([ServiceDependency] WorkItem parentWorkItem) {
            ParentWorkItem = parentWorkItem;
            foreach (IDeductionsValuationView view in ViewCollection) {
                view.Search += new EventHandler<SearchEventArgs>(this.OnSearchRequest);
                view.ItemAdded += new EventHandler<SearchEventArgs>(this.OnItemAdded);
                view.ItemSelected += new EventHandler<ItemSelectedEventArgs>(this.OnItemSelected);
                view.Done += new EventHandler<ClosingEventArgs>(this.OnClose);
            }
        }

        /// <summary>
        /// Header texts are set only here, so a view gets them from this class only after an item
        /// is selected.
        /// </summary>
        private static void UpdateBrowseList(int id, IDeductionsValuationView view) {
            ICollection<DeductionValuationData> items = DeductionsValuationService.Query(id);
            view.ListOfItems(items);

            string nameHeaderText = DeductionsValuationService.GetHeaderText("name");
            string dateHeaderText = DeductionsValuationService.GetHeaderText("date");
            view.SetHeaderText(nameHeaderText, dateHeaderText);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void Start() {
            
        }

        /// <summary>
        /// The query runs once per search, and the same results go to every view currently in the
        /// WorkItem.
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
        /// Every view in the WorkItem is reloaded with the selected item's id, not only the sender.
        /// </summary>
        private void OnItemSelected(object sender, ItemSelectedEventArgs args) {
            foreach (IDeductionsValuationView view in ViewCollection) {
                UpdateBrowseList(args.Item, view);
            }
        }
        private void OnClose(object sender, ClosingEventArgs e) {

            // Saves when the view reports a change, as Continue does, so an emptied list is
            // persisted too; Back reports none. OkResponse is not recorded here.
            if (e.DataChanged) {
                DeductionsValuationService.PersistUserData(e.List);
            }
            // Runs on every Done, whether or not anything was saved.
            DeductionsValuationService.Close();

        }
    }
}

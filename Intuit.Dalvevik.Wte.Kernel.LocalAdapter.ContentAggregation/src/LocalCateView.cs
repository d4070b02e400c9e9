/*
 * Adapts one engine view (CateView) into a content-aggregation view (CavView), nesting child views
 * and controls by walking its rows and regions. The CavView is not built in the constructor. The
 * first read of the CavView property runs TransferFromCateView, which copies view-level fields,
 * then columns, then regions, and finally counts children. Each nested CateView becomes a
 * LocalCateSubView that converts itself the same way, adding its bounds in the parent grid. Value
 * contexts from nested controls and sub views are gathered into this instance's shared list as
 * conversion proceeds.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Map.Vp;
using Intuit.Dalvevik.Map.Vp.Controls;
using Intuit.Dalvevik.Map.Nlu.Entities;
using Intuit.Dalvevik.Map.Nlu.Entities.Interview;
using Intuit.Engine.Cate.Catepublic;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// Class LocalCateView is a helper class to create CavView from a CateView.
    /// </summary>
    public class LocalCateView
    {
        /// <summary>
        /// Filled only during conversion, so it stays empty until CavView has been read once;
        /// nested sub view contexts are appended here too.
        /// </summary>
        private List<ValueContext> myValueContexts = new List<ValueContext>();
        private bool myTransferredFromCateView;
        private ContentAggregationSession mySession;
        private string myViewPath;
        private CateUserSession myCateSession;
        private CateView myCateView;
        private LocalCateRegion myLocalRegion;
        private CavView myCavView;
        private CateFlow myCateFlow;

        public ContentAggregationSession CASession
        {
            get 
            { 
                return mySession; 
            }
            set 
            { 
                mySession = value; 
            }
        }

        public string ViewPath
        {
            get 
            { 
                return myViewPath; 
            }
            set 
            { 
                myViewPath = value; 
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see later additions and can add to
        /// it.
        /// </summary>
        public ICollection<ValueContext> ValueContexts
        {
            get { return myValueContexts; }
        }

        public CateUserSession CateSession
        {
            get { return myCateSession; }
            set { myCateSession = value; }
        }

        public CateView InnerCateView
        {
            get { return myCateView; }
        }

        public LocalCateRegion OuterLocalCateRegion
        {
            get { return myLocalRegion; }
        }

        /// <summary>
        /// Lazily converts on the first read only; later reads return the same object even if the
        /// source CateView changes.
        /// </summary>
        public CavView CavView
        {
            get
            {
                if (!myTransferredFromCateView)
                {
                    if (myCavView == null)
                    {
                        myCavView = new CavView();
                    }
                    // The flag is set before converting because TransferFromCateView reads this
                    // property repeatedly; setting it afterwards would re-enter the conversion
                    // without end.
                    myTransferredFromCateView = true;
                    TransferFromCateView(myCateView);
                }
                return myCavView;
            }
            // Does not reset the conversion flag; a value set before the first read is the object
            // that conversion then fills.
            set
            {
                myCavView = value;
            }
        }

        /// <summary>
        /// localRegion, cateSession and cateFlow may be null here; only the sub view requires a
        /// region.
        /// </summary>
        public LocalCateView(CateView cateView, LocalCateRegion localRegion, CateUserSession cateSession, ContentAggregationSession caSession, CateFlow cateFlow)
        {
            if (cateView == null)
            {
                throw new ArgumentNullException("cateView");
            }
            if (caSession == null)
            {
                throw new ArgumentNullException("caSession");
            }
            if (cateView.TemplateName == null)
            {
                throw new InvalidOperationException("View has null/blank template name.");
            }

            myCateView = cateView;
            myCateFlow = cateFlow;
            myLocalRegion = localRegion;
            CateSession = cateSession;
            ViewPath = cateView.Id;
            CASession = caSession;
        }

        /// <summary>
        /// Columns restart at 0 for each row and advance by each region's ColumnSpan. For example,
        /// regions spanning 2 and 1 get column offsets 0 and 2. Null rows and null regions are
        /// skipped without advancing either offset.
        /// </summary>
        public static Collection<LocalCateRegion> GetRegions(CateView cateView)
        {
            Collection<LocalCateRegion> localRegions = new Collection<LocalCateRegion>();
            if (cateView != null)
            {
                int rowOffset = 0;
                int colOffset = 0;
                LocalCateRegion region;
                foreach (CateRow row in cateView.Rows)
                {
                    if (row != null)
                    {
                        colOffset = 0;
                        foreach (CateRegion cr in row.Regions)
                        {
                            if (cr != null)
                            {
                                region = new LocalCateRegion(cr, colOffset, rowOffset);
                                localRegions.Add(region);
                                colOffset += cr.ColumnSpan;
                            }
                        }
                        rowOffset++;
                    }
                }
            }
            return localRegions;
        }

        private void AddColumnInfo(CateView cateView)
        {
            List<CavColumn> colList = new List<CavColumn>();
            CavColumn col;
            foreach (CateColumn cateCol in cateView.Columns)
            {
                col = new CavColumn();
                col.Width = cateCol.WidthValue;
                // Only PERCENTAGE keeps its own type; every other width type is treated as
                // weighted.
                switch (cateCol.WidthType)
                {
                    case CateSizeType.PERCENTAGE:
                        col.SizeType = WidthType.Percent;
                        break;
                    default:
                        // Default to Weighted (the engine sizes the other columns to content or to what remains)
                        col.SizeType = WidthType.Weighted;
                        break;
                }
                colList.Add(col);
            }

            // With no columns, CavView.Columns is left as it was rather than set to an empty
            // array.
            if (colList.Count > 0)
            {
                CavView.Columns = new CavColumn[colList.Count];
                colList.CopyTo(CavView.Columns);
            }
        }

        private void AddRegions(CateView cateView)
        {
            List<CavSubView> subViews = new List<CavSubView>();
            List<CavControl> controls = new List<CavControl>();

            // Get regions
            Collection<LocalCateRegion> localRegions = GetRegions(cateView);

            // Add regions
            foreach (LocalCateRegion localRegion in localRegions)
            {
                foreach (CateElement element in localRegion.InnerCateRegion.Elements)
                {
                    // CateView is tested before CateControl, and elements of neither kind are
                    // dropped.
                    if (element != null && typeof(CateView).IsAssignableFrom(element.GetType()))
                    {
                        LocalCateSubView localSub = new LocalCateSubView((CateView)element, localRegion, this, 
                            CateSession, CASession, myCateFlow);
                        // Reading CavSubView triggers the sub view's own conversion, which fills
                        // its ValueContexts. Reading that property first is what makes the next
                        // line copy real contexts rather than an empty list.
                        subViews.Add(localSub.CavSubView);
                        myValueContexts.AddRange(localSub.ValueContexts);
                    }
                    else if (element != null && typeof(CateControl).IsAssignableFrom(element.GetType()))
                    {
                        LocalCateControl localCtrl = new LocalCateControl((CateControl)element, localRegion, this, myCateFlow);
                        controls.Add(localCtrl.CavControl);
                        // Controls without a value context still become CavControls, but add
                        // nothing to the list.
                        if (localCtrl.ValueContext != null)
                        {
                            ValueContexts.Add(localCtrl.ValueContext);
                        }
                    }
                }
            }
            // SubViews and Controls are left unset when empty, so they can stay null after
            // conversion.
            if (subViews.Count > 0)
            {
                CavView.SubViews = new CavSubView[subViews.Count];
                subViews.CopyTo(CavView.SubViews);
            }
            if (controls.Count > 0)
            {
                CavView.Controls = new CavControl[controls.Count];
                controls.CopyTo(CavView.Controls);
            }
        }

        /// <summary>
        /// Expects myCavView to be set already: the CavView getter creates it, or an override
        /// assigns it before calling this base method.
        /// </summary>
        protected virtual void TransferFromCateView(CateView cateView) 
        {
            if (myCavView == null)
            {
                throw new InvalidOperationException("myCavView is not expected to be null");
            }

            if (cateView.ViewType == CateViewType.Hub)
            {
                CavView.ViewType = Intuit.Dalvevik.Wte.Kernel.ContentAggregation.CavViewType.Hub;
            }
            else
            {
                CavView.ViewType = Intuit.Dalvevik.Wte.Kernel.ContentAggregation.CavViewType.Normal;
            }

            CavView.DefaultControlId = cateView.DefaultControlId;
            // The grid size is the raw count of rows and columns, including null entries that
            // GetRegions skips.
            CavView.GridHeight = cateView.Rows.Length;
            CavView.GridWidth = cateView.Columns.Length;
            CavView.Id = cateView.Id;
            CavView.Name = cateView.ShortName;
            CavView.TemplateName = cateView.TemplateName;
            CavView.Visible = true;

            // Columns
            AddColumnInfo(cateView);
            // Regions
            AddRegions(cateView);

            // Counts only direct controls and sub views; deeper descendants are counted inside
            // each sub view.
            CavView.ChildrenCount = 0;
            if (CavView.Controls != null)
            {
                CavView.ChildrenCount += CavView.Controls.Length;
            }
            if (CavView.SubViews != null)
            {
                CavView.ChildrenCount += CavView.SubViews.Length;
            }
        }
    }

    /// <summary>
    /// Represents a CateView nested inside a parent view's region, positioned by that region.
    /// </summary>
    public class LocalCateSubView : LocalCateView
    {
        public CavSubView CavSubView
        {
            get { return CavView as CavSubView; }
        }
        
        public LocalCateSubView(CateView cateView, LocalCateRegion localRegion, LocalCateView parentView, 
            CateUserSession cateSession, ContentAggregationSession caSession, CateFlow cateFlow)
            : base(cateView, localRegion, cateSession, caSession, cateFlow)
        {
            if (cateView == null)
            {
                throw new ArgumentNullException("cateView");
            }
            // A region is required because conversion reads its spans and offsets for the bounds.
            if (localRegion == null)
            {
                throw new ArgumentNullException("localRegion");
            }
            if (parentView == null)
            {
                throw new ArgumentNullException("parentView");
            }

            // Builds the path from the parent's path with a backslash separator. For example,
            // parent "Main" and id "Income" give "Main\Income"; this replaces the plain id the
            // base constructor set.
            ViewPath = parentView.ViewPath + "\\" + cateView.Id;
        }

        protected override void TransferFromCateView(CateView cateView)
        {
            // Replaces the plain CavView the getter created with a CavSubView, so the CavSubView
            // cast returns non-null and the base method fills this object.
            CavView = new CavSubView();
            base.TransferFromCateView(cateView);

            // Height and width come from the region's row and column spans, and left and top come
            // from the region's position.
            CavSubView.Bounds = new CavBounds();
            CavSubView.Bounds.Height = OuterLocalCateRegion.InnerCateRegion.RowSpan;
            CavSubView.Bounds.Width = OuterLocalCateRegion.InnerCateRegion.ColumnSpan;
            CavSubView.Bounds.Left = OuterLocalCateRegion.XPos;
            CavSubView.Bounds.Top = OuterLocalCateRegion.YPos;
        }
    }
}

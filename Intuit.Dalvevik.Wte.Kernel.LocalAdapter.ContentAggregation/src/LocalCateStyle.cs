using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE style object that exposes information to the Content API.
    /// </summary>
    public class LocalCateStyle : LocalCateProperties
    {
        private CateStyle myCateStyle;
        private CavStyle myCavStyle;

        /// <summary>
        /// Instantiates a new LocalCateStyle object using a CTE Style object and 
        /// empty Content API CavStyle object.  The data from the Style object is
        /// transferred to the appropriate fields in the CavStyle object and the CavStyle
        /// object is returned via the CavStyle property. 
        /// </summary>
        /// <param name="cateStyle">The CTE style object to adapt.</param>
        /// <param name="cavStyle">The empty CAV object to place the adapted data.</param>
        public LocalCateStyle(CateStyle cateStyle,
                              CavStyle cavStyle)
            : base(cateStyle, cavStyle)
        {
            if (cateStyle == null) { throw new ArgumentNullException("cateStyle"); }
            if (cavStyle == null) { throw new ArgumentNullException("cavStyle"); }

            myCateStyle = cateStyle;
            myCavStyle = cavStyle;
        }

        /// <summary>
        /// Returns the Content API CavStyle object with the ata transferred from the CateStyle
        /// object.
        /// </summary>
        public CavStyle CavStyle
        {
            get 
            {
                TransferFromCateToCav();
                return myCavStyle; 
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object. It also transfers the states
        /// for the style.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            base.TransferFromCateToCav();
            // Like the other flags, HasStates is copied as reported and does not depend on the
            // size of the array built below.
            myCavStyle.HasStates = myCateStyle.HasStates();
            List<CavState> cavStates = new List<CavState>();
            // States is enumerated with no null check, so a null collection throws and the
            // transfer stops after the base fields.
            foreach (CateState cateState in myCateStyle.States)
            {
                // Each state gets a new adapter and target on every transfer, so the array never
                // reuses objects from an earlier read.
                LocalCateState state = new LocalCateState(cateState, new CavState());
                cavStates.Add(state.CavState);
            }

            myCavStyle.States = cavStates.ToArray();
        }
    }
}

using System;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE background properties object that exposes information to the Content API.
    /// </summary>
    public class LocalCateBackgroundProperties : LocalCateStyleCategory
    {
        /// <summary>
        /// Same instance the base class holds, kept here with its specific type so its fields can
        /// be read without casting on each transfer.
        /// </summary>
        private BackgroundProperties myCateBackgroundProperties;
        /// <summary>
        /// Same instance the base class holds as its style category target; filling it here also
        /// fills what the base property returns.
        /// </summary>
        private CavBackgroundProperties myCavBackgroundProperties;

        /// <summary>
        /// Instantiates a new LocalCateBackgroundProperties object using a CTE BackgroundProperties object and
        /// empty Content API CavBackgroundProperties object.  The data from the BackgroundProperties object is
        /// transferred to the appropriate fields in the CavBackgroundProperties object and the 
        /// CavBackgroundProperties object is returned via the CavBackgroundProperties property.
        /// </summary>
        /// <param name="cateBackgroundProperties">The CTE background properties object to adapt.</param>
        /// <param name="cavBackgroundProperties">The empty CAV object to place the adapted data.</param>
        public LocalCateBackgroundProperties(BackgroundProperties cateBackgroundProperties,
                                             CavBackgroundProperties cavBackgroundProperties)
            : base(cateBackgroundProperties, cavBackgroundProperties)
        {
            // These checks run only after the base constructor has accepted the same objects, so a
            // null argument is reported under the base parameter name.
            if (cateBackgroundProperties == null) { throw new ArgumentNullException("cateBackgroundProperties"); }
            if (cavBackgroundProperties == null) { throw new ArgumentNullException("cavBackgroundProperties"); }

            myCateBackgroundProperties = cateBackgroundProperties;
            myCavBackgroundProperties = cavBackgroundProperties;
        }

        /// <summary>
        /// Returns the Content API CavBackgroundProperties object with the data transferred from the 
        /// BackgroundProperties object.
        /// </summary>
        public CavBackgroundProperties CavBackgroundProperties
        {
            get
            {
                // The virtual call reaches this class's override, so both the base category field
                // and the background fields are refreshed.
                TransferFromCateToCav();
                return myCavBackgroundProperties;
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            // The base call sets Category on this same object, and the next line sets it again
            // from the same source.
            base.TransferFromCateToCav();

            myCavBackgroundProperties.Category = (CavStyleCategoryType)myCateBackgroundProperties.Category;
            myCavBackgroundProperties.Color = myCateBackgroundProperties.Color;
            // The Has flags come from method calls on the engine object, so they are recomputed on
            // each transfer instead of being cached.
            myCavBackgroundProperties.HasColor = myCateBackgroundProperties.HasColor();
            myCavBackgroundProperties.HasImage = myCateBackgroundProperties.HasImage();
            myCavBackgroundProperties.HasPosition = myCateBackgroundProperties.HasPosition();
            myCavBackgroundProperties.HasRepeatDirection = myCateBackgroundProperties.HasRepeatDirection();
            myCavBackgroundProperties.Image = myCateBackgroundProperties.Image;
            myCavBackgroundProperties.Position = myCateBackgroundProperties.Position;
            myCavBackgroundProperties.RepeatDirection = (CavDirection)myCateBackgroundProperties.RepeatDirection;
        }

    }
}

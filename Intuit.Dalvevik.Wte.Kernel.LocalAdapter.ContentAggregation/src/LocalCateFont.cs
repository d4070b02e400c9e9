using System;
using Intuit.Engine.Cate.View.Style;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// This class wraps around the Style Font object that that the CTE knows about and 
    /// makes it expose something the Content API can understand and make use of in the content.
    /// </summary>
    public class LocalCateFont : LocalCateStyleCategory
    {
        /// <summary>
        /// The same instance the base class stores; this class keeps only the typed target because
        /// it adds no fields of its own.
        /// </summary>
        private CavFont myCavFont;

        /// <summary>
        /// Instantiates a new LocalCateFont object using the corresponding CateFont and CavFont objects.
        /// The LocalCateFont object serves as the bridge between the CateFont and CavFont objects. The
        /// data is transferred from the CateFont object to the CavFont object and the CavFont object is
        /// returned by the CavFont property.
        /// </summary>
        /// <param name="cateFont">The CTE font containing the data to adapt.</param>
        /// <param name="cavFont">The CAV font to populate with the data to make adaptable by the Content API.</param>
        public LocalCateFont(CateFont cateFont,
                             CavFont cavFont)
            : base(cateFont, cavFont)
        {
            if (cateFont == null) { throw new ArgumentNullException("cateFont"); }
            if (cavFont == null) { throw new ArgumentNullException("cavFont"); }

            myCavFont = cavFont;
        }

        /// <summary>
        /// The CAV font with the data from the CTE font object.
        /// </summary>
        public CavFont CavFont
        {
            get
            {
                // Only the base category value is copied, since the override adds nothing past the
                // base transfer.
                TransferFromCateToCav();
                return myCavFont;
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            // Kept as an override so derived font adapters can chain through it to the base
            // transfer.
            base.TransferFromCateToCav();
        }
    }
}

using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A class that is used as a wrapper around the Cate font properties object. This exposes
    /// data from the Cate object in a way that the Content API can understand and use.
    /// </summary>
    public class LocalCateFontProperties : LocalCateFont
    {
        private FontProperties myCateFontProperties;
        private CavFontProperties myCavFontProperties;

        /// <summary>
        /// Instantiates a new LocalCateFontProperties object using the corresponding FontProperties and
        /// CavFontProperties objects. The LocalCateFontProperties object serves as the bridge between the 
        /// FontProperties and CavFontProperties objects. The data is transferred from the FontProperties 
        /// object to the CavFontProperties object and the CavFontProperties object is returned by the
        /// CavFontProperties property.
        /// </summary>
        /// <param name="cateFontProperties">The CTE FontProperties object containing the data to decorate.</param>
        /// <param name="cavFontProperties">The CAV CavFontProperties object to populate with the data to
        /// make decoratable by the Content API.</param>
        public LocalCateFontProperties(FontProperties cateFontProperties,
                                       CavFontProperties cavFontProperties)
            : base(cateFontProperties, cavFontProperties)
        {
            if (cateFontProperties == null) { throw new ArgumentNullException("cateFontProperties"); }
            if (cavFontProperties == null) { throw new ArgumentNullException("cavFontProperties"); }

            myCateFontProperties = cateFontProperties;
            myCavFontProperties = cavFontProperties;
        }

        /// <summary>
        /// Returns the Content API CavFontProperties object with the data transferred from the 
        /// FontProperties object.
        /// </summary>
        public CavFontProperties CavFontProperties
        {
            get 
            {
                TransferFromCateToCav();
                return myCavFontProperties; 
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            base.TransferFromCateToCav();
            // A new list on each transfer, so the result holds only the current keys and nothing
            // left from an earlier read.
            List<CavFontAttributeValuePair> attributeValuePairs = new List<CavFontAttributeValuePair>();
            // With a null key collection the result is an empty array rather than null, so readers
            // can always enumerate it.
            if (myCateFontProperties.Keys != null)
            {
                foreach (CateFontAttribute key in myCateFontProperties.Keys)
                {
                    CavFontAttributeValuePair attVal = new CavFontAttributeValuePair();
                    attVal.Attribute = (CavFontAttribute)key;
                    // The value is read by key at transfer time; with keys A and B the array holds
                    // two pairs in the order the keys are enumerated.
                    attVal.Value = myCateFontProperties.GetItem(key);
                    attributeValuePairs.Add(attVal);
                }
            }

            // Assigning a fresh array replaces the previous one, so any array a caller kept from
            // an earlier read is left unchanged.
            myCavFontProperties.FontAttributeValues = attributeValuePairs.ToArray();
        }
    }
}

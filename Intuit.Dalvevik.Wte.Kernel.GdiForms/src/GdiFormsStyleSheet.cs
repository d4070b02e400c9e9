/*
 * Supplies a style sheet that creates no UI controls, and loading it has no effect.
 */
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    public class GdiFormsStyleSheet : IContentAggregationStyleSheet
    {
        public object GetUIControl( CavElement cavElement )
        {
            // Returns null for any element, so callers must handle a missing control.
            return null;
        }

        #region IContentAggregationStyleSheet Members

        public void LoadStyleSheet()
        {
         
        }

        #endregion
    }
}

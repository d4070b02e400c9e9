/*
 * Provides a conversion strategy that does nothing: the style sheet is discarded, value updates
 * are ignored, and no platform-specific objects are produced.
 */
using System;

using System.Collections.Generic;
using System.Xml.XPath;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    public class GdiFormsConverter : IPlatformSpecificConversionStrategy
    {
        #region IPlatformSpecificConversionStrategy Members

        public void SetStyleSheet( IContentAggregationStyleSheet styleSheet )
        {
        }

        public IList<object> GetPlatformSpecificObjects( CavView cavView, IContentAggregationView view )
        {
            // A new empty list is returned on each call, so callers always get a non-null result
            // that they may modify.
            return new List<object>();
        }

        public void UpdateValue( IContentAggregationView view, Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data.ValueContext valueContext, string value )
        {
        }

        /// <summary>
        /// Starts with an empty delegate so raising it needs no null check; nothing in this class
        /// raises either event.
        /// </summary>
        public event EventHandler<SetValueEventArgs> SetValue = delegate { };

        public event EventHandler<ActionEventArgs> Action = delegate {  };

        #endregion
    }
}

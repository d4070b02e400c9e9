/*
 * Visualizer whose Dispose(bool) releases resources only after DoDispose sets its flag, so any
 * earlier Dispose call is ignored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Intuit.Dalvevik.Tax.Individual.Module
{
    public class IndividualModuleWinFormsVisualizer : WinFormsVisualizer
    {
        private bool myDispose;

        /// <summary>
        /// The one path that lets base.Dispose run; a direct Dispose call made before this has no
        /// effect.
        /// </summary>
        public virtual void DoDispose()
        {
            // Make sure Dispose does actually free managed resources.
            myDispose = true;
            Dispose(true);
            // Unregister object for finalization.
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA2215:DisposeMethodsShouldCallBaseClassDispose")]
        protected override void Dispose(bool disposing)
        {
            if (myDispose)
            {
                base.Dispose(disposing);
            }

        }
    }
}

/*
 * Work item that passes Dispose(bool) to its base only after DoDispose has set its flag, so other
 * Dispose calls release nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;

namespace Intuit.Dalvevik.Tax.Individual
{
    public class UserControlWorkItem : LateLoadWorkItem
    {
        private bool myDispose;

        /// <summary>
        /// Overrides that call this first receive a Dispose(true) while their own flags are still
        /// false.
        /// </summary>
        public virtual void DoDispose()
        {
            myDispose = true;
            Dispose(true);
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

/*
 * Wraps a deductions import dialog and its presenter. The constructor builds the view and hands it
 * to a new presenter. Run starts the presenter, closes the valuation service itself when the
 * response is not OK, disposes the view and returns the presenter's response flag.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Intuit.Dalvevik.Wte.IDImport;
using Intuit.Dalvevik.Wte.IDImport.Logic;

namespace Intuit.Dalvevik.Tax.Import
{
    public class ImportDialogController : IDisposable
    {
        private DeductionsImportDialog view;
        private DeductionsValuationBasePresenter presenter;

        public ImportDialogController()
        {
            this.view = new DeductionsImportDialog();
            // The presenter is built from the view, so the view must be created first.
            this.presenter = new DeductionsValuationBasePresenter(view);
        }

        public bool Run()
        {
            this.presenter.Start();
            // Done closes the host interface through the presenter; a cancelled dialog closes it here.
            if (!this.presenter.OkResponse)
            {
                DeductionsValuationService.Close();
            }

            this.view.Dispose();
            // The flag is read from the presenter after the view is disposed.
            return this.presenter.OkResponse;
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the view; with false nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.view.Dispose();
            }
        }

        #endregion
    }
}

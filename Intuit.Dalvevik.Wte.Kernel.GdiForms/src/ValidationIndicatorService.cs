/*
 * Shows one validation message at a time as a tooltip just below a given control, through a single
 * shared instance created on first use. The display time and pixel offsets start from fixed
 * defaults and are overridden by configuration entries that are read once, when the instance is
 * built. Each new message disposes the previous tooltip before showing its own.
 */
using System;

using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    public class ValidationIndicatorService : IDisposable
    {
        /// <summary>
        /// Milliseconds; the configured value is in seconds and is multiplied by 1000, e.g. 3
        /// becomes 3000.
        /// </summary>
        int myToolTipHideDelay = 5000; // 5 seconds

        /// <summary>
        /// Tooltip position relative to the control's bottom-left corner; by default 25 px to the
        /// right and level with the bottom edge.
        /// </summary>
        int myOffsetX = 25;
        int myOffsetY = 0;

        ToolTip myToolTip;
        private ValidationIndicatorService()
        {       
            //read the tooltip delay from configuration
            ISpcfConfiguration config = SpcfConfigurationManager.Instance.GetConfiguration(ConfigurationStrings.WinFormsConfigurationModuleName);
            if (config.ContainsKey(ConfigurationStrings.WinForms.ValidationMessageDisplaySecondsEntryName))
            {
                myToolTipHideDelay = config.GetInteger(ConfigurationStrings.WinForms.ValidationMessageDisplaySecondsEntryName) * 1000;
            }

            if (config.ContainsKey(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetXEntryName))
            {
                myOffsetX = config.GetInteger(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetXEntryName);
            }

            if (config.ContainsKey(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetYEntryName))
            {
                myOffsetY = config.GetInteger(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetYEntryName);
            }
        }
        
        private static ValidationIndicatorService myInstance;
        /// <summary>
        /// Built on first access and reused afterwards, so configuration is read only once.
        /// </summary>
        public static ValidationIndicatorService Instance
        {
            get
            {
                if(myInstance == null)
                {
                    myInstance = new ValidationIndicatorService();
                }
                return myInstance;
            }
        }

        /// <summary>
        /// Removes the current tooltip by disposing it; does nothing when none is shown.
        /// </summary>
        public void Hide()
        {
            if(myToolTip != null)
            {
                myToolTip.Dispose();
                myToolTip = null;
            }
        }

        /// <summary>
        /// Throws for a null control or a null or empty message. The old tooltip is disposed so
        /// only one is on screen; ShowAlways lets the new one appear even when the form is not
        /// active, and it stays for the configured delay.
        /// </summary>
        public void Indicate(
            Control control,
            string invalidValueMessage)        
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (string.IsNullOrEmpty(invalidValueMessage))
            {
                throw new ArgumentNullException("invalidValueMessage");
            }

            if (myToolTip != null)
            {
                myToolTip.Dispose();
                myToolTip = null;
            }

            myToolTip = new ToolTip();
            myToolTip.ShowAlways = true;
            myToolTip.AutoPopDelay = myToolTipHideDelay;
            myToolTip.Show(invalidValueMessage, control, myOffsetX, control.Height + myOffsetY, myToolTipHideDelay);
        }

        #region IDisposable Members
        private bool myDisposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);        
        }

        /// <summary>
        /// The flag makes repeated calls do nothing; the tooltip is disposed only when disposing is
        /// true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!myDisposed)
            {
                if (disposing)
                {
                    if (myToolTip != null)
                    {
                        myToolTip.Dispose();
                    }
                }

                myDisposed = true;
            }
        }
        #endregion
    }
}

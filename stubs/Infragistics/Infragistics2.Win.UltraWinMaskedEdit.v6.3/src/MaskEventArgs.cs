// Stand-in: event arguments of UltraMaskedEdit's MaskValidationError, InvalidOperation and InvalidChar
// events, written from the project's callers (010 GdiMaskedEdit, 015 UltraMaskedEditPropertySetter).
using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// The text left in the editor does not fill its mask. Beep, RetainFocus and Revert start true,
    /// true and false; the handler may change them.
    /// </summary>
    public class MaskValidationErrorEventArgs : EventArgs
    {
        #region Member vars
        private readonly string myMessage;
        private bool myBeep = true;
        private bool myRetainFocus = true;
        private bool myRevert;
        #endregion

        #region Constructors
        internal MaskValidationErrorEventArgs(string message)
        {
            myMessage = message;
        }
        #endregion

        #region Properties
        public string Message
        {
            get { return myMessage; }
        }

        public bool Beep
        {
            get { return myBeep; }
            set { myBeep = value; }
        }

        public bool RetainFocus
        {
            get { return myRetainFocus; }
            set { myRetainFocus = value; }
        }

        public bool Revert
        {
            get { return myRevert; }
            set { myRevert = value; }
        }
        #endregion
    }

    /// <summary>
    /// A key could not be applied (no free position, or the editor is read-only). Beep starts true.
    /// </summary>
    public class InvalidOperationEventArgs : EventArgs
    {
        #region Member vars
        private readonly string myMessage;
        private bool myBeep = true;
        #endregion

        #region Constructors
        internal InvalidOperationEventArgs(string message)
        {
            myMessage = message;
        }
        #endregion

        #region Properties
        public string Message
        {
            get { return myMessage; }
        }

        public bool Beep
        {
            get { return myBeep; }
            set { myBeep = value; }
        }
        #endregion
    }

    /// <summary>
    /// A typed character is not accepted at its mask position.
    /// </summary>
    public class InvalidCharEventArgs : EventArgs
    {
        internal InvalidCharEventArgs()
        {
        }
    }
}

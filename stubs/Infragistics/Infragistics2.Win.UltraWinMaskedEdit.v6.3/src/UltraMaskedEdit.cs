// Stand-in: Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit, written from the project's callers (010
// GdiMaskedEdit, 015 UltraMaskedEditPropertySetter, ControlPropertySetterFactory, WinFormsStyleSheet).
// Built on the WinForms MaskedTextBox (a TextBoxBase but not a TextBox, so the factory's TextBox test
// does not catch it). InputMask is translated to a MaskedTextBox mask:
//   #  digit, required          9  digit, optional
//   A  letter or digit, req.    a  letter or digit, optional
//   &  any character, required  C  any character, optional
//   ?  letter, optional         >  upper case from here   <  lower case from here
//   \x the character x itself   any other character is shown as it is (a literal).
// Rejected keys raise InvalidChar (a character the position does not take) or InvalidOperation (no
// position left, or the editor is read-only); leaving the editor with a partly filled mask raises
// MaskValidationError. The last two beep unless their handler sets Beep to false.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// How Text shows the masked value: with the literals, or with the literals and the prompt
    /// character in every unfilled position.
    /// </summary>
    public enum MaskMode
    {
        IncludeLiterals,
        IncludeLiteralsWithPadding
    }

    public class UltraMaskedEdit : MaskedTextBox
    {
        #region Delegates
        public delegate void MaskValidationErrorEventHandler(object sender, MaskValidationErrorEventArgs e);
        public delegate void InvalidOperationEventHandler(object sender, InvalidOperationEventArgs e);
        public delegate void InvalidCharEventHandler(object sender, InvalidCharEventArgs e);
        #endregion

        #region Member vars
        // Characters with a meaning in a MaskedTextBox mask that the input mask syntax shows as literals.
        private const string MaskSpecialCharacters = "0L.,:/$|";

        private string myInputMask = String.Empty;
        private MaskMode myDisplayMode = MaskMode.IncludeLiterals;
        private UIElementBorderStyle myBorderStyle = UIElementBorderStyle.Default;
        private string myLastValidText = String.Empty;
        private MaskValidationErrorEventHandler myMaskValidationError;
        private InvalidOperationEventHandler myInvalidOperation;
        private InvalidCharEventHandler myInvalidChar;
        #endregion

        #region Constructors
        public UltraMaskedEdit()
        {
            TextMaskFormat = MaskFormat.IncludeLiterals;
            CutCopyMaskFormat = MaskFormat.IncludeLiterals;
            MaskInputRejected += new MaskInputRejectedEventHandler(UltraMaskedEdit_MaskInputRejected);
        }
        #endregion

        #region Events
        public event MaskValidationErrorEventHandler MaskValidationError
        {
            add { myMaskValidationError += value; }
            remove { myMaskValidationError -= value; }
        }

        public event InvalidOperationEventHandler InvalidOperation
        {
            add { myInvalidOperation += value; }
            remove { myInvalidOperation -= value; }
        }

        public event InvalidCharEventHandler InvalidChar
        {
            add { myInvalidChar += value; }
            remove { myInvalidChar -= value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The input mask in the syntax described at the top of this file; empty takes any text.
        /// </summary>
        public string InputMask
        {
            get { return myInputMask; }
            set
            {
                myInputMask = value ?? String.Empty;
                Mask = TranslateMask(myInputMask);
            }
        }

        public MaskMode DisplayMode
        {
            get { return myDisplayMode; }
            set
            {
                myDisplayMode = value;
                TextMaskFormat = value == MaskMode.IncludeLiteralsWithPadding ? MaskFormat.IncludePromptAndLiterals : MaskFormat.IncludeLiterals;
            }
        }

        /// <summary>
        /// The value as Text shows it; never null.
        /// </summary>
        public object Value
        {
            get { return Text ?? String.Empty; }
        }

        /// <summary>
        /// True when every required position of the mask is filled.
        /// </summary>
        public bool IsFullyInput
        {
            get { return String.IsNullOrEmpty(Mask) || MaskCompleted; }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return myBorderStyle; }
            set
            {
                myBorderStyle = value;
                base.BorderStyle = DrawUtility.ToWinFormsBorder(value);
            }
        }
        #endregion

        #region Mask translation
        private static string TranslateMask(string inputMask)
        {
            StringBuilder mask = new StringBuilder(inputMask.Length * 2);
            for (int i = 0; i < inputMask.Length; i++)
            {
                char c = inputMask[i];
                switch (c)
                {
                    case '#':
                        mask.Append('0');
                        break;
                    case '9':
                    case 'A':
                    case 'a':
                    case '&':
                    case 'C':
                    case '?':
                    case '>':
                    case '<':
                        mask.Append(c);
                        break;
                    case '\\':
                        if (i + 1 < inputMask.Length)
                        {
                            i++;
                            mask.Append('\\').Append(inputMask[i]);
                        }
                        break;
                    default:
                        if (MaskSpecialCharacters.IndexOf(c) >= 0)
                        {
                            mask.Append('\\');
                        }
                        mask.Append(c);
                        break;
                }
            }
            return mask.ToString();
        }
        #endregion

        #region Input checks
        private void UltraMaskedEdit_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            switch (e.RejectionHint)
            {
                case MaskedTextResultHint.PositionOutOfRange:
                case MaskedTextResultHint.UnavailableEditPosition:
                case MaskedTextResultHint.NonEditPosition:
                    RaiseInvalidOperation("There is no position left for this character.");
                    break;
                default:
                    RaiseInvalidChar();
                    break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (ReadOnly && !e.Handled && !Char.IsControl(e.KeyChar))
            {
                RaiseInvalidOperation("The value cannot be changed because the editor is read-only.");
            }
        }

        private void RaiseInvalidChar()
        {
            if (myInvalidChar != null)
            {
                myInvalidChar(this, new InvalidCharEventArgs());
            }
        }

        private void RaiseInvalidOperation(string message)
        {
            InvalidOperationEventArgs args = new InvalidOperationEventArgs(message);
            if (myInvalidOperation != null)
            {
                myInvalidOperation(this, args);
            }
            if (args.Beep)
            {
                SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// A partly filled mask raises MaskValidationError before Validating; its handler chooses
        /// whether the old text comes back (Revert) and whether the focus stays (RetainFocus).
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (!IsFullyInput && MaskedTextProvider != null && MaskedTextProvider.AssignedEditPositionCount > 0)
            {
                MaskValidationErrorEventArgs args = new MaskValidationErrorEventArgs("The value does not fill the input mask.");
                if (myMaskValidationError != null)
                {
                    myMaskValidationError(this, args);
                }
                if (args.Beep)
                {
                    SystemSounds.Beep.Play();
                }
                if (args.Revert)
                {
                    Text = myLastValidText;
                }
                if (args.RetainFocus)
                {
                    e.Cancel = true;
                }
            }
            base.OnValidating(e);
        }

        protected override void OnValidated(EventArgs e)
        {
            myLastValidText = Text;
            base.OnValidated(e);
        }
        #endregion
    }
}

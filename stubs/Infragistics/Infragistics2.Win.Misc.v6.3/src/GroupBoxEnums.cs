// Stand-in: enumerations of Infragistics.Win.Misc, written from the project's callers (005 designers).
// Each holds the members the callers name, plus Default as the starting value.
using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The frame drawn by UltraGroupBox: Default is the etched WinForms group frame.
    /// </summary>
    public enum GroupBoxBorderStyle
    {
        Default,
        RectangularSolid,
        RectangularSolidRounded,
        Rounded4Thick
    }

    /// <summary>
    /// The header look of UltraExpandableGroupBox: Office2003 draws a shaded header bar.
    /// </summary>
    public enum GroupBoxViewStyle
    {
        Default,
        Office2003
    }
}

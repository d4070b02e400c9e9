// Stand-in: Infragistics.Win.Misc.UltraExpandableGroupBoxPanel, written from the project's callers (005
// DeductionsImportView.Designer). The content area of an UltraExpandableGroupBox: a plain Panel that the
// box docks below its header and shows only while expanded.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }
}

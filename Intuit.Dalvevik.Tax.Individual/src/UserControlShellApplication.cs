/*
 * Shell application with an empty Start, whose Dispose forwards to the root work item's DoDispose.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Intuit.Dalvevik.Tax.Individual
{
    public class UserControlShellApplication<TWorkItem, TShell> : WindowsFormsApplication<TWorkItem, TShell>
        where TWorkItem : UserControlWorkItem, new()
        where TShell : Form, new()
    {
        protected UserControlShellApplication()
        {
        }

        protected override void Start()
        {
        }


        /// <summary>
        /// Hides the base Dispose, so calls made through the base type or IDisposable skip it.
        /// </summary>
        public new void Dispose()
        {
            RootWorkItem.DoDispose();
        }
    }
}

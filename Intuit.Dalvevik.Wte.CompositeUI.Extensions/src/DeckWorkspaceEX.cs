/*
 * Extends the CompositeUI deck workspace so that activating, closing, hiding or showing a smart
 * part runs with window redraw suspended and ends in a single repaint. Each of the four overrides
 * wraps its base call between FreezePaintingOn and FreezePaintingOff in try/finally, so redraw
 * resumes even when the base call throws. All four share one nesting counter, and only the
 * outermost pair sends WM_SETREDRAW. The window also gets the WS_EX_CONTROLPARENT extended style.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using UITheme = System.Windows.Forms.VisualStyles;
using UIThemeListView = System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;
using UIThemeWindow = System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using SmartParts = Microsoft.Practices.CompositeUI.SmartParts;


namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    public class DeckWorkspaceEX : Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace
   {
      internal class NativeMethods
      {
        private NativeMethods() { }
        [ DllImport( "User32", EntryPoint="SendMessage" ) ] 
        internal static extern int SendMessage( IntPtr hWnd, int msg, int wParam, int lParam );
      }
      private const int WM_SETREDRAW        = 0xB;
      /// <summary>
      /// Win32 extended style that lets dialog navigation such as Tab move into the child controls
      /// of this window.
      /// </summary>
      private const int WS_EX_CONTROLPARENT = 0x10000;

      /// <summary>
      /// Nesting depth of FreezePaintingOn calls, and only the 0-to-1 and 1-to-0 changes touch the
      /// window. Example: On, On gives 2 and one stop message; Off gives 1; the next Off gives 0,
      /// resumes redraw and repaints.
      /// </summary>
      private int freezePainting;

      [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
      protected override CreateParams CreateParams
      {
         get
         {
            CreateParams cp = base.CreateParams;
            cp.ExStyle |= WS_EX_CONTROLPARENT; 
            return cp;
         }
      }

      protected void FreezePaintingOn()
      {
         // With no handle, or while hidden, the counter is not raised. The matching Off then sees
         // 0 and does nothing, so the pairs stay balanced.
         if( IsHandleCreated && Visible )
         {
            if( freezePainting++ == 0 )
            {
               NativeMethods.SendMessage( Handle, WM_SETREDRAW, 0, 0 );
            }
         }
      }
    
      protected void FreezePaintingOff()
      {
         if( freezePainting != 0 )
         {
            if( --freezePainting == 0 )
            {
               NativeMethods.SendMessage( Handle, WM_SETREDRAW, 1, 0 );
               // Passing true also invalidates the child controls, which were not repainted while
               // frozen.
               Invalidate( true );
            }
         }
      }

      protected override void OnActivate(Control smartPart)
      {
         FreezePaintingOn();
         try
         {
            base.OnActivate( smartPart );
         }
         finally
         {
            FreezePaintingOff();
         }
      }

      protected override void OnClose(Control smartPart)
      {
         FreezePaintingOn();
         try
         {
            base.OnClose( smartPart );
         }
         finally
         {
            FreezePaintingOff();
         }
      }

      protected override void OnHide(Control smartPart)
      {
         FreezePaintingOn();
         try
         {
            base.OnHide( smartPart );
         }
         finally
         {
            FreezePaintingOff();
         }
      }

      protected override void OnShow(Control smartPart, SmartParts.SmartPartInfo smartPartInfo)
      {
         FreezePaintingOn();
         try
         {
            base.OnShow( smartPart, smartPartInfo );
         }
         finally
         {
            FreezePaintingOff();
         }
      }
   }
}

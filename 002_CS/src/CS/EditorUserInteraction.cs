using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Provides access for WPF components to interact with editor user input functions.
   /// </summary>
   public class EditorUserInteraction : IDisposable
   {
      /// <summary>
      /// The owner's enabled state from before construction, which Dispose restores.
      /// </summary>
      private bool mblnDisposed;
      private Window mobjWindow;
      private IntPtr mptrOwner;
      private bool mblnEnable;

      #region Internals

      #region Native functions
      [DllImport("user32.dll")]
      private static extern IntPtr GetActiveWindow();

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      private static extern bool IsWindowEnabled(IntPtr hWnd);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      private static extern bool EnableWindow(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bEnable);
      #endregion

      #region Constructor(s)
      /// <summary>
      /// Constructs an Editor Enable object.
      /// </summary>
      /// <param name="editor">Editor for interactions.</param>
      /// <param name="window">Window shared between interactions.</param>
      internal unsafe EditorUserInteraction(Editor editor, Window window)
      {
         // Rejected before any window state changes, so a failed construction leaves both windows
         // as they were.
         if (window == null)
            throw new ArgumentException("Invalid window");

         var objInteropHelper = new WindowInteropHelper(window);
         if (objInteropHelper == null)
            throw new ArgumentException("Invalid window");

         // Only the currently active window is accepted. An inactive one throws before anything is
         // hidden.
         if (objInteropHelper.Handle != GetActiveWindow())
            throw new ArgumentException("Window is not active");

         // The owner window, not the WPF window itself, is the one that gets enabled and later
         // restored.
         var hwnd = objInteropHelper.Owner;

         this.mptrOwner = hwnd;
         this.mblnDisposed = false;
         this.mobjWindow = window;
         // Read before the EnableWindow call below, so the original state is kept rather than the
         // forced one.
         this.mblnEnable = IsWindowEnabled(this.mptrOwner);

         // Hiding the dialog and enabling its owner lets the user work in the drawing. Dispose
         // reverses both steps.
         this.mobjWindow.Visibility = Visibility.Hidden;
         EnableWindow(this.mptrOwner, true);
      }
      /// <summary>
      /// Constructs an Editor Enable object.
      /// </summary>
      /// <param name="editor">Editor for interactions.</param>
      /// <param name="hwnd">Window shared between interactions.</param>
      internal unsafe EditorUserInteraction(Editor editor, IntPtr hwnd)
      {
         mblnDisposed = false;
         mobjWindow = null;
         mptrOwner = (IntPtr)0;
         mblnEnable = false;
         throw new ArgumentException("Not Implimented");
      }
      #endregion

      #endregion

      #region Externals
      /// <summary>
      /// Ends an editor interaction
      /// </summary>
      public void End()
      {
         // Calling End twice, or after Dispose, does nothing.
         if (!this.mblnDisposed)
         {
            this.Dispose();
         }
      }

      #region Dispose functions.
      /// <summary>
      /// Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// Each descendant class will need to override this function to handle there own functionality required when disposing.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      protected virtual void Dispose(Boolean disposing)
      {
         if (disposing)
         {
            // Restores the windows only on the first dispose. Later calls only set the flag again.
            if (!mblnDisposed && this.mobjWindow != null)
            {
               EnableWindow(this.mptrOwner, this.mblnEnable);
               this.mobjWindow.Visibility = Visibility.Visible;
            }
            mblnDisposed = true;
         }
      }
      /// <summary>
      /// Releases the resources used by this object.
      /// </summary>
      public void Dispose()
      {
         this.Dispose(true);
         // This object will be cleaned up by the Dispose method.
         // Therefore, you should call GC.SupressFinalize to
         // take this object off the finalization queue
         // and prevent finalization code for this object
         // from executing a second time.
         GC.SuppressFinalize(this);
      }
      #endregion

      #endregion
   }
}

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using LanlaZa;
using LanlaZa.ApplicationServices;

using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Defines methods to obtain user input through the LanlaZa
   /// command line and drawing screen.
   /// </summary>
   /// <remarks>
   /// <para>
   /// The <b>Editor</b> manages all interactions with the LanlaZa user and their
   /// environment. LanlaZa applications use the <b>Editor</b> to communicate with
   /// the user (that is, query the user for points) through the LanlaZa command
   /// line prompt or in the drawing area.
   /// </para>
   /// <para>
   /// Applications can obtain an instance of the Editor class 
   /// directly from Document.Editor.
   /// </para>
   /// </remarks>
   public sealed partial class Editor : MarshalByRefObject, IDisposable
   {
      #region private references
      /// <summary>
      /// Owning document. DisposeInstance clears it, after which the Document property returns
      /// null.
      /// </summary>
      Document mobjDocument;                   // Document belonging to this Editor
      /// <summary>
      /// Native blocks allocated with Marshal.AllocHGlobal by the SetReactors methods. Each stays
      /// null until first needed and is not reallocated while it is non-null.
      /// </summary>
      unsafe PointerFilterHolder* m_PointFilterHolder;
      /// <summary>
      /// Each count is the number of events that currently have at least one handler and depend on
      /// the matching holder.
      /// </summary>
      private int intRefCountFilter;
      unsafe PointerMonitorHolder* m_PointMonitorHolder;
      private int intRefCountMonitor;
      /// <summary>
      /// All six prompt events below share this holder, so intRefCountSelection ranges from 0 to 6
      /// while adds and removes stay balanced.
      /// </summary>
      unsafe SelectionFilterHolder* m_SelectionFilterHolder;
      private int intRefCountSelection;
      #endregion

      #region Internal Editor variable references.
      /// <summary>
      /// Static, so every Editor instance shares this one reference.
      /// </summary>
      internal static Editor g_CurrentEditor;
      #endregion

      /// <summary>
      /// The token that pauses for user input.
      /// </summary>
      public const string PauseToken = "\\";

      #region Promted Event Handlers.
      /// <summary>
      /// Null whenever the event has no subscribers. The add and remove accessors rely on that null
      /// to detect the first and the last handler.
      /// </summary>
      private PromptPointResultEventHandler m_pPromptedForCorner;
      /// <summary>
      /// Occurs after a corner is successfully selected
      /// with the user input methods of an <see cref="Editor"/> object.
      /// </summary>
      /// <remarks>Will managed the adding and removing of the SelectionReactor.
      /// 
      /// <b>Supported Actions</b>
      /// 
      /// * Add
      /// * Remove
      /// </remarks>
      public event PromptPointResultEventHandler PromptedForCorner
      {
         // Synchronized locks on this instance, so the holder setup, the count change and the
         // delegate update run as one step against other add and remove calls on the same Editor.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            // Runs on every add, but it only allocates while the selection holder is still null,
            // so repeated adds allocate nothing more.
            this.SetReactorsSelection();
            // The count moves only when this event gets its first handler, so ten subscribers to
            // one event still count once.
            if (m_pPromptedForCorner == null)
               this.intRefCountSelection++;

            m_pPromptedForCorner = (PromptPointResultEventHandler)Delegate.Combine(m_pPromptedForCorner, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Captured before removal, so removing from an event that had no handlers does not
            // decrement the shared count.
            bool isEmpty = m_pPromptedForCorner == null;
            // Delegate.Remove drops the last matching occurrence. A handler that was never added
            // leaves the list and the count unchanged.
            m_pPromptedForCorner = (PromptPointResultEventHandler)Delegate.Remove(m_pPromptedForCorner, value);
            //When delete last of delegate function then RemoveHandler
            if (!isEmpty && m_pPromptedForCorner == null)
            {
               // The shared holder is removed only once no prompt event still has a handler.
               intRefCountSelection--;
               if (intRefCountSelection <= 0)
                  this.RemoveReactorsSelection();
            }
         }
      }

      /// <summary>
      /// Marked like a compiler-generated raise accessor. Unlike FirePromptedForCorner, it forwards
      /// the caller's sender instead of this.
      /// </summary>
      [SpecialName]
      protected void raise_PromptedForCorner(Object sender, PromptPointResultEventArgs args)
      {
         if (null != m_pPromptedForCorner)
            m_pPromptedForCorner(sender, args);
      }
      #region FirePromtedForCornerEvent
      /// <summary>
      /// This method will fire the object interactive event: PromptedForCorner
      /// </summary>
      /// <param name="e">An instance of PromptPointResultEventArgs</param>
      internal void FirePromptedForCorner(PromptPointResultEventArgs e)
      {
         // Handlers run synchronously on the calling thread in subscription order, and an
         // exception from one stops the rest.
         if (m_pPromptedForCorner != null)
         {
            m_pPromptedForCorner(this, e);
         }
      }
      #endregion
      #endregion

      #region Promted Event Handlers.
      private PromptEntityResultEventHandler m_pPromptedForEntity;
      /// <summary>
      /// Occurs after an object is successfully selected
      /// with the user input methods of an <see cref="Editor"/> object.
      /// </summary>
      /// <remarks>Will managed the adding and removing of the SelectionReactor.
      /// 
      /// <b>Supported Actions</b>
      /// 
      /// * Add
      /// * Remove
      /// </remarks>
      public event PromptEntityResultEventHandler PromptedForEntity
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.SetReactorsSelection();
            // Same counting rule as PromptedForCorner: only this event's first handler adds to the
            // shared count.
            if (m_pPromptedForEntity == null)
               this.intRefCountSelection++;

            m_pPromptedForEntity = (PromptEntityResultEventHandler)Delegate.Combine(m_pPromptedForEntity, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Captured before removal so that an already empty event leaves the shared count
            // alone.
            bool isEmpty = m_pPromptedForEntity == null;
            m_pPromptedForEntity = (PromptEntityResultEventHandler)Delegate.Remove(m_pPromptedForEntity, value);
            //When delete last of delegate function then RemoveHandler
            if (!isEmpty && m_pPromptedForEntity == null)
            {
               intRefCountSelection--;
               if (intRefCountSelection <= 0)
                  this.RemoveReactorsSelection();
            }
         }
      }

      [SpecialName]
      protected void raise_PromptedForEntity(Object sender, PromptEntityResultEventArgs args)
      {
         if (null != m_pPromptedForEntity)
            m_pPromptedForEntity(sender, args);
      }
      #region FirePromtedForEntityEvent
      /// <summary>
      /// This method will fire the object interactive event: PromptedForEntity
      /// </summary>
      /// <param name="e">An instance of PromptEntityResultEventArgs</param>
      internal void FirePromptedForEntity(PromptEntityResultEventArgs e)
      {
         // Handlers run in subscription order, and the sender is always this Editor.
         if (m_pPromptedForEntity != null)
         {
            m_pPromptedForEntity(this, e);
         }
      }
      #endregion
      #endregion

      #region Promted Event Handlers.
      private PromptPointResultEventHandler m_pPromptedForPoint;
      /// <summary>
      /// Occurs after a point is successfully selected
      /// with the user input methods of an <see cref="Editor"/> object.
      /// </summary>
      /// <remarks>Will managed the adding and removing of the SelectionReactor.
      /// 
      /// <b>Supported Actions</b>
      /// 
      /// * Add
      /// * Remove
      /// </remarks>
      public event PromptPointResultEventHandler PromptedForPoint
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.SetReactorsSelection();
            // Only this event's first handler adds to the shared selection count.
            if (m_pPromptedForPoint == null)
               this.intRefCountSelection++;

            m_pPromptedForPoint = (PromptPointResultEventHandler)Delegate.Combine(m_pPromptedForPoint, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Captured before removal so that an already empty event leaves the shared count
            // alone.
            bool isEmpty = m_pPromptedForPoint == null;
            m_pPromptedForPoint = (PromptPointResultEventHandler)Delegate.Remove(m_pPromptedForPoint, value);
            //When delete last of delegate function then RemoveHandler
            if (!isEmpty && m_pPromptedForPoint == null)
            {
               intRefCountSelection--;
               if (intRefCountSelection <= 0)
                  this.RemoveReactorsSelection();
            }
         }
      }

      [SpecialName]
      protected void raise_PromptedForPoint(Object sender, PromptPointResultEventArgs args)
      {
         if (null != m_pPromptedForPoint)
            m_pPromptedForPoint(sender, args);
      }
      #region FirePromtedForPointEvent
      /// <summary>
      /// This method will fire the object interactive event: PromptedForPoint
      /// </summary>
      /// <param name="e">An instance of PromptPointResultEventArgs</param>
      internal void FirePromptedForPoint(PromptPointResultEventArgs e)
      {
         if (m_pPromptedForPoint != null)
         {
            m_pPromptedForPoint(this, e);
         }
      }
      #endregion
      #endregion

      #region Prompting Event Handlers.
      private PromptPointOptionsEventHandler m_pPromptingForCorner;
      /// <summary>
      /// Occurs just before a prompt for a corner is issued
      /// on the command line.
      /// </summary>
      /// <remarks>Will managed the adding and removing of the SelectionReactor.
      /// 
      /// <b>Supported Actions</b>
      /// 
      /// * Add
      /// * Remove
      /// </remarks>
      public event PromptPointOptionsEventHandler PromptingForCorner
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.SetReactorsSelection();
            // Only this event's first handler adds to the shared selection count.
            if (m_pPromptingForCorner == null)
               this.intRefCountSelection++;

            m_pPromptingForCorner = (PromptPointOptionsEventHandler)Delegate.Combine(m_pPromptingForCorner, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Captured before removal so that an already empty event leaves the shared count
            // alone.
            bool isEmpty = m_pPromptingForCorner == null;
            m_pPromptingForCorner = (PromptPointOptionsEventHandler)Delegate.Remove(m_pPromptingForCorner, value);
            //When delete last of delegate function then RemoveHandler
            if (!isEmpty && m_pPromptingForCorner == null)
            {
               intRefCountSelection--;
               if (intRefCountSelection <= 0)
                  this.RemoveReactorsSelection();
            }
         }
      }

      [SpecialName]
      protected void raise_PromptingForCorner(Object sender, PromptPointOptionsEventArgs args)
      {
         if (null != m_pPromptingForCorner)
            m_pPromptingForCorner(sender, args);
      }
      #region FirePromtingForCornerEvent
      /// <summary>
      /// This method will fire the object interactive event: PromptingForCorner
      /// </summary>
      /// <param name="e">An instance of PromptPointOptionsEventArgs</param>
      internal void FirePromptingForCorner(PromptPointOptionsEventArgs e)
      {
         if (m_pPromptingForCorner != null)
         {
            m_pPromptingForCorner(this, e);
         }
      }
      #endregion
      #endregion

      #region Prompting Event Handlers.
      private PromptEntityOptionsEventHandler m_pPromptingForEntity;
      /// <summary>
      /// Occurs just before a prompt for an entity is issued
      /// on the command line.
      /// </summary>
      /// <remarks>Will managed the adding and removing of the SelectionReactor.
      /// 
      /// <b>Supported Actions</b>
      /// 
      /// * Add
      /// * Remove
      /// </remarks>
      public event PromptEntityOptionsEventHandler PromptingForEntity
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.SetReactorsSelection();
            // Only this event's first handler adds to the shared selection count.
            if (m_pPromptingForEntity == null)
               this.intRefCountSelection++;

            m_pPromptingForEntity = (PromptEntityOptionsEventHandler)Delegate.Combine(m_pPromptingForEntity, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Captured before removal so that an already empty event leaves the shared count
            // alone.
            bool isEmpty = m_pPromptingForEntity == null;
            m_pPromptingForEntity = (PromptEntityOptionsEventHandler)Delegate.Remove(m_pPromptingForEntity, value);
            //When delete last of delegate function then RemoveHandler
            if (!isEmpty && m_pPromptingForEntity == null)
            {
               intRefCountSelection--;
               if (intRefCountSelection <= 0)
                  this.RemoveReactorsSelection();
            }
         }
      }

      [SpecialName]
      protected void raise_PromptingForEntity(Object sender, PromptEntityOptionsEventArgs args)
      {
         if (null != m_pPromptingForEntity)
            m_pPromptingForEntity(sender, args);
      }
      #region FirePromtingForEntityEvent
      /// <summary>
      /// This method will fire the object interactive event: PromptingForEntity
      /// </summary>
      /// <param name="e">An instance of PromptEntityOptionsEventArgs</param>
      internal void FirePromptingForEntity(PromptEntityOptionsEventArgs e)
      {
         if (m_pPromptingForEntity != null)
         {
            m_pPromptingForEntity(this, e);
         }
      }
      #endregion
      #endregion

      #region Prompting Event Handlers.
      private PromptPointOptionsEventHandler m_pPromptingForPoint;
      /// <summary>
      /// Occurs just before a prompt for a point is issued
      /// on the command line.
      /// </summary>
      /// <remarks>Will managed the adding and removing of the SelectionReactor.
      /// 
      /// <b>Supported Actions</b>
      /// 
      /// * Add
      /// * Remove
      /// </remarks>
      public event PromptPointOptionsEventHandler PromptingForPoint
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.SetReactorsSelection();
            // Only this event's first handler adds to the shared selection count.
            if (m_pPromptingForPoint == null)
               this.intRefCountSelection++;

            m_pPromptingForPoint = (PromptPointOptionsEventHandler)Delegate.Combine(m_pPromptingForPoint, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Captured before removal so that an already empty event leaves the shared count
            // alone.
            bool isEmpty = m_pPromptingForPoint == null;
            m_pPromptingForPoint = (PromptPointOptionsEventHandler)Delegate.Remove(m_pPromptingForPoint, value);
            //When delete last of delegate function then RemoveHandler
            if (!isEmpty && m_pPromptingForPoint == null)
            {
               intRefCountSelection--;
               if (intRefCountSelection <= 0)
                  this.RemoveReactorsSelection();
            }
         }
      }

      [SpecialName]
      protected void raise_PromptingForPoint(Object sender, PromptPointOptionsEventArgs args)
      {
         if (null != m_pPromptingForPoint)
            m_pPromptingForPoint(sender, args);
      }
      #region FirePromtingForPointEvent
      /// <summary>
      /// This method will fire the object interactive event: PromptingForPoint
      /// </summary>
      /// <param name="e">An instance of PromptPointOptionsEventArgs</param>
      internal void FirePromptingForPoint(PromptPointOptionsEventArgs e)
      {
         if (m_pPromptingForPoint != null)
         {
            m_pPromptingForPoint(this, e);
         }
      }
      #endregion
      #endregion

      #region Constructor(s)
      /// <summary>
      /// Private, so instances come only from Create. The holder pointers start as null, so the
      /// first SetReactors call allocates.
      /// </summary>
      Editor(Document objDocument)
      {
         this.mobjDocument = objDocument;
         this.intRefCountFilter = 0;
         this.intRefCountMonitor = 0;
         this.intRefCountSelection = 0;
      }
      #endregion

      #region Destructor(s)
      /// <summary>
      /// Drops only the document reference. The native holders and their counts are not touched
      /// here.
      /// </summary>
      void DisposeInstance()
      {
         if (this.mobjDocument != null)
            this.mobjDocument = null;
      }
      #endregion

      #region Create() function
      /// <summary>
      /// This method allows the internals to create a Editor object.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static Editor Create(Document objDocument, IntPtr unmanagedPointer)
      {
         return Create(objDocument);
      }
      /// <summary>
      /// This method allows the internals to create a Editor object.
      /// </summary>
      internal static Editor Create(Document objDocument)
      {
         // Every Editor starts with all counts at zero and no native holders.
         return new Editor(objDocument);
      }
      #endregion
      #region SetReactorsFilter() function
      /// <summary>
      /// This method checks to see if we have a reactor setup for this
      /// original RX object reactor.  If not, we setup one before leaving.
      /// </summary>
      internal unsafe void SetReactorsFilter()
      {
         if (this.m_PointFilterHolder == null)
         {
            this.RemoveReactorsFilter();

            // Starts as null, so if AllocHGlobal itself throws, the catch block frees a null
            // pointer, which Marshal.FreeHGlobal ignores.
            PointerFilterHolder* pHolder = (PointerFilterHolder*)0;
            try
            {
               // AllocHGlobal memory is not zeroed. Only the first pointer-sized slot is cleared
               // here, and the rest of the block keeps whatever it held.
               pHolder = (PointerFilterHolder*)Marshal.AllocHGlobal(sizeof(PointerFilterHolder));
               ((IntPtr*)pHolder)[0] = (IntPtr)0L;
               // The field is set only after that slot is cleared, so it never points at a block
               // whose first slot is unset.
               this.m_PointFilterHolder = pHolder;
            }
            catch
            {
               // The block is freed, and then the rethrow keeps the original exception and its
               // stack.
               Marshal.FreeHGlobal((IntPtr)pHolder);
               throw;
            }
         }
      }
      /// <summary>
      /// This method checks to see if we have a reactor setup for this
      /// original RX object reactor.  If not, we setup one before leaving.
      /// </summary>
      internal unsafe void SetReactorsMonitor()
      {
         if (this.m_PointMonitorHolder == null)
         {
            this.RemoveReactorsMonitor();

            PointerMonitorHolder* pHolder = (PointerMonitorHolder*)0;
            try
            {
               // Same allocation pattern as SetReactorsFilter: clear the first slot, then publish
               // the pointer.
               pHolder = (PointerMonitorHolder*)Marshal.AllocHGlobal(sizeof(PointerMonitorHolder));
               ((IntPtr*)pHolder)[0] = (IntPtr)0L;
               this.m_PointMonitorHolder = pHolder;
            }
            catch
            {
               Marshal.FreeHGlobal((IntPtr)pHolder);
               throw;
            }
         }
      }
      /// <summary>
      /// This method checks to see if we have a reactor setup for this
      /// original RX object reactor.  If not, we setup one before leaving.
      /// </summary>
      internal unsafe void SetReactorsSelection()
      {
         // This holder backs all six prompt events and is allocated on the first add to any of
         // them.
         if (this.m_SelectionFilterHolder == null)
         {
            this.RemoveReactorsSelection();

            SelectionFilterHolder* pHolder = (SelectionFilterHolder*)0;
            try
            {
               // Same allocation pattern as SetReactorsFilter: clear the first slot, then publish
               // the pointer.
               pHolder = (SelectionFilterHolder*)Marshal.AllocHGlobal(sizeof(SelectionFilterHolder));
               ((IntPtr*)pHolder)[0] = (IntPtr)0L;
               this.m_SelectionFilterHolder = pHolder;
            }
            catch
            {
               Marshal.FreeHGlobal((IntPtr)pHolder);
               throw;
            }
         }
      }
      #endregion

      #region GetCorner functions

      /// <overloads>
      /// <summary>
      /// This method prompts the user to select a point on the screen
      /// for use as the basePoint in some calculation.
      /// </summary>
      /// <returns>The corner selected by the user.</returns>
      /// </overloads>
      /// <summary>
      /// This method prompts the user to select a point on the screen
      /// for use as the basePoint in some calculation.
      /// </summary>
      /// <returns>The corner selected by the user.</returns>
      /// <param name="options">The options for this user input operations such as prompt messages and keywords.</param>
      public PromptPointResult GetCorner(PromptCornerOptions options)
      {
         return this.DoPrompt(options);
      }

      /// <summary>
      /// This method prompts the user to select a point on the screen
      /// for use as the basePoint in some calculation.
      /// </summary>
      /// <returns>The corner selected by the user.</returns>
      /// <param name="message">The prompt message for this user input operation.</param>
      /// <param name="basePoint">The reference point for the Coordinates
      /// will be calculated from this point.</param>
      public PromptPointResult GetCorner(String message, Point3d basePoint)
      {
         // Message-only corner options, with no global keywords.
         return GetCorner(new PromptCornerOptions(message, basePoint));
      }
      #endregion

      #region GetEntity functions

      /// <overloads>
      /// <summary>
      /// This method prompts the user to select an entity on the screen.
      /// </summary>
      /// <returns>The entity selected by the user.</returns>
      /// </overloads>
      /// <summary>
      /// This method prompts the user to select an entity on the screen.
      /// </summary>
      /// <returns>The entity selected by the user.</returns>
      /// <param name="options">The options for this user input operations such as prompt messages and keywords.</param>
      public PromptEntityResult GetEntity(PromptEntityOptions options)
      {
         return this.DoPrompt(options);
      }

      /// <summary>
      /// This method prompts the user to select an entity on the screen.
      /// </summary>
      /// <returns>The entity selected by the user.</returns>
      /// <param name="message">The prompt message for this user input operation.</param>
      public PromptEntityResult GetEntity(String message)
      {
         return GetEntity(new PromptEntityOptions(message));
      }
      #endregion

      #region GetPoint functions

      /// <overloads>
      /// <summary>
      /// This method prompts the user to select a point on the screen.
      /// </summary>
      /// <returns>The point selected by the user.</returns>
      /// </overloads>
      /// <summary>
      /// This method prompts the user to select a point on the screen.
      /// </summary>
      /// <returns>The point selected by the user.</returns>
      /// <param name="options">The options for this user input operations such as prompt messages and keywords.</param>
      public PromptPointResult GetPoint(PromptPointOptions options)
      {
         return this.DoPrompt(options);
      }
      /// <summary>
      /// This method prompts the user to select a point on the screen.
      /// </summary>
      /// <returns>The point selected by the user.</returns>
      /// <param name="message">The prompt message for this user input operation.</param>
      public PromptPointResult GetPoint(String message)
      {
         // UseBasePoint is false, so the origin is stored as the base point but not marked for
         // use. The initialisation flags are zero.
         return GetPoint(new PromptPointOptions(Point3d.Origin, false, message, 0, ""));
      }

      #endregion

      /// <summary>
      /// This read-only property gets the document object to which this editor object refers.
      /// </summary>
      /// <returns>Document referring to</returns>
      public Document Document
      {
         get { return this.mobjDocument; }
      }

      /// <summary>
      /// This method gets a value indicating if the pointer is dragging a selected entity(s).
      /// </summary>
      public bool IsDragging
      {
         get
         {
            // The native call returns an integer, and any nonzero value means dragging.
            return NativeMethods.IsDragging() != 0;
         }
      }

      #region Dispose functions.
      /// <overloads>
      /// <summary>
      /// Overloaded.  Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      /// </overloads>
      /// <summary>
      /// Overloaded.  Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// Calls the DisposeInstance() function to release the document reference.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      protected void Dispose(bool disposing)
      {
         // With disposing false nothing is released. Only an explicit Dispose call clears the
         // document reference.
         if (disposing)
         {
            this.DisposeInstance();
         }
      }
      /// <summary>
      /// Releases the resources used by this object.
      /// </summary>
      public void Dispose()
      {
         // Safe to call more than once, because a second call finds the document already null.
         this.Dispose(true);
         // This object will be cleaned up by the Dispose method.
         // Therefore, you should call GC.SupressFinalize to
         // take this object off the finalization queue
         // and prevent finalization code for this object
         // from executing a second time.
         GC.SuppressFinalize(this);
      }
      #endregion
   }
}

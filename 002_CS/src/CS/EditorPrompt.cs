using System;
using System.Runtime.InteropServices;
using System.Windows;

using CadHost;

using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// The prompting of the Editor: asks the LanlaZa command line and fires the events around it.
   /// </summary>
   public sealed partial class Editor
   {
      #region DoPrompt functions
      /// <summary>
      /// Prompts for a point (with PromptPointOptions) or a corner.
      /// </summary>
      /// <param name="options">The options of the prompt.</param>
      /// <returns>The point or corner entered by the user.</returns>
      PromptPointResult DoPrompt(PromptCornerOptions options)
      {
         // A corner prompt arrives as plain PromptCornerOptions. It is wrapped in a new
         // PromptPointOptions so both kinds can go to PromptPointOptionsEventArgs and be asked for
         // UseBasePoint.
         PromptPointOptions pointOptions = options as PromptPointOptions;
         bool isCorner = pointOptions == null;
         if (isCorner)
            pointOptions = new PromptPointOptions(options.BasePoint, true, options.m_message, options.m_initGetFlags, options.m_keywords);

         // Both objects stay read-only while the handlers and the host run, so a PromptingFor
         // handler cannot change the options in use. The finally block unlocks them even when a
         // handler or the host call throws.
         options.m_isReadOnly = pointOptions.m_isReadOnly = true;
         try
         {
            var optionsArgs = new PromptPointOptionsEventArgs(pointOptions);
            if (isCorner)
               this.FirePromptingForCorner(optionsArgs);
            else
               this.FirePromptingForPoint(optionsArgs);

            Point3d point;
            string result;
            // The base point is passed to the host only when UseBasePoint is set; otherwise null
            // is passed.
            int retcode = Host.GetPoint(options.m_message, options.m_keywords, options.m_initGetFlags,
               pointOptions.UseBasePoint ? options.BasePoint : (Point3d?)null, out point, out result);
            var pointResult = new PromptPointResult(retcode, result, point);

            // The PromptedFor events fire only after the host call returns; if it throws, no
            // result event fires.
            var resultArgs = new PromptPointResultEventArgs(pointResult);
            if (isCorner)
               this.FirePromptedForCorner(resultArgs);
            else
               this.FirePromptedForPoint(resultArgs);
            return pointResult;
         }
         finally
         {
            options.m_isReadOnly = pointOptions.m_isReadOnly = false;
         }
      }

      /// <summary>
      /// Prompts for an object, asking again while the options reject the selected one.
      /// </summary>
      /// <param name="options">The options of the prompt.</param>
      /// <returns>The object selected by the user.</returns>
      PromptEntityResult DoPrompt(PromptEntityOptions options)
      {
         // Read-only for as long as the handlers and the host run; the finally block unlocks it on
         // every exit path.
         options.m_isReadOnly = true;
         try
         {
            this.FirePromptingForEntity(new PromptEntityOptionsEventArgs(options));

            int retcode;
            ObjectId objectId;
            Point3d pickedPoint;
            string result;
            // Prompts again after RejectMessage as long as the host returns RTNORM and IsAllowed
            // turns down the picked object. Any other return code, such as a cancel or a keyword,
            // ends the loop at once, and the object is not checked.
            while ((retcode = Host.GetEntity(this.mobjDocument.Database, options.m_message, options.m_keywords, options.m_initGetFlags,
                      out objectId, out pickedPoint, out result)) == Host.RTNORM
                   && !options.IsAllowed(objectId.GetObject(OpenMode.ForRead)))
               Host.Prompt(options.RejectMessage);
            // The result carries the return code of the last host call, not the first.
            var entityResult = new PromptEntityResult(retcode, result, objectId, pickedPoint);

            this.FirePromptedForEntity(new PromptEntityResultEventArgs(entityResult));
            return entityResult;
         }
         finally
         {
            options.m_isReadOnly = false;
         }
      }
      #endregion

      #region RemoveReactors functions
      /// <summary>
      /// Frees the holder of the point filter reactor, if one is held.
      /// </summary>
      internal unsafe void RemoveReactorsFilter()
      {
         FreeHolder(ref this.m_PointFilterHolder);
      }

      /// <summary>
      /// Frees the holder of the point monitor reactor, if one is held.
      /// </summary>
      internal unsafe void RemoveReactorsMonitor()
      {
         FreeHolder(ref this.m_PointMonitorHolder);
      }

      /// <summary>
      /// Frees the holder of the selection reactor, if one is held.
      /// </summary>
      internal unsafe void RemoveReactorsSelection()
      {
         FreeHolder(ref this.m_SelectionFilterHolder);
      }

      /// <summary>
      /// Only for memory from Marshal.AllocHGlobal. The field is set to null after the free, so a
      /// second call does nothing instead of freeing the block twice.
      /// </summary>
      static unsafe void FreeHolder<T>(ref T* pHolder) where T : unmanaged
      {
         if (pHolder != null)
         {
            Marshal.FreeHGlobal((IntPtr)pHolder);
            pHolder = null;
         }
      }
      #endregion

      /// <summary>
      /// Starts a user interaction from a WPF window: the window is hidden and its
      /// owner enabled until <see cref="EditorUserInteraction.End"/> or Dispose is called.
      /// </summary>
      /// <param name="window">The active window that asks for the interaction.</param>
      /// <returns>The interaction to end when the user input is done.</returns>
      public EditorUserInteraction StartUserInteraction(Window window)
      {
         // The caller owns the returned interaction and must end or dispose it, or the window
         // stays hidden.
         return new EditorUserInteraction(this, window);
      }
   }
}

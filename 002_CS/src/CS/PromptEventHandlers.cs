using System;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Represents the method that handles the PromptingForCorner and PromptingForPoint events.
   /// </summary>
   public delegate void PromptPointOptionsEventHandler(Object sender, PromptPointOptionsEventArgs e);

   /// <summary>
   /// Represents the method that handles the PromptingForEntity event.
   /// </summary>
   public delegate void PromptEntityOptionsEventHandler(Object sender, PromptEntityOptionsEventArgs e);

   /// <summary>
   /// Represents the method that handles the PromptedForCorner and PromptedForPoint events.
   /// </summary>
   public delegate void PromptPointResultEventHandler(Object sender, PromptPointResultEventArgs e);

   /// <summary>
   /// Represents the method that handles the PromptedForEntity event.
   /// </summary>
   public delegate void PromptEntityResultEventHandler(Object sender, PromptEntityResultEventArgs e);

   #region Reactor holders
   /// <summary>
   /// Holds the native point filter reactor of an editor.
   /// </summary>
   internal struct PointerFilterHolder
   {
      internal IntPtr m_pReactor;
   }

   /// <summary>
   /// Holds the native point monitor reactor of an editor.
   /// </summary>
   internal struct PointerMonitorHolder
   {
      internal IntPtr m_pReactor;
   }

   /// <summary>
   /// Holds the native selection reactor of an editor.
   /// </summary>
   internal struct SelectionFilterHolder
   {
      internal IntPtr m_pReactor;
   }
   #endregion
}

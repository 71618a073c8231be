using System;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Provides information for the PromptingForCorner event.
   /// </summary>
   public class PromptPointOptionsEventArgs : EventArgs
   {
      /// <summary>
      /// Holds the caller's options object itself, so handlers see the same instance the prompt
      /// uses.
      /// </summary>
      PromptPointOptions m_options;

      /// <summary>
      /// Internal, so only this assembly builds these arguments.
      /// </summary>
      internal PromptPointOptionsEventArgs(PromptPointOptions options)
      {
         this.m_options = options;
      }

      /// <summary>
      /// Returns the PromptPointOptions object associated with this event.
      /// </summary>
      /// <returns></returns>
      public PromptPointOptions Options
      {
         get { return m_options; }
      }
   }

   /// <summary>
   /// Provides information for the PromptingForEntity event.
   /// </summary>
   public class PromptEntityOptionsEventArgs : EventArgs
   {
      /// <summary>
      /// Holds the caller's options object itself, so handlers can read it before the prompt is
      /// issued.
      /// </summary>
      PromptEntityOptions m_options;

      internal PromptEntityOptionsEventArgs( PromptEntityOptions options)
      {
         this.m_options = options;
      }

      /// <summary>
      /// Returns the PromptEntityOptions object associated with this event.
      /// </summary>
      /// <returns></returns>
      public PromptEntityOptions Options
      {
         get { return m_options; }
      }
   }

   /// <summary>
   /// Provides information for a PromptedForPoint event.
   /// </summary>
   public class PromptPointResultEventArgs : EventArgs
   {
      /// <summary>
      /// Holds the result object passed in, without building a new one.
      /// </summary>
      PromptPointResult m_result;

      internal PromptPointResultEventArgs(PromptPointResult result)
      {
         this.m_result = result;
      }

      /// <summary>
      /// Returns the PromptPointResult object associated with this event.
      /// </summary>
      /// <returns></returns>
      public PromptPointResult Result
      {
         get { return m_result; }
      }
   }

   /// <summary>
   /// Provides information for an PromptedForEntity event.
   /// </summary>
   public class PromptEntityResultEventArgs : EventArgs
   {
      /// <summary>
      /// Holds the entity result passed in, without building a new one.
      /// </summary>
      PromptEntityResult m_result;

      internal PromptEntityResultEventArgs(PromptEntityResult result)
      {
         this.m_result = result;
      }

      /// <summary>
      /// Returns the PromptEntitytResult object associated with this event.
      /// </summary>
      /// <returns></returns>
      public PromptEntityResult Result
      {
         get { return m_result; }
      }
   }
}

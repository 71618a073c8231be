using System;

using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
   public partial class PromptEntityOptions
   {
      /// <summary>
      /// Gets the message shown when a selected object is rejected.
      /// </summary>
      internal string RejectMessage
      {
         get { return this.m_rejectMessage; }
      }

      /// <summary>
      /// Whether the options accept the selected object: its class is allowed
      /// and it is not on a locked layer unless that is allowed.
      /// </summary>
      /// <param name="obj">The selected object.</param>
      internal bool IsAllowed(DBObject obj)
      {
         Entity entity = obj as Entity;
         if (!this.m_allowObjectOnLockedLayer && entity != null && obj.Database.IsLayerLocked(entity.Layer))
            return false;
         if (this.m_allowedClasses == null || this.m_allowedClasses.Count == 0)
            return true;
         foreach (AllowedClass allowedClass in this.m_allowedClasses)
            if (allowedClass.Matches(obj.GetRXClass()))
               return true;
         return false;
      }
   }
}

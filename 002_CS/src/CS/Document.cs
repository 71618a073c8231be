using System;

using LanlaZa.EditorInput;

using Teigha.DatabaseServices;

namespace LanlaZa.ApplicationServices
{
   /// <summary>
   /// A drawing open in LanlaZa, with the editor that asks its user for input.
   /// </summary>
   public sealed class Document
   {
      #region private references
      Database mobjDatabase;                   // Drawing of this Document
      Editor mobjEditor;                       // Editor belonging to this Document
      #endregion

      /// <summary>
      /// Initializes a new instance of the Document class over a drawing.
      /// </summary>
      /// <param name="database">The drawing.</param>
      public Document(Database database)
      {
         this.mobjDatabase = database;
      }

      /// <summary>
      /// Gets the drawing of this document.
      /// </summary>
      public Database Database
      {
         get { return this.mobjDatabase; }
      }

      /// <summary>
      /// Gets the editor of this document.
      /// </summary>
      public Editor Editor
      {
         get
         {
            if (this.mobjEditor == null)
               this.mobjEditor = Editor.Create(this);
            return this.mobjEditor;
         }
      }
   }
}

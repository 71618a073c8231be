using System;
using System.Collections;
using System.Runtime.ExceptionServices;

using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Encapsulates options used during entity selection user input operations.
   /// </summary>
   public partial class PromptEntityOptions : PromptEditorOptions
   {
      #region variables

      #region private class variables.
      /// <summary>
      /// List of AllowedClass entries, null until the first AddAllowedClass call, with at most one
      /// entry per native RX class.
      /// </summary>
      ArrayList m_allowedClasses;
      bool m_allowObjectOnLockedLayer;
      /// <summary>
      /// Null means not yet set, and AddAllowedClass refuses to run while it is null.
      /// </summary>
      string m_rejectMessage;
      #endregion

      #endregion

      #region Constructor(s)

      /// <summary>
      /// Initializes a new instance of the PromptEntityOptions class.
      /// </summary>
      /// <param name="messageAndKeywords">
      /// Message that is sent to the LanlaZa Command line.  Keywords can be
      /// embedded within the string.
      /// </param>
      /// <param name="globalKeywords">The keywords not contained in the message and keywords.</param>
      public PromptEntityOptions(String messageAndKeywords, String globalKeywords)
         : base(messageAndKeywords, globalKeywords)
      {
         m_allowObjectOnLockedLayer = false;
         m_allowedClasses = null;
         m_rejectMessage = null;
      }

      /// <summary>
      /// Initializes a new instance of the PromptEntityOptions class.
      /// </summary>
      /// <param name="message">message to send to LanlaZa command line.</param>
      public PromptEntityOptions(String message)
         : base(message)
      {
         m_allowObjectOnLockedLayer = false;
         m_allowedClasses = null;
         m_rejectMessage = null;
      }

      /// <summary>
      /// Initializes a new instance of the PromptEntityOptions class.
      /// </summary>
      /// <param name="promptString">The message to send to the LanlaZa command line.</param>
      /// <param name="initGetFlags">The InitializeUserInput flags.</param>
      /// <param name="keywords">The global keywords.</param>
      /// <param name="allowObjectOnLockedLayer">Whether objects on locked layers may be selected.</param>
      internal PromptEntityOptions(string promptString, int initGetFlags, string keywords, bool allowObjectOnLockedLayer) : base(promptString, initGetFlags, keywords)
      {
         // The allowed-class list and the reject message keep their default null, as in the public
         // constructors.
         this.m_allowObjectOnLockedLayer = allowObjectOnLockedLayer;
      }
      #endregion

      #region Public Functions and Methods

      /// <summary>
      /// Adds an entity type that the user is allowed to select.
      /// </summary>
      /// <param name="type">The entity type to allow.</param>
      /// <param name="exactMatch">Whether derived types are excluded.</param>
      public void AddAllowedClass(Type type, bool exactMatch)
      {
         // Order matters: the read-only check runs first, then the reject-message requirement,
         // both before any change to the list.
         this.throwIfReadOnly();
         if (m_rejectMessage == null)
            throw new InvalidOperationException("Use SetRejectMessage first.");

         RXClass rxClass = RXObject.GetClass(type);
         // When no RX class is found for Table, a temporary Table instance supplies it and is
         // disposed straight away.
         if (rxClass == null && type == typeof(Table))
         {
            using (Table table = new Table())
            {
               rxClass = table.GetRXClass();
            }
         }

         if (m_allowedClasses == null)
            m_allowedClasses = new ArrayList();

         // Classes are matched by native object pointer, so adding a class twice updates its
         // ExactMatch flag instead of adding a second entry.
         int count = m_allowedClasses.Count;
         for (int i = 0; i < count; i++)
         {
            AllowedClass allowedClass = (AllowedClass)m_allowedClasses[i];
            if (allowedClass.ClassToMatch.UnmanagedObject == rxClass.UnmanagedObject)
            {
               allowedClass.ExactMatch = exactMatch;
               return;
            }
         }

         // Appended only when no entry for this class exists yet.
         m_allowedClasses.Add(new AllowedClass(rxClass, exactMatch));
      }

      /// <summary>
      /// Removes an allowed entity type.
      /// </summary>
      /// <param name="type">The entity type.</param>
      public void RemoveAllowedClass(Type type)
      {
         this.throwIfReadOnly();
         RXClass rxClass = RXObject.GetClass(type);
         // A null class or a missing list makes this a no-op. The backward loop lets RemoveAt run
         // without skipping the next entry.
         if (m_allowedClasses != null && rxClass != null)
            for (int i = m_allowedClasses.Count - 1; i >= 0; i--)
               if (((AllowedClass)m_allowedClasses[i]).ClassToMatch.UnmanagedObject == rxClass.UnmanagedObject)
                  m_allowedClasses.RemoveAt(i);
      }

      /// <summary>
      /// Sets the message shown when the user selects an entity of a type that is not allowed.
      /// </summary>
      /// <param name="message">The reject message.</param>
      public void SetRejectMessage(string message)
      {
         // Any non-null value unlocks AddAllowedClass, and it can be replaced later.
         this.throwIfReadOnly();
         m_rejectMessage = message;
      }
      #endregion

      #region Properties

      /// <summary>
      /// Specifies whether to allow null input when requesting an entity.
      /// </summary>
      public bool AllowNone
      {
         // Declared without override, so this hides the base property, and the setter writes
         // straight through.
         get { return base.AllowNone; }
         set { base.AllowNone = value; }
      }

      /// <summary>
      /// Specifies whether objects on locked layers may be selected.
      /// </summary>
      public bool AllowObjectOnLockedLayer
      {
         get { return this.m_allowObjectOnLockedLayer; }
         set
         {
            this.throwIfReadOnly();
            this.m_allowObjectOnLockedLayer = value;
         }
      }
      #endregion

      #region Dispose functions.
      /// <summary>
      /// Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      [HandleProcessCorruptedStateExceptionsAttribute]
      protected override void Dispose(Boolean disposing)
      {
         // Same empty-try pattern as the corner options, so base disposal always runs.
         if (disposing)
         {
            try
            {

            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
         {
            base.Dispose(false);
         }
      }
      #endregion
   }
}

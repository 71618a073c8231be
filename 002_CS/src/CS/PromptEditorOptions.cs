using System;
using System.Text.RegularExpressions;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Base of the options of the editor's prompts: the message, the keywords
   /// and the InitializeUserInput flags sent to the LanlaZa command line.
   /// </summary>
   /// <remarks>
   /// Keywords are written in the message in square brackets, separated by slashes;
   /// global keywords are added to them. They are read case-insensitively.
   /// </remarks>
   public class PromptEditorOptions
   {
      #region InitializeUserInput flags
      const int RSG_NONULL = 1;     // null input is not allowed
      const int RSG_NOLIM = 8;      // limits are not checked
      const int RSG_DASH = 32;      // dashed rubber-band line
      const int RSG_OTHER = 128;    // arbitrary input is allowed
      #endregion

      #region variables
      internal string m_message;       // message shown on the command line
      internal string m_keywords;      // keywords, separated by spaces
      internal int m_initGetFlags;     // InitializeUserInput flags
      internal bool m_isReadOnly;      // a prompt is running with these options
      #endregion

      #region Constructor(s)
      /// <summary>
      /// Initializes a new instance with a message holding keywords and global keywords.
      /// </summary>
      /// <param name="messageAndKeywords">Message with its keywords in square brackets, separated by slashes.</param>
      /// <param name="globalKeywords">The keywords not contained in the message.</param>
      protected PromptEditorOptions(String messageAndKeywords, String globalKeywords)
         : this(messageAndKeywords, RSG_NONULL | RSG_NOLIM, globalKeywords)
      {
      }

      /// <summary>
      /// Initializes a new instance with a message.
      /// </summary>
      /// <param name="message">Message to send to the LanlaZa command line.</param>
      protected PromptEditorOptions(String message)
         : this(message, RSG_NONULL | RSG_NOLIM, null)
      {
      }

      /// <summary>
      /// Initializes a new instance with a prompt string, the InitializeUserInput flags and keywords.
      /// </summary>
      /// <param name="promptString">The message to send to the LanlaZa command line.</param>
      /// <param name="initGetFlags">The InitializeUserInput flags.</param>
      /// <param name="keywords">The global keywords.</param>
      protected PromptEditorOptions(string promptString, int initGetFlags, string keywords)
      {
         Match match = Regex.Match(promptString ?? "", @"\[(.*?)\]");
         this.m_message = promptString;
         this.m_initGetFlags = initGetFlags;
         this.m_keywords = (match.Groups[1].Value.Replace('/', ' ') + " " + (keywords ?? "").Replace(',', ' ')).Trim();
      }
      #endregion

      #region Properties
      /// <summary>
      /// Whether arbitrary input is allowed.
      /// </summary>
      protected bool AllowArbitraryInput
      {
         get { return this.getFlag(RSG_OTHER); }
         set { this.setFlag(RSG_OTHER, value); }
      }

      /// <summary>
      /// Whether null input is allowed.
      /// </summary>
      protected bool AllowNone
      {
         get { return !this.getFlag(RSG_NONULL); }
         set { this.setFlag(RSG_NONULL, !value); }
      }

      /// <summary>
      /// Whether limits checking is enforced on user inputs.
      /// </summary>
      protected bool LimitsChecked
      {
         get { return !this.getFlag(RSG_NOLIM); }
         set { this.setFlag(RSG_NOLIM, !value); }
      }

      /// <summary>
      /// Whether a dashed line is drawn from the base point.
      /// </summary>
      protected bool UseDashedLine
      {
         get { return this.getFlag(RSG_DASH); }
         set { this.setFlag(RSG_DASH, value); }
      }
      #endregion

      #region Internal functions
      bool getFlag(int flag)
      {
         return (this.m_initGetFlags & flag) != 0;
      }

      void setFlag(int flag, bool value)
      {
         this.m_initGetFlags = value ? this.m_initGetFlags | flag : this.m_initGetFlags & ~flag;
      }

      /// <summary>
      /// Throws while a prompt is running with these options.
      /// </summary>
      protected void throwIfReadOnly()
      {
         if (this.m_isReadOnly)
            throw new InvalidOperationException("The options are read-only while the prompt is running.");
      }
      #endregion

      #region Dispose functions.
      /// <summary>
      /// Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// The options hold no unmanaged resources.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      protected virtual void Dispose(Boolean disposing)
      {
      }
      #endregion
   }
}

using System;
using System.Runtime.ExceptionServices;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanlaZa;
using Teigha.Colors;


namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Encapsulates options used during corner based user input operations.
   /// </summary>
   /// <remarks>
   /// <para>
   /// When you call an input method in an Editor object to obtain a point or
   /// corner from the user, you must pass a PromptCornerOptions object. This
   /// object encapsulates the various options for the user input (for example, the
   /// prompt to use for the input, whether to allow a null response
   /// from the user, and so on).
   /// </para>
   /// <para>This object can only be created with a string.  This string can
   /// include prompt messages and keywords. Keywords must be included on the
   /// prompt line enclosed in square brackets, and separated using slashes.
   /// The user input is not case sensitive. When a keyword is defined as a
   /// global keyword, it can be specified at any prompt in that operation.
   /// When the PromptCornerOptions is initialized with no keywords,
   /// the string passed is the prompt string on the command line.
   /// </para>
   /// <para>Example:
   /// <c><![CDATA[PromptCornerOptions getCorner = new PromptCornerOptions("\nSelect a corner:");]]></c>
   /// </para>
   /// </remarks>
   public class PromptCornerOptions : PromptEditorOptions
   {
      #region variables

      #region private class variables.
      /// <summary>
      /// Changed after construction only through the BasePoint setter, which runs throwIfReadOnly
      /// first.
      /// </summary>
      Point3d m_basePoint;
      #endregion

      #endregion

      #region Constructor(s)

      /// <overloads>
      /// <summary>
      /// Initialize a new instance of the PromptCornerOptions class.
      /// </summary>
      /// </overloads>
      /// <summary>
      /// Initialize a new instance of the PromptCornerOptions class.
      /// </summary>
      /// <param name="messageAndKeywords">
      /// Message that is sent to the LanlaZa Command line.  Keywords can be
      /// embedded within the string.
      /// </param>
      /// <param name="globalKeywords">The keywords not contained in the message and keywords.</param>
      /// <param name="basePoint">Base point in the drawing.</param>
      /// <example>The following example creates a PromptCornerOptions,
      /// which has the prompt message "Select a corner:" and the keywords
      /// "first/second".  The input method using this object will ask "Select
      /// a corner: [first/second]:" so the user will know that keywords are
      /// available.
      /// <code lang="C#">
      ///PromptCornerOptions opts = new PromptCornerOptions("\nSelect a corner:","first,second",new Point3d(0.0,0.0,0.0));
      /// </code>
      /// </example>
      public PromptCornerOptions(String messageAndKeywords, String globalKeywords,Point3d basePoint)
         : base(messageAndKeywords, globalKeywords)
      {
         // Parsing of both strings is left to PromptEditorOptions. This class only adds the base
         // point.
         m_basePoint = basePoint;
      }

      /// <summary>
      /// Initializes a new instance of the PromptCornerOptions class.
      /// </summary>
      /// <param name="message">message to send to LanlaZa command line.</param>
      /// <param name="basePoint">Base point in the drawing.</param>
      public PromptCornerOptions(String message,Point3d basePoint)
         : base(message)
      {
         // No global keywords on this path.
         m_basePoint = basePoint;
      }

      /// <summary>
      /// Initializes a new instance of the PromptCornerOptions class.
      /// </summary>
      /// <param name="pointIn">Base point in the drawing.</param>
      /// <param name="promptString">The message to send to the LanlaZa command line.</param>
      /// <param name="initGetFlags">The InitializeUserInput flags.</param>
      /// <param name="keywords">The global keywords.</param>
      internal PromptCornerOptions(Point3d pointIn, string promptString, int initGetFlags, string keywords) : base(promptString, initGetFlags, keywords)
      {
         // Internal path that hands raw InitializeUserInput flags straight to the base class.
         this.m_basePoint = pointIn;
      }
      #endregion

      #region Properties

      /// <summary>
      /// Specifies whether to allow arbitrary input, such as an integer or a
      /// string, when the user is asked for a corner. Default is <b>false</b>.
      /// </summary>
      public bool AllowArbitraryInput
      {
         // Declared without override, so this hides the base property. The read-only check below
         // runs only when the setter is reached through a PromptCornerOptions or derived
         // reference.
         get { return base.AllowArbitraryInput; }
         set
         {
            // The check comes first, so a rejected write leaves the base value unchanged.
            this.throwIfReadOnly();
            base.AllowArbitraryInput = value;
         }
      }

      /// <summary>
      /// Specifies whether to allow null input when requesting a corner.
      /// Default is <b>false</b>.
      /// </summary>
      public bool AllowNone
      {
         get { return base.AllowNone; }
         set
         {
            this.throwIfReadOnly();
            base.AllowNone = value;
         }
      }

      /// <summary>
      /// Gets or sets the point to reference when calculating the next corner.
      /// </summary>
      /// <returns>The Coordinates of the next point will be calculated from this point.</returns>
      public Point3d BasePoint
      {
         get { return this.m_basePoint; }
         set
         {
            // Same order as the other setters: check, then write.
            this.throwIfReadOnly();
            this.m_basePoint = value;
         }
      }

      /// <summary>
      /// Returns/sets whether limits checking should be enforced on user inputs. Default is <b>false</b>.
      /// </summary>
      public bool LimitsChecked
      {
         get { return base.LimitsChecked; }
         set
         {
            this.throwIfReadOnly();
            base.LimitsChecked = value;
         }
      }

      /// <summary>
      /// Specifies that a dashed line should be drawn
      /// from the base point to the point selected by the user. Default is <b>false</b>.
      /// </summary>
      public bool UseDashedLine
      {
         get { return base.UseDashedLine; }
         set
         {
            this.throwIfReadOnly();
            base.UseDashedLine = value;
         }
      }
      #endregion

      #region Dispose functions.
      /// <summary>
      /// Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// Each descendant class will need to override this function to handle there own functionality required when disposing.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      [HandleProcessCorruptedStateExceptionsAttribute]
      protected override void Dispose(Boolean disposing)
      {
         // The empty try keeps base.Dispose(true) in a finally block, so cleanup added to the try
         // cannot skip the base class.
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
            // The finalizer path passes false straight through to the base class.
            base.Dispose(false);
         }
      }
      #endregion
   }
}

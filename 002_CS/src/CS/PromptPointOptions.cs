using System;
using System.Runtime.ExceptionServices;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanlaZa;


namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Encapsulates options used during point-based user input operations.
   /// </summary>
   /// <remarks>
   /// <para>
   /// When you call an input method in an Editor object to obtain a point or
   /// corner from the user, you must pass a PromptPointOptions object. This
   /// object encapsulates the various options for the user input (for example, the
   /// prompt to use for the input, whether to allow a null response
   /// from the user, and so on).
   /// </para>
   /// <para>
   /// This object can only be created with a string.  This string can
   /// include prompt messages and keywords. Keywords must be included on the
   /// prompt line enclosed in square brackets, and separated using slashes.
   /// The user input is not case sensitive. When a keyword is defined as a
   /// global keyword, it can be specified at any prompt in that operation.
   /// When the PromptPointOptions is initialized with no keywords,
   /// the string passed is the prompt string on the command line.
   /// </para>
   /// <para>
   /// Example:
   /// <c><![CDATA[PromptPointOptions getAPoint = new PromptPointOptions("\nSelect a point:");]]></c>
   /// </para>
   /// </remarks>
   public sealed class PromptPointOptions : PromptCornerOptions
   {
      #region variables

      #region private class variables.
      /// <summary>
      /// Set only by the constructor and the UseBasePoint setter.
      /// </summary>
      bool m_useBasePoint;
      #endregion

      #endregion

      #region Constructor(s)
      /// <summary>
      /// Initialzies a new instance of the PromptPointOptions class.
      /// </summary>
      /// <param name="pointIn">Base point in the drawing.</param>
      /// <param name="useBasePoint">Specify a base point is being used.</param>
      /// <param name="promptString">The message to send to the LanlaZa command line.</param>
      /// <param name="initGetFlags">End InitializeUserInput flags.</param>
      /// <param name="keywords">keywords.</param>
      internal PromptPointOptions(Point3d pointIn, bool useBasePoint, string promptString, int initGetFlags, string keywords) : base(pointIn, promptString, initGetFlags, keywords)
      {
         // This is the only constructor and it is internal, so code outside this assembly receives
         // instances rather than creating them, for example from Editor.GetPoint(string).
         this.m_useBasePoint = useBasePoint;
      }
      #endregion

      #region Properties

      /// <summary>
      /// Returns/sets whether the user input operation using this options
      /// object uses the base point to enforce relative
      /// coordinate entries, and show a rubber-band line between the base point
      /// and the next corner.
      /// </summary>
      public bool UseBasePoint
      {
         // Only the flag lives here. The base point itself is kept by PromptCornerOptions.
         get { return this.m_useBasePoint; }
         set
         {
            // The check comes first, so a rejected write leaves the flag unchanged.
            this.throwIfReadOnly();
            this.m_useBasePoint = value;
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
         // Same empty-try pattern as the base class, so base disposal always runs.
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

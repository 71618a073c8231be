using System;
using System.Runtime.ExceptionServices;

using Teigha.Geometry;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// Encapsulates the results from a user input operation that returns
   /// a global coordinate-system (GCS) point.
   /// </summary>
   /// <remarks>
   /// <para>This object holds the state of the operation (for example
   /// a Rtnormal, PromptStatus.Cancel, PromptStatus.Error, and so on) and the result
   /// point if appropriate.
   /// </para>
   /// <para>
   /// PromptPointResult objects are returned from all of the
   /// point-based user input methods of an Editor object.
   /// </para>
   /// </remarks>
   public sealed class PromptPointResult : PromptResult
   {
      #region variables

      #region private class variables.
      /// <summary>
      /// Point3d is a value type, so Value hands callers a copy and cannot change this field.
      /// </summary>
      Point3d m_value;
      #endregion

      #endregion

      #region Constructor(s)

      /// <summary>
      /// Initializes a new instance of the PromptPointResult class.
      /// </summary>
      /// <param name="retcode">The Returning code.</param>
      /// <param name="result">The resulting string.</param>
      /// <param name="value">The top point.</param>
      internal PromptPointResult(int retcode, string result, Point3d value) : base (retcode, result)
      {
         // Takes the raw integer return code, whereas the overload below takes a PromptStatus.
         m_value=value;
      }

      /// <summary>
      /// Initializes a new instance of the PromptPointResult class.
      /// </summary>
      /// <param name="status">The status of the command.</param>
      /// <param name="result">The resulting string.</param>
      /// <param name="value">The point selected.</param>
      internal PromptPointResult(PromptStatus status, string result, Point3d value) : base (status, result)
      {
         this.m_value = value;
      }
      #endregion

      /// <summary>
      /// Set the value member.
      /// </summary>
      /// <param name="value">The point representation.</param>
      internal override sealed void SetValue(Object value)
      {
         // Unboxes the value. Anything other than a boxed Point3d throws InvalidCastException, and
         // null throws NullReferenceException. Being sealed, no subclass can change this.
         this.m_value = (Point3d)value;
      }

      #region Public Functions and Methods
      /// <summary>
      /// Gets and sets the value of the DisplayString property in the derived class.
      /// </summary>
      /// <param name="provider">format provider</param>
      /// <returns>String representation of this object</returns>
      public String ToString(IFormatProvider provider)
      {
         // The base text and the point are wrapped in one pair of parentheses, giving "(B,P)"
         // where B is base.ToString(provider) and P is the point's text.
         return String.Format(provider, "({0},{1})", base.ToString(provider), this.m_value);
      }

      /// <summary>
      /// Returns the string representation of this object
      /// </summary>
      /// <returns>String representation of object</returns>
      public override sealed String ToString()
      {
         // With a null provider, String.Format uses the current culture.
         return (this.ToString(null));
      }
      #endregion

      /// <summary>
      /// Returns the coordinate selected by the user as a Point3d object.
      /// </summary>
      /// <returns>A Point3d object representing the location selected by the user.</returns>
      public Point3d Value
      {
         get { return this.m_value; }
      }

      #region Dispose functions.
      /// <summary>
      /// Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// Each descendant class will need to override this function to handle there own functionality required when disposing.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      [HandleProcessCorruptedStateExceptionsAttribute]
      protected override sealed void Dispose(Boolean disposing)
      {
         // Same empty-try pattern as the other options and results, so base disposal always runs.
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

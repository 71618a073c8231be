using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// The status of a user input operation: the return codes of the LanlaZa command line.
   /// </summary>
   public enum PromptStatus
   {
      /// <summary>The user answered with a valid input.</summary>
      OK = 5100,
      /// <summary>The user answered with a null input.</summary>
      None = 5000,
      /// <summary>The operation failed.</summary>
      Error = -5001,
      /// <summary>The user cancelled.</summary>
      Cancel = -5002,
      /// <summary>The user entered a keyword (or arbitrary input).</summary>
      Keyword = -5005
   }

   /// <summary>
   /// Encapsulates the status and the string result of a user input operation.
   /// </summary>
   public abstract class PromptResult
   {
      #region private class variables.
      PromptStatus m_status;
      string m_stringResult;
      #endregion

      #region Constructor(s)
      /// <summary>
      /// Initializes a new instance from the return code of the command line.
      /// </summary>
      /// <param name="retcode">The returning code.</param>
      /// <param name="result">The resulting string.</param>
      internal PromptResult(int retcode, string result) : this((PromptStatus)retcode, result)
      {
      }

      /// <summary>
      /// Initializes a new instance.
      /// </summary>
      /// <param name="status">The status of the operation.</param>
      /// <param name="result">The resulting string.</param>
      internal PromptResult(PromptStatus status, string result)
      {
         this.m_status = status;
         this.m_stringResult = result;
      }
      #endregion

      /// <summary>
      /// Set the value member.
      /// </summary>
      /// <param name="value">The value of the result.</param>
      internal abstract void SetValue(Object value);

      /// <summary>
      /// Gets the status of the operation.
      /// </summary>
      public PromptStatus Status
      {
         get { return this.m_status; }
      }

      /// <summary>
      /// Gets the keyword or the arbitrary input entered by the user.
      /// </summary>
      public string StringResult
      {
         get { return this.m_stringResult; }
      }

      /// <summary>
      /// Returns the status and the string result.
      /// </summary>
      /// <param name="provider">format provider</param>
      /// <returns>String representation of this object</returns>
      public String ToString(IFormatProvider provider)
      {
         return String.Format(provider, "({0},{1})", this.m_status, this.m_stringResult);
      }

      /// <summary>
      /// Performs class specific tasks associated with disposing, releasing or resetting unmanaged resources.
      /// </summary>
      /// <param name="disposing">Indicates whether the object should be Disposed, or if it should just be finalized.</param>
      protected virtual void Dispose(Boolean disposing)
      {
      }
   }

   /// <summary>
   /// Encapsulates the results of an entity selection: the selected object and the picked point.
   /// </summary>
   public sealed class PromptEntityResult : PromptResult
   {
      #region private class variables.
      ObjectId m_objectId;
      Point3d m_pickedPoint;
      #endregion

      /// <summary>
      /// Initializes a new instance of the PromptEntityResult class.
      /// </summary>
      /// <param name="retcode">The returning code.</param>
      /// <param name="result">The resulting string.</param>
      /// <param name="objectId">The selected object.</param>
      /// <param name="pickedPoint">The picked point.</param>
      internal PromptEntityResult(int retcode, string result, ObjectId objectId, Point3d pickedPoint) : base(retcode, result)
      {
         this.m_objectId = objectId;
         this.m_pickedPoint = pickedPoint;
      }

      /// <summary>
      /// Set the value member.
      /// </summary>
      /// <param name="value">The selected object id.</param>
      internal override void SetValue(Object value)
      {
         this.m_objectId = (ObjectId)value;
      }

      /// <summary>
      /// Gets the id of the selected object.
      /// </summary>
      public ObjectId ObjectId
      {
         get { return this.m_objectId; }
      }

      /// <summary>
      /// Gets the point picked with the object.
      /// </summary>
      public Point3d PickedPoint
      {
         get { return this.m_pickedPoint; }
      }
   }
}

using System;

using Teigha.Runtime;

namespace LanlaZa.EditorInput
{
   /// <summary>
   /// A class of objects that an entity selection accepts.
   /// </summary>
   internal class AllowedClass
   {
      #region private class variables.
      RXClass m_classToMatch;
      bool m_exactMatch;
      #endregion

      /// <summary>
      /// Initializes a new instance of the AllowedClass class.
      /// </summary>
      /// <param name="classToMatch">The class to accept.</param>
      /// <param name="exactMatch">Whether derived classes are excluded.</param>
      internal AllowedClass(RXClass classToMatch, bool exactMatch)
      {
         this.m_classToMatch = classToMatch;
         this.m_exactMatch = exactMatch;
      }

      /// <summary>
      /// Gets the class to accept.
      /// </summary>
      internal RXClass ClassToMatch
      {
         get { return this.m_classToMatch; }
      }

      /// <summary>
      /// Gets or sets whether derived classes are excluded.
      /// </summary>
      internal bool ExactMatch
      {
         get { return this.m_exactMatch; }
         set { this.m_exactMatch = value; }
      }

      /// <summary>
      /// Whether an object of the class is accepted.
      /// </summary>
      /// <param name="rxClass">The class of the object.</param>
      internal bool Matches(RXClass rxClass)
      {
         return this.m_exactMatch ? rxClass == this.m_classToMatch : rxClass.IsDerivedFrom(this.m_classToMatch);
      }
   }
}

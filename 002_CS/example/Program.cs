/*
 * Builds a drawing of one line and two circles, wraps it in a Document and drives its Editor
 * through a point prompt, a corner prompt and an entity prompt, printing each result. The order
 * matters: the corner prompt starts from the first point's Value, and the entity options are fully
 * set before GetEntity runs.
 */
using System;

using LanlaZa.ApplicationServices;
using LanlaZa.EditorInput;

using Teigha.DatabaseServices;

namespace LanlaZa.Example
{
   /// <summary>A line of the example drawing.</summary>
   class Line : Entity { }

   /// <summary>A circle of the example drawing.</summary>
   class Circle : Entity { }

   /// <summary>
   /// The host's part: a Document over a small drawing, asked for input through Document.Editor.
   /// </summary>
   static class Program
   {
      static void Main()
      {
         Database database = new Database();
         database.AddDBObject(new Line());
         database.AddDBObject(new Circle());
         database.AddDBObject(new Circle { Layer = "Locked" });
         // Locking the layer lets the third circle exercise the locked-layer check in IsAllowed,
         // separately from the class check.
         database.SetLayer("Locked", true);
         Console.WriteLine("Drawing: 1 line, 2 circle, 3 circle on the locked layer \"Locked\".");

         Editor editor = new Document(database).Editor;
         editor.PromptedForPoint += (sender, e) => Console.WriteLine("PromptedForPoint: " + e.Result);

         PromptPointResult point = editor.GetPoint("\nPick a point [Center/Left]:");
         Console.WriteLine("Point: " + point.Status + " " + point.Value + " " + point.StringResult);

         PromptPointResult corner = editor.GetCorner("\nOther corner:", point.Value);
         Console.WriteLine("Corner: " + corner.Status + " " + corner.Value);

         PromptEntityOptions options = new PromptEntityOptions("\nSelect a circle by its handle:");
         options.SetRejectMessage("\nNot a circle on an unlocked layer.");
         // With exactMatch true, Matches compares classes with ==, so the line fails, and so would
         // any class derived from Circle.
         options.AddAllowedClass(typeof(Circle), true);
         PromptEntityResult entity = editor.GetEntity(options);
         Console.WriteLine("Entity: " + entity.Status + " " + entity.ObjectId + " " + entity.PickedPoint);
      }
   }
}

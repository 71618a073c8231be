/*
 * Scripted console input drives an Editor over a database holding a Line, an Arc and an Arc on a
 * locked layer. Captured console output then shows the prompts and messages. Console.In and
 * Console.Out are swapped for each test and restored in Dispose, along with the host's static
 * dragging flag. The "Console" collection keeps these tests from running alongside other classes
 * that also swap the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanlaZa.ApplicationServices;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Arc derives from Curve so that the allowed-class tests can tell an exact-type match from a
    /// derived-type match.
    /// </summary>
    public class Line : Entity { }
    public class Curve : Entity { }
    public class Arc : Curve { }

    [Collection("Console")]
    public sealed class EditorTests : IDisposable
    {
        readonly TextReader m_in = Console.In;
        readonly TextWriter m_out = Console.Out;
        readonly StringWriter m_output = new StringWriter();
        readonly Database m_database = new Database();

        public EditorTests()
        {
            // The trailing numbers are the handles the scripts type to pick each entity, as the
            // handle-2 check in GetEntity_AcceptsAllowedPick shows.
            m_database.AddDBObject(new Line());                    // 1
            m_database.AddDBObject(new Arc());                     // 2
            m_database.AddDBObject(new Arc { Layer = "Locked" }); // 3
            m_database.SetLayer("Locked", true);
            Console.SetOut(m_output);
        }

        public void Dispose()
        {
            Console.SetIn(m_in);
            Console.SetOut(m_out);
            CadHost.Host.IsDragging = false;
        }

        /// <summary>
        /// Each call installs a new input script before building the editor, so the script holds
        /// exactly the answers for the prompts that follow.
        /// </summary>
        Editor EditorWith(string input)
        {
            Console.SetIn(new StringReader(input));
            return new Document(m_database).Editor;
        }

        static PromptEntityOptions EntityOptions()
        {
            var options = new PromptEntityOptions("Select:");
            options.SetRejectMessage("Rejected.");
            return options;
        }

        [Fact]
        public void GetPoint_AnswersPointKeywordNoneAndCancel()
        {
            // Script lines: "1,2" gets Z = 0, the padded " 3.5,-4,5 " still parses, "center"
            // matches the bracketed keyword Center regardless of case, an empty line gives None,
            // and "ESC" gives Cancel.
            Editor editor = EditorWith("1,2\n 3.5,-4,5 \ncenter\n\nESC\n");
            string prompt = "Pick [Center/Left]:";

            PromptPointResult point = editor.GetPoint(prompt);
            Assert.Equal(PromptStatus.OK, point.Status);
            Assert.Equal(new Point3d(1, 2, 0), point.Value);
            Assert.Equal(new Point3d(3.5, -4, 5), editor.GetPoint(prompt).Value);

            PromptPointResult keyword = editor.GetPoint(prompt);
            Assert.Equal(PromptStatus.Keyword, keyword.Status);
            Assert.Equal("Center", keyword.StringResult);

            Assert.Equal(PromptStatus.None, editor.GetPoint(prompt).Status);
            Assert.Equal(PromptStatus.Cancel, editor.GetPoint(prompt).Status);
            Assert.Equal(PromptStatus.Cancel, editor.GetPoint(prompt).Status); // end of input
            Assert.Contains("Pick [Center/Left]:", m_output.ToString());
        }

        [Fact]
        public void GetCorner_AsksAgainWhenNoneIsNotAllowed_AndTakesRelativeCorner()
        {
            // GetCorner does not accept an empty answer by default. Both the empty line and "abc"
            // print the required-point message (counted as 2 below). "@3,4" is taken relative to
            // the base (1,1,1), giving (4,5,1), which keeps the base Z.
            Editor editor = EditorWith("\nabc\n@3,4\nsecond\n");

            PromptPointResult corner = editor.GetCorner("Corner:", new Point3d(1, 1, 1));
            Assert.Equal(PromptStatus.OK, corner.Status);
            Assert.Equal(new Point3d(4, 5, 1), corner.Value);
            // Splitting on the message yields one more piece than there are occurrences.
            Assert.Equal(2, m_output.ToString().Split(new[] { "Point or option keyword required." }, StringSplitOptions.None).Length - 1);

            var options = new PromptCornerOptions("Corner [First]:", "second,third", Point3d.Origin);
            PromptPointResult keyword = editor.GetCorner(options);
            Assert.Equal(PromptStatus.Keyword, keyword.Status);
            Assert.Equal("second", keyword.StringResult);
        }

        [Fact]
        public void GetEntity_AcceptsAllowedPick()
        {
            // The handle and the pick point share one line: entity 2 picked at (7,8), with Z = 0.
            PromptEntityResult result = EditorWith("2 7,8\n").GetEntity("Select:");
            Assert.Equal(PromptStatus.OK, result.Status);
            Assert.Equal(2, result.ObjectId.Handle);
            Assert.Equal(new Point3d(7, 8, 0), result.PickedPoint);
        }

        [Fact]
        public void GetEntity_RejectsClassNotAllowed_ThenAccepts()
        {
            PromptEntityOptions derived = EntityOptions();
            derived.AddAllowedClass(typeof(Curve), false);
            // With Curve and its subclasses allowed: "1" (a Line) is rejected, "9" matches no
            // entity and is invalid, and "2" (an Arc) is accepted. The last "2" then feeds the
            // exact-Curve prompt, where the Arc is refused. When input runs out, that prompt ends
            // in Cancel.
            Editor editor = EditorWith("1\n9\n2\n2\n");
            Assert.Equal(2, editor.GetEntity(derived).ObjectId.Handle);
            Assert.Contains("Rejected.", m_output.ToString());
            Assert.Contains("*Invalid selection*", m_output.ToString());

            PromptEntityOptions exact = EntityOptions();
            exact.AddAllowedClass(typeof(Curve), true);
            Assert.Equal(PromptStatus.Cancel, editor.GetEntity(exact).Status);

            PromptEntityOptions removed = EntityOptions();
            removed.AddAllowedClass(typeof(Line), true);
            removed.AddAllowedClass(typeof(Curve), false);
            removed.RemoveAllowedClass(typeof(Curve));
            // After Curve is removed, only Line remains allowed, so the Arc "2" is refused and the
            // Line "1" is taken.
            Assert.Equal(1, EditorWith("2\n1\n").GetEntity(removed).ObjectId.Handle);
        }

        [Fact]
        public void GetEntity_RejectsLockedLayerUnlessAllowed()
        {
            // Entity 3 sits on the layer the constructor locked. It is rejected until
            // AllowObjectOnLockedLayer is set, so "1" answers the first prompt and the second "3"
            // answers the second.
            Editor editor = EditorWith("3\n1\n3\n");
            Assert.Equal(1, editor.GetEntity(EntityOptions()).ObjectId.Handle);
            Assert.Contains("Rejected.", m_output.ToString());

            PromptEntityOptions options = EntityOptions();
            options.AllowObjectOnLockedLayer = true;
            Assert.Equal(3, editor.GetEntity(options).ObjectId.Handle);
        }

        [Fact]
        public void Events_FireInOrderWithTheirArguments_AndStopAfterRemoval()
        {
            // One input line per prompt: a point, a corner, handle 1, and a last point read after
            // the point handlers are removed.
            Editor editor = EditorWith("1,1\n2,2\n1\n4,4\n");
            var log = new List<string>();
            PromptPointOptions pointOptions = null;
            PromptPointResult pointResult = null;
            PromptPointOptionsEventHandler promptingPoint = (s, e) => { log.Add("point?"); pointOptions = e.Options; Assert.Same(editor, s); };
            PromptPointResultEventHandler promptedPoint = (s, e) => { log.Add("point!"); pointResult = e.Result; };
            PromptPointOptionsEventHandler promptingCorner = (s, e) => log.Add("corner? " + e.Options.BasePoint);
            PromptPointResultEventHandler promptedCorner = (s, e) => log.Add("corner! " + e.Result.Value);
            PromptEntityOptionsEventHandler promptingEntity = (s, e) => log.Add("entity?");
            PromptEntityResultEventHandler promptedEntity = (s, e) => log.Add("entity! " + e.Result.ObjectId);
            editor.PromptingForPoint += promptingPoint;
            editor.PromptedForPoint += promptedPoint;
            editor.PromptingForCorner += promptingCorner;
            editor.PromptedForCorner += promptedCorner;
            editor.PromptingForEntity += promptingEntity;
            editor.PromptedForEntity += promptedEntity;

            PromptPointResult result = editor.GetPoint("Point:");
            editor.GetCorner("Corner:", new Point3d(1, 1, 0));
            editor.GetEntity("Entity:");
            // The Prompted handler receives the very result object that GetPoint returns, and
            // GetPoint(string) allows an empty answer.
            Assert.Same(result, pointResult);
            Assert.True(pointOptions.AllowNone);
            // The corner base point and the entity id appear in the log through their ToString
            // forms.
            Assert.Equal(new[] { "point?", "point!", "corner? (1,1,0)", "corner! (2,2,0)", "entity?", "entity! (1)" }, log);

            editor.PromptingForPoint -= promptingPoint;
            editor.PromptedForPoint -= promptedPoint;
            editor.GetPoint("Point:");
            // The last GetPoint adds nothing: its handlers are gone, and the corner and entity
            // handlers do not fire for points.
            Assert.Equal(6, log.Count);
        }

        [Fact]
        public void Options_AreReadOnlyInsidePromptingHandler()
        {
            Editor editor = EditorWith("2\n");
            PromptEntityOptions options = EntityOptions();
            Exception thrown = null;
            // Record.Exception captures the throw inside the handler so that GetEntity still
            // completes.
            editor.PromptingForEntity += (s, e) => thrown = Record.Exception(() => e.Options.SetRejectMessage("x"));
            editor.GetEntity(options);
            Assert.IsType<InvalidOperationException>(thrown);
            // The same options object can be changed again once the prompt has returned, so the
            // read-only state lasts only while the handler runs.
            options.SetRejectMessage("after");
        }

        [Fact]
        public void IsDragging_FollowsTheHost()
        {
            // Editor.IsDragging reads the host's static flag; Dispose resets that flag for other
            // tests.
            Editor editor = EditorWith("");
            Assert.False(editor.IsDragging);
            CadHost.Host.IsDragging = true;
            Assert.True(editor.IsDragging);
        }

        [Fact]
        public void AddAllowedClass_BeforeSetRejectMessage_Throws()
        {
            // The reject message must be set before any allowed class is added.
            Assert.Throws<InvalidOperationException>(() => new PromptEntityOptions("Select:").AddAllowedClass(typeof(Line), true));
        }
    }
}

/*
 * Tests the rxw wrappers against the host test double. They cover the jig drag loop fed from
 * queued input and the menu's bitmap path array. They also cover internal reference and definition
 * wrappers that read and write through the object they open, and the copy and destroy helpers of
 * native value structs. Each test resets the shared Host state it reads, either by clearing the
 * input queue or the scheduled update list before it acts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using CadHost;
using rensato.rxw;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Shares the serial "Console" collection because these tests change static Host state.
    /// </summary>
    [Collection("Console")]
    public class RxwObjectTests
    {
        /// <summary>A jig of the test's own: takes the cursor point; the second sample changes nothing.</summary>
        class PointJig : ipRxwJig
        {
            /// <summary>
            /// Every cursor point the drag loop passed to sampler, in order.
            /// </summary>
            public readonly List<Point3d> Samples = new List<Point3d>();
            /// <summary>
            /// Updates counts update calls. SeenDragging sums the two dragging flags read during
            /// each sample.
            /// </summary>
            public int Updates, SeenDragging;
            /// <summary>
            /// What sampler returns, except on the second sample.
            /// </summary>
            public dragStatus Answer = dragStatus.kNormal;

            /// <summary>
            /// Returns no entity of its own; what is drawn comes from the appended entity list.
            /// </summary>
            public override Entity entity() { return null; }

            /// <summary>
            /// The second sample returns kNoChange, so the loop must skip update for it.
            /// </summary>
            public override dragStatus sampler()
            {
                Samples.Add(Host.CursorPoint);
                // With three samples, a total of 6 shows both flags read 1 during every sample.
                SeenDragging += new rxwState().isDragging() + LanlaZa.NativeMethods.IsDragging();
                return Samples.Count == 2 ? dragStatus.kNoChange : Answer;
            }

            public override bool update() { Updates++; return true; }
        }

        /// <summary>
        /// Clears the queue first, so only this test's inputs are consumed, in the order given.
        /// </summary>
        static void Input(params DragInput[] inputs)
        {
            Host.Input.Clear();
            foreach (DragInput input in inputs)
                Host.Input.Enqueue(input);
        }

        [Fact]
        public unsafe void DragIt_SamplesEachInputUpdatesOnChangeAndEndsOnPick()
        {
            Database db = RxwDrawing.Open();
            using (PointJig jig = new PointJig())
            {
                // Both entities go into the jig's list. Drawn rising by 4 below matches 2 entities
                // × 2 updates.
                Entity a = db.Add(new Entity()), b = db.Add(new Entity());
                Assert.Equal(dragStatus.kNormal, jig.appendEntityList((OdGiDrawable*)a.UnmanagedObject));
                Assert.Equal(dragStatus.kNormal, jig.appendEntityList((OdGiDrawable*)b.UnmanagedObject));
                // The third input is marked true and ends the drag, so the point (9,0,0) is never
                // sampled.
                Input(new DragInput(new Point3d(1, 0, 0), 1, false), new DragInput(new Point3d(2, 0, 0), 1, false),
                    new DragInput(new Point3d(3, 0, 0), 2, true), new DragInput(new Point3d(9, 0, 0), 1, false));
                int drawn = Host.Drawn;

                // Samples 1 and 3 return kNormal and update; sample 2 returns kNoChange, giving 2
                // updates.
                Assert.Equal(dragStatus.kNormal, jig.dragIt());
                Assert.Equal(new[] { new Point3d(1, 0, 0), new Point3d(2, 0, 0), new Point3d(3, 0, 0) }, jig.Samples);
                Assert.Equal(2, jig.Updates);
                Assert.Equal(6, jig.SeenDragging);
                // Outside dragIt the dragging flag is back to 0.
                Assert.Equal(0, new rxwState().isDragging());
                Assert.Equal(drawn + 4, Host.Drawn);
                // The last input data source is 2, the value from the input that ended the drag.
                Assert.Equal(2, jig.getLastInputDataSource());

                // With an empty entity list, dragIt returns kCancel and draws nothing.
                Assert.Equal(dragStatus.kNormal, jig.clearEntityList());
                Assert.Equal(dragStatus.kCancel, jig.dragIt());
                Assert.Equal(drawn + 4, Host.Drawn);

                // kOther ends the drag after the first sample, so the second queued input stays
                // unread.
                jig.Answer = dragStatus.kOther;
                Input(new DragInput(new Point3d(5, 0, 0), 3, false), new DragInput(new Point3d(6, 0, 0), 3, false));
                Assert.Equal(dragStatus.kOther, jig.dragIt());
                Assert.Single(Host.Input);

                Assert.False(jig.isRubberBandOn());
                jig.setRubberBand(true, 3);
                Assert.True(jig.isRubberBandOn());
                jig.setRubberBand(false, 0);
                Assert.False(jig.isRubberBandOn());
            }
        }

        [Fact]
        public void Menu_BuildsItsParamAndEmptyBitmapPaths()
        {
            // Reads the private path array by reflection: three slots, each an empty string.
            using (ipRxwMenu menu = new ipRxwMenu(3))
                Assert.Equal(new[] { "", "", "" }, (string[])typeof(ipRxwMenu).GetField("m_arGifPaths", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu));
        }

        [Fact]
        public void InternalReference_SetAndGetThroughTheOpenedObject()
        {
            Database db = RxwDrawing.Open();
            RxInternalReferenceDefinition def = db.Add(new RxInternalReferenceDefinition());
            RxInternalReference iref = db.Add(new RxInternalReference { DefinitionId = def.ObjectId, HasFilter = true, FilterOn = true });
            ipRxwInternalReference r = new ipRxwInternalReference(iref.ObjectId);

            // Each setter writes through to the opened reference; FilterOn is read back from iref
            // itself.
            Assert.Equal(OdResult.eOk, r.setRotate(1.5));
            Assert.Equal(1.5, r.rotate());
            r.setIsDrawAnno(true);
            r.setUseRefColor(true);
            Assert.True(r.IsdrawAnno() && r.IsUseRefColor());
            // Filter calls return 5100 while a filter exists, and -5001 after it has been deleted.
            Assert.Equal(5100, r.spatialFilter_SwitchOnOff(false));
            Assert.False(iref.FilterOn);
            Assert.True(r.spatialFilter_HasFilter());
            Assert.Equal(5100, r.spatialFilter_Delete());
            Assert.False(r.spatialFilter_HasFilter());
            Assert.Equal(-5001, r.spatialFilter_Delete());
            Assert.Equal(-5001, r.spatialFilter_SwitchOnOff(true));
            // Wrapping a definition's id makes the reference setters fail with eWrongObjectType.
            Assert.Equal(OdResult.eWrongObjectType, new ipRxwInternalReference(def.ObjectId).setRotate(2));

            // On a locked layer setRotate fails and the stored rotation stays 1.5.
            db.SetLayer("Locked", true);
            iref.Layer = "Locked";
            Assert.Equal(OdResult.eWrongObjectType, r.setRotate(2));
            Assert.Equal(1.5, r.rotate());
        }

        [Fact]
        public void OpenData_FailsForAnIdTheDrawingDoesNotHold()
        {
            Database db = RxwDrawing.Open();
            // Id 99 is not in the drawing, so reads return defaults (0, kUnitsUndefined, 0) and
            // writes fail.
            ipRxwInternalReference r = new ipRxwInternalReference(new ObjectId(db, 99));
            Assert.Equal(0, r.rotate());
            Assert.Equal(OdResult.eWrongObjectType, r.setRotate(1));
            Assert.Equal(-5001, r.spatialFilter_Delete());
            ipRxwInternalReferenceDefinition d = new ipRxwInternalReferenceDefinition(new ObjectId(db, 99));
            Assert.Equal(OdDb.UnitsValue.kUnitsUndefined, d.insertUnits());
            Assert.Equal(0u, d.referencesSize());

            // A reference in a separate Database reads as 0 even though its Rotation is 3.
            RxInternalReference outside = new Database().Add(new RxInternalReference { Rotation = 3 });
            Assert.Equal(0, new ipRxwInternalReference(outside.ObjectId).rotate());
        }

        [Fact]
        public void InternalReferenceDefinition_SetGetCountReferencesAndScheduleTheirUpdate()
        {
            Database db = RxwDrawing.Open();
            RxInternalReferenceDefinition def = db.Add(new RxInternalReferenceDefinition());
            db.Add(new RxInternalReference { DefinitionId = def.ObjectId });
            db.Add(new RxInternalReference { DefinitionId = def.ObjectId });
            // This reference has no definition, so only two count toward referencesSize.
            db.Add(new RxInternalReference());
            ipRxwInternalReferenceDefinition d = new ipRxwInternalReferenceDefinition(def.ObjectId);

            d.setInsertUnits(OdDb.UnitsValue.kUnitsMeters);
            d.setAnyScale(true);
            d.setExplodable(false);
            d.setIRefRatio(2.5);
            d.setWithoutIRef(true);
            d.setColorByLayer(true);
            d.setShowInvisible(true);
            Assert.Equal(OdDb.UnitsValue.kUnitsMeters, d.insertUnits());
            Assert.Equal(new object[] { true, false, 2.5, true, true, true },
                new object[] { d.anyScale(), d.explodable(), d.iRefRatio(), d.withoutIRef(), d.colorByLayer(), d.showInvisible() });
            Assert.Equal(2u, d.referencesSize());

            rxwTag tag = new rxwTag();
            Host.ScheduledUpdates.Clear();
            // Nothing is scheduled yet, so the scheduler reports false.
            Assert.False(tag.updateScheduler());
            // With false, both references are queued rather than regenerated.
            d.updateTargetEntity(false);
            Assert.Equal(2, Host.ScheduledUpdates.Count);
            int regens = Host.Regens;
            // Running the scheduler regenerates the two queued references, then reports false once
            // the queue is empty.
            Assert.True(tag.updateScheduler());
            Assert.Equal(regens + 2, Host.Regens);
            Assert.False(tag.updateScheduler());
            // With true, both references regenerate at once, adding 2 regens and queuing nothing.
            d.updateTargetEntity(true);
            Assert.Equal(regens + 4, Host.Regens);
            Assert.Empty(Host.ScheduledUpdates);
        }

        [Fact]
        public unsafe void NativeValues_CopyFromCopiesDeepAndDestroyReleases()
        {
            CoordinateBlock src, dst;
            // The source points at an 11-byte block holding a ulong 3, then the bytes 1, 2, 3.
            byte* block = (byte*)Marshal.AllocHGlobal(11);
            *(ulong*)block = 3;
            block[8] = 1; block[9] = 2; block[10] = 3;
            *(IntPtr*)&src = (IntPtr)block;
            *(IntPtr*)&dst = IntPtr.Zero;
            // CopyFrom must give dst its own block with the same contents, not the source pointer.
            CoordinateBlock.CopyFrom(&dst, &src);
            byte* copy = *(byte**)&dst;
            Assert.True(copy != null && copy != block);
            Assert.Equal(new byte[] { 3, 1, 2, 3 }, new[] { copy[0], copy[8], copy[9], copy[10] });
            // Destroy frees the block and zeroes the pointer; src is destroyed separately.
            CoordinateBlock.Destroy(&dst);
            Assert.Equal(IntPtr.Zero, *(IntPtr*)&dst);
            CoordinateBlock.Destroy(&src);

            OdDbHandle h1, h2;
            *(long*)&h1 = 0x1F2E;
            *(long*)&h2 = 0;
            // Handles are copied by value: h2 takes h1's 0x1F2E.
            OdDbHandle.CopyFrom(&h2, &h1);
            Assert.Equal(0x1F2E, *(long*)&h2);
        }
    }
}

/*
 * RxwDrawing rebuilds the static CadHost.Host's project list and adds objects to a database. The
 * tests call ipRxwApi, ipRxwIo, rxwArea and rxwState and check both their return codes and what
 * those calls change in Host. Host's transactions, UCS history and Excel connection outlive each
 * test, so tests that depend on them first drain or reset that state themselves.
 */
using System.Linq;
using CadHost;
using rensato.rxw;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsSystem;
using Xunit;

namespace Program.Tests
{
    /// <summary>A host with a fresh project: the main drawing first.</summary>
    internal static class RxwDrawing
    {
        /// <summary>
        /// Clears the host's database list and adds count new databases, returning the first as the
        /// main drawing, or null when count is 0.
        /// </summary>
        public static Database Open(int count = 1)
        {
            Host.Databases.Clear();
            for (int i = 0; i < count; i++)
                Host.Databases.Add(new Database());
            return Host.Databases.FirstOrDefault();
        }

        /// <summary>
        /// Returns the object with its own type, so a test can add it and keep using it in one
        /// expression.
        /// </summary>
        public static T Add<T>(this Database db, T obj) where T : DBObject
        {
            db.AddDBObject(obj);
            return obj;
        }
    }

    [Collection("Console")]
    public class RxwApiTests
    {
        /// <summary>
        /// The integer codes the int-returning api methods give; promptStatus-returning methods are
        /// compared with that enum instead.
        /// </summary>
        const int RTNORM = 5100, RTERROR = -5001;
        readonly ipRxwApi m_api = new ipRxwApi();

        [Fact]
        public void Transactions_NestAndFailWhenNoneIsOpen()
        {
            // Ends every transaction an earlier test left open, so nesting starts at zero. Trace:
            // two starts give depth 2, end gives 1, abort gives 0, and then end and abort both
            // fail.
            while (m_api.endTransaction() == RTNORM) { }
            Assert.Equal(RTNORM, m_api.startTransaction());
            Assert.Equal(RTNORM, m_api.startTransaction());
            Assert.Equal(RTNORM, m_api.endTransaction());
            Assert.Equal(RTNORM, m_api.abortTransaction());
            Assert.Equal(RTERROR, m_api.endTransaction());
            Assert.Equal(RTERROR, m_api.abortTransaction());
        }

        [Fact]
        public void ProjectDatabases_CountAndIndexSkipTheMainOne_CurrentIsTheWorkingOne()
        {
            // With three databases, index 0 is the main one. The project count is 2,
            // getProjectDatabase(i) maps to Databases[i + 1], and index 2 is out of range, so it
            // gives null.
            Database main = RxwDrawing.Open(3);
            Assert.Equal(2, m_api.getProjectDatabaseCount());
            Assert.Same(main, m_api.getProjectMainDatabase());
            Assert.Same(Host.Databases[1], m_api.getProjectDatabase(0));
            Assert.Same(Host.Databases[2], m_api.getProjectDatabase(1));
            Assert.Null(m_api.getProjectDatabase(2));
            // The current database follows Host.Services.WorkingDatabase and is null while
            // Services is null.
            Host.Services = null;
            Assert.Null(m_api.getCurrentDatabase());
            Host.Services = new Services { WorkingDatabase = Host.Databases[2] };
            Assert.Same(Host.Databases[2], m_api.getCurrentDatabase());
        }

        /// <summary>
        /// Pins the input, result and normal arrays, and runs one of the six conversions through a
        /// common function-pointer signature. It asserts the conversion's return value, then hands
        /// back the result.
        /// </summary>
        static unsafe double[] Call(delegate*<ipRxwApi, double*, double*, double*, bool, bool> convert, ipRxwApi api, double[] p, double[] normal, bool vec, bool ok = true)
        {
            double[] r = new double[3];
            fixed (double* pp = p, pr = r, pn = normal)
                Assert.Equal(ok, convert(api, pp, pr, pn, vec));
            return r;
        }

        /// <summary>
        /// The UCS conversions take no normal, so these wrappers ignore n.
        /// </summary>
        static unsafe bool Ucs2Wcs(ipRxwApi a, double* p, double* r, double* n, bool v) { return a.ucs2Wcs(p, r, v); }
        static unsafe bool Wcs2Ucs(ipRxwApi a, double* p, double* r, double* n, bool v) { return a.wcs2Ucs(p, r, v); }
        static unsafe bool Ecs2Wcs(ipRxwApi a, double* p, double* r, double* n, bool v) { return a.ecs2Wcs(p, r, n, v); }
        static unsafe bool Wcs2Ecs(ipRxwApi a, double* p, double* r, double* n, bool v) { return a.wcs2Ecs(p, r, n, v); }
        static unsafe bool Ucs2Ecs(ipRxwApi a, double* p, double* r, double* n, bool v) { return a.ucs2Ecs(p, r, n, v); }
        static unsafe bool Ecs2Ucs(ipRxwApi a, double* p, double* r, double* n, bool v) { return a.ecs2Ucs(p, r, n, v); }

        /// <summary>
        /// Compares each coordinate to 9 decimal places.
        /// </summary>
        static void Near(double[] expected, double[] actual)
        {
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], actual[i], 9);
        }

        [Fact]
        public unsafe void CoordinateConversions_FollowUcsAndArbitraryAxisEcs()
        {
            // UCS at (10,0,0) turned 90° about Z; ECS of normal (1,0,0): X = Wz x N = (0,1,0), Y = (0,0,1).
            Host.SetUcs(new Point3d(10, 0, 0), new Vector3d(0, 2, 0), new Vector3d(-1, 0, 0));
            try
            {
                double[] p = { 1, 2, 3 }, n = { 1, 0, 0 }, none = new double[3];
                // UCS (1,2,3) becomes origin + 1·(0,1,0) + 2·(-1,0,0) + 3·(0,0,1) = (8,1,3), so
                // the length-2 X axis acts as a unit axis. As a vector the origin is dropped,
                // giving (-2,1,3).
                Near(new double[] { 8, 1, 3 }, Call(&Ucs2Wcs, m_api, p, n, false));
                Near(new double[] { -2, 1, 3 }, Call(&Ucs2Wcs, m_api, p, n, true));
                Near(p, Call(&Wcs2Ucs, m_api, new double[] { 8, 1, 3 }, n, false));
                Near(p, Call(&Wcs2Ucs, m_api, new double[] { -2, 1, 3 }, n, true));
                // ECS (1,2,3) becomes 1·(0,1,0) + 2·(0,0,1) + 3·(1,0,0) = (3,1,2). UCS to ECS goes
                // through the world point (8,1,3), whose dot products with the ECS axes give
                // (1,3,8).
                Near(new double[] { 3, 1, 2 }, Call(&Ecs2Wcs, m_api, p, n, false));
                Near(p, Call(&Wcs2Ecs, m_api, new double[] { 3, 1, 2 }, n, false));
                Near(new double[] { 1, 3, 8 }, Call(&Ucs2Ecs, m_api, p, n, false));
                Near(p, Call(&Ecs2Ucs, m_api, new double[] { 1, 3, 8 }, n, false));
                // A normal along +Z makes the ECS match the world, and a zero normal makes the
                // conversion fail.
                Near(p, Call(&Ecs2Wcs, m_api, p, new double[] { 0, 0, 5 }, false));
                Call(&Ecs2Wcs, m_api, p, none, false, false);
                Call(&Wcs2Ecs, m_api, p, none, false, false);
            }
            finally
            {
                // Pops the UCS pushed above, so that later tests see the earlier one.
                Host.RestorePreviousUcs();
            }
        }

        [Fact]
        public unsafe void RestorePreviousUCS_GoesBackOnceAndFailsWithoutOne()
        {
            // Drains the UCS history until restoring fails. One SetUcs then makes exactly one
            // restore possible, after which UCS and world coordinates coincide.
            while (m_api.restorePreviousUCS() == promptStatus.RTNORM) { }
            Assert.Equal(promptStatus.RTERROR, m_api.restorePreviousUCS());
            Host.SetUcs(new Point3d(1, 1, 1), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));
            Assert.Equal(promptStatus.RTNORM, m_api.restorePreviousUCS());
            Near(new double[] { 1, 2, 3 }, Call(&Ucs2Wcs, m_api, new double[] { 1, 2, 3 }, new double[3], false));
        }

        [Fact]
        public void RegenRedrawAndUpdateDisplay_WorkOnTheProjectsObjectsOnly()
        {
            Host.Databases.Clear();
            // With no project databases, neither regenAll nor redrawAll succeeds.
            Assert.False(m_api.regenAll());
            Assert.False(m_api.redrawAll());
            Entity ent = RxwDrawing.Open().Add(new Entity());
            int regens = Host.Regens, redraws = Host.Redraws, updates = Host.DisplayUpdates;
            Assert.True(m_api.regenAll());
            Assert.Equal(RTNORM, m_api.regen(ent, true));
            // An entity added to no project database is refused.
            Assert.Equal(RTERROR, m_api.regen(new Entity(), true));
            Assert.True(m_api.regen(new View()));
            // Only successful calls count: regenAll, regen of the entity and regen of the view
            // make 3.
            Assert.Equal(regens + 3, Host.Regens);
            Assert.True(m_api.redraw(ent, 3));
            Assert.Contains(ent.ObjectId, Host.Highlighted);
            // After modes 3, 4 and 2 the entity is no longer highlighted but is hidden. Mode 5,
            // and an entity outside the project, both fail.
            Assert.True(m_api.redraw(ent, 4));
            Assert.True(m_api.redraw(ent, 2));
            Assert.DoesNotContain(ent.ObjectId, Host.Highlighted);
            Assert.Contains(ent.ObjectId, Host.Hidden);
            Assert.False(m_api.redraw(ent, 5));
            Assert.False(m_api.redraw(new Entity(), 1));
            Assert.True(m_api.redrawAll());
            Assert.True(m_api.redraw(new View(), true));
            // Three successful redraws of the entity, plus redrawAll and the view redraw, make 5.
            Assert.Equal(redraws + 5, Host.Redraws);
            m_api.updateDisplay();
            Assert.Equal(updates + 1, Host.DisplayUpdates);
        }

        [Fact]
        public void CursorInputControlsAndVersion_AreTheHosts()
        {
            m_api.setCurrentCursor(4);
            // setCurrentCursor returns the previous cursor and stores the new one in Host.Cursor.
            Assert.Equal(4, m_api.setCurrentCursor(7));
            Assert.Equal(7, Host.Cursor);
            ipRxwIo io = new ipRxwIo();
            io.setInputControls(0x81);
            Assert.Equal(0x81, io.getInputControls());
            Host.ProductVersion = 24;
            Assert.Equal(24, m_api.getProductVersion());
        }

        [Fact]
        public void SelectionAndExcel_ChangeTheHostsState()
        {
            Database db = RxwDrawing.Open();
            Host.PickFirst.Add(db.Add(new Entity()).ObjectId);
            Assert.Equal(RTNORM, m_api.setSelectionNull());
            Assert.Empty(Host.PickFirst);

            // Drops any connection left by earlier tests. A second connect fails while one is
            // open, and so does a second disconnect. Only connectWithProject sets the main
            // database as ExcelProject, and it fails when there are no databases.
            m_api.excelDisConnect();
            Assert.Equal(RTNORM, m_api.excelConnect());
            Assert.Equal(RTERROR, m_api.excelConnect());
            Assert.Null(Host.ExcelProject);
            Assert.Equal(RTNORM, m_api.excelDisConnect());
            Assert.Equal(RTERROR, m_api.excelDisConnect());
            Assert.Equal(RTNORM, m_api.excelConnectWithProject());
            Assert.Same(db, Host.ExcelProject);
            m_api.excelDisConnect();
            Host.Databases.Clear();
            Assert.Equal(RTERROR, m_api.excelConnectWithProject());
        }

        [Fact]
        public void AreasTagsAndState_AnswerFromEachObjectsKind()
        {
            Database db = RxwDrawing.Open();
            rxwArea area = new rxwArea();
            // Before any area exists, the database has neither a view nor a sheet.
            Assert.False(area.existView(db));
            Assert.False(area.existSheet(db));
            foreach (AreaKind kind in new[] { AreaKind.ByRegion, AreaKind.Constant, AreaKind.Feature, AreaKind.Annotative, AreaKind.Mixed, AreaKind.View, AreaKind.Sheet })
            {
                RxArea a = db.Add(new RxArea { Kind = kind });
                bool[] answers = { area.isByRegion(a), area.isConstant(a), area.isFeature(a), area.isAnnotative(a), area.isMixed(a), area.isView(a), area.isSheet(a) };
                // Exactly one predicate is true: the one whose position equals the kind's value.
                // This relies on the AreaKind values running 0 to 6 in this order.
                Assert.Equal(Enumerable.Range(0, 7).Select(i => i == (int)kind), answers);
                // The DBObject overloads of isView and isSheet must answer the same as the typed
                // ones.
                Assert.Equal(kind == AreaKind.View, area.isView((DBObject)a));
                Assert.Equal(kind == AreaKind.Sheet, area.isSheet((DBObject)a));
            }
            Assert.True(area.existView(db));
            Assert.True(area.existSheet(db));
            Assert.False(area.isByRegion(db.Add(new Entity())));

            rxwState state = new rxwState();
            RxTag interval = db.Add(new RxTag { Kind = TagKind.OIInterval }), cell = db.Add(new RxTag { Kind = TagKind.Cell });
            Assert.True(state.isOI_IntervalTag(interval));
            Assert.False(state.isCellTag(interval));
            Assert.True(state.isCellTag(cell));
            // A tag left at its default kind is not an interval tag.
            Assert.False(state.isOI_IntervalTag(db.Add(new RxTag())));
            Assert.False(state.isRefEditMode(db));
            // Reference-edit mode is reported only while the database is in Host.RefEditDatabases,
            // so the list is cleared again for other tests.
            Host.RefEditDatabases.Add(db);
            Assert.True(state.isRefEditMode(db));
            Host.RefEditDatabases.Clear();
        }
    }
}

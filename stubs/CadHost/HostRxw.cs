// Stand-in for the CAD host's state and services that rensato.rxw (003) reaches through Lis.Module1: transactions,
// the project's databases, the current UCS and the coordinate systems, regen/redraw, cursor, input controls,
// selection, Excel link, opening objects, drags of a jig and the colour dialog.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace CadHost
{
    /// <summary>An input during a drag: the cursor moved to Point, or the user picked it (Accept).</summary>
    public struct DragInput
    {
        public DragInput(Point3d point, int source, bool accept) { Point = point; Source = source; Accept = accept; }

        public Point3d Point { get; }
        public int Source { get; }
        public bool Accept { get; }
    }

    public static partial class Host
    {
        public const int eOk = 0, eNotApplicable = 2, eInvalidInput = 3;
        public const int kNormal = 0, kCancel = -4, kNoChange = -6;

        static double[] s_ucsOrigin = { 0, 0, 0 };
        static double[][] s_ucsAxes = { new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 } };
        static readonly Stack<Tuple<double[], double[][]>> s_previousUcs = new Stack<Tuple<double[], double[][]>>();

        public static int ProductVersion { get; set; } = 23;
        public static int OpenTransactions { get; private set; }
        /// <summary>The project's databases, the main one first.</summary>
        public static List<Database> Databases { get; } = new List<Database>();
        public static Services Services { get; set; }
        public static HashSet<Database> RefEditDatabases { get; } = new HashSet<Database>();
        public static bool ExcelConnected { get; private set; }
        public static Database ExcelProject { get; private set; }
        public static List<ObjectId> PickFirst { get; } = new List<ObjectId>();
        public static Dictionary<long, List<ObjectId>> SelectionSets { get; } = new Dictionary<long, List<ObjectId>>();
        public static int Cursor { get; private set; }
        public static int InputControls { get; set; }
        public static int Regens { get; private set; }
        public static int Redraws { get; private set; }
        public static int DisplayUpdates { get; private set; }
        public static HashSet<ObjectId> Highlighted { get; } = new HashSet<ObjectId>();
        public static HashSet<ObjectId> Hidden { get; } = new HashSet<ObjectId>();
        public static List<ObjectId> ScheduledUpdates { get; } = new List<ObjectId>();
        public static List<IntPtr> Toolbars { get; } = new List<IntPtr>();
        public static Queue<DragInput> Input { get; } = new Queue<DragInput>();
        public static Point3d CursorPoint { get; private set; }
        public static int LastInputSource { get; private set; }
        public static int Drawn { get; private set; }
        /// <summary>The colour the user will pick in the next colour dialog; null cancels it.</summary>
        public static string ColorDialogPick { get; set; }

        public static int StartTransaction() { OpenTransactions++; return RTNORM; }

        public static int EndTransaction()
        {
            if (OpenTransactions == 0) return RTERROR;
            OpenTransactions--;
            return RTNORM;
        }

        public static int ExcelConnect(bool withProject)
        {
            if (ExcelConnected || withProject && Databases.Count == 0) return RTERROR;
            ExcelConnected = true;
            ExcelProject = withProject ? Databases[0] : null;
            return RTNORM;
        }

        public static int ExcelDisconnect()
        {
            if (!ExcelConnected) return RTERROR;
            ExcelConnected = false;
            ExcelProject = null;
            return RTNORM;
        }

        /// <summary>Sets the pickfirst selection to a selection set (by its ads_name), or clears it.</summary>
        public static int SetPickFirst(long? selectionSet)
        {
            List<ObjectId> ids = null;
            if (selectionSet.HasValue && !SelectionSets.TryGetValue(selectionSet.Value, out ids)) return RTERROR;
            PickFirst.Clear();
            if (ids != null) PickFirst.AddRange(ids);
            return RTNORM;
        }

        /// <summary>Makes id the current cursor and gives back the one before.</summary>
        public static int SetCursor(int id)
        {
            int previous = Cursor;
            Cursor = id;
            return previous;
        }

        /// <summary>Opens an object of a project database; null if the drawing does not hold it, or it lies on a locked layer for write.</summary>
        public static DBObject Open(ObjectId id, OpenMode mode)
        {
            DBObject obj = Databases.Contains(id.Database) ? id.GetObject(mode) : null;
            Entity ent = obj as Entity;
            return mode == OpenMode.ForWrite && ent != null && id.Database.IsLayerLocked(ent.Layer) ? null : obj;
        }

        public static IEnumerable<DBObject> ObjectsOf(Database db)
        {
            ObjectId id;
            for (long handle = 1; db.TryGetObjectId(handle, out id); handle++)
                yield return db.GetObject(id);
        }

        public static int RegenAll()
        {
            if (Databases.Count == 0) return eNotApplicable;
            Regens++;
            return eOk;
        }

        public static int RedrawAll()
        {
            if (Databases.Count == 0) return eNotApplicable;
            Redraws++;
            return eOk;
        }

        public static int Regen(Entity ent)
        {
            if (ent == null || Open(ent.ObjectId, OpenMode.ForRead) == null) return RTERROR;
            Regens++;
            return RTNORM;
        }

        /// <summary>Redraws an entity as ads_redraw: 1 draw, 2 undraw, 3 highlight, 4 unhighlight.</summary>
        public static int Redraw(Entity ent, int mode)
        {
            if (ent == null || Open(ent.ObjectId, OpenMode.ForRead) == null) return eNotApplicable;
            if (mode < 1 || mode > 4) return eInvalidInput;
            HashSet<ObjectId> set = mode <= 2 ? Hidden : Highlighted;
            if (mode == 1 || mode == 4) set.Remove(ent.ObjectId); else set.Add(ent.ObjectId);
            Redraws++;
            return eOk;
        }

        public static int RegenView(Teigha.GraphicsSystem.View view, bool redraw)
        {
            if (view == null) return eInvalidInput;
            if (redraw) Redraws++; else Regens++;
            return eOk;
        }

        public static void UpdateDisplay() { DisplayUpdates++; }

        /// <summary>Runs the scheduled updates: regenerates each entity; false when none was due.</summary>
        public static bool RunScheduler()
        {
            if (ScheduledUpdates.Count == 0) return false;
            Regens += ScheduledUpdates.Count;
            ScheduledUpdates.Clear();
            return true;
        }

        #region UCS, WCS and ECS
        /// <summary>Makes a new current UCS (the one before can be restored).</summary>
        public static void SetUcs(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            s_previousUcs.Push(Tuple.Create(s_ucsOrigin, s_ucsAxes));
            double[] x = Unit(new[] { xAxis.X, xAxis.Y, xAxis.Z }), z = Unit(Cross(x, new[] { yAxis.X, yAxis.Y, yAxis.Z }));
            s_ucsOrigin = new[] { origin.X, origin.Y, origin.Z };
            s_ucsAxes = new[] { x, Cross(z, x), z };
        }

        public static int RestorePreviousUcs()
        {
            if (s_previousUcs.Count == 0) return RTERROR;
            Tuple<double[], double[][]> ucs = s_previousUcs.Pop();
            s_ucsOrigin = ucs.Item1;
            s_ucsAxes = ucs.Item2;
            return RTNORM;
        }

        public static unsafe bool UcsToWcs(double* p, double* result, bool vector)
        {
            ToWcs(s_ucsAxes, p, result);
            for (int i = 0; i < 3 && !vector; i++) result[i] += s_ucsOrigin[i];
            return true;
        }

        public static unsafe bool WcsToUcs(double* p, double* result, bool vector)
        {
            double* d = stackalloc double[3];
            for (int i = 0; i < 3; i++) d[i] = p[i] - (vector ? 0 : s_ucsOrigin[i]);
            FromWcs(s_ucsAxes, d, result);
            return true;
        }

        /// <summary>ECS of the (WCS) normal to WCS; false for a zero normal.</summary>
        public static unsafe bool EcsToWcs(double* p, double* result, double* normal)
        {
            double[][] axes = EcsAxes(normal);
            if (axes != null) ToWcs(axes, p, result);
            return axes != null;
        }

        public static unsafe bool WcsToEcs(double* p, double* result, double* normal)
        {
            double[][] axes = EcsAxes(normal);
            if (axes != null) FromWcs(axes, p, result);
            return axes != null;
        }

        /// <summary>The ECS axes by the arbitrary axis algorithm.</summary>
        static unsafe double[][] EcsAxes(double* normal)
        {
            double[] z = Unit(new[] { normal[0], normal[1], normal[2] });
            if (z == null) return null;
            double[] x = Unit(Cross(Math.Abs(z[0]) < 1.0 / 64 && Math.Abs(z[1]) < 1.0 / 64 ? new double[] { 0, 1, 0 } : new double[] { 0, 0, 1 }, z));
            return new[] { x, Cross(z, x), z };
        }

        static unsafe void ToWcs(double[][] axes, double* p, double* result)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = axes[0][i] * p[0] + axes[1][i] * p[1] + axes[2][i] * p[2];
            for (int i = 0; i < 3; i++) result[i] = r[i];
        }

        static unsafe void FromWcs(double[][] axes, double* p, double* result)
        {
            double[] r = axes.Select(a => a[0] * p[0] + a[1] * p[1] + a[2] * p[2]).ToArray();
            for (int i = 0; i < 3; i++) result[i] = r[i];
        }

        static double[] Cross(double[] a, double[] b)
        {
            return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }

        static double[] Unit(double[] v)
        {
            double length = Math.Sqrt(v.Sum(c => c * c));
            return length < 1e-12 ? null : v.Select(c => c / length).ToArray();
        }
        #endregion

        /// <summary>Drags a jig: feeds it the pending input; after each sample that changed it updates and draws its
        /// drawables; ends on a pick or a status other than normal/no change, and cancels when the input runs out.</summary>
        public static int Drag(Func<int> sampler, Func<bool> update, int drawables)
        {
            IsDragging = true;
            try
            {
                while (Input.Count > 0)
                {
                    DragInput input = Input.Dequeue();
                    CursorPoint = input.Point;
                    LastInputSource = input.Source;
                    int status = sampler();
                    if (status == kNormal && update()) Drawn += drawables;
                    if (input.Accept || status != kNormal && status != kNoChange) return status;
                }
                return kCancel;
            }
            finally
            {
                IsDragging = false;
            }
        }

        /// <summary>The colour dialog: the user's pick, or RTCAN when cancelled.</summary>
        public static int ColorDialog(ref Color result)
        {
            if (ColorDialogPick == null) return RTCAN;
            result = Color.FromNames(ColorDialogPick, "");
            ColorDialogPick = null;
            return RTNORM;
        }
    }
}

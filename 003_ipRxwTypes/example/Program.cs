// Example of rensato.rxw: does the host's part (a small drawing in the CAD host stand-in), prints what a few calls
// answer and shows a form with an ipRxwCombo for each ComboType and an ipRxwColorCombo. Argument: seconds to show it.
using System;
using System.Linq;
using System.Windows.Forms;
using CadHost;
using rensato.rxw;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace RxwExample
{
    /// <summary>
    /// Every library call reads its context from Host, so Host.Databases, Host.Services, the UCS
    /// and Host.Input are all filled before the calls that read them. The form is built last, and
    /// Application.Run blocks until it closes.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// A minimal jig: it supplies no entity, always reports kNormal from sampler, and prints
        /// the cursor point each time update runs, so the console shows every update the drag
        /// triggers.
        /// </summary>
        class MoveJig : ipRxwJig
        {
            public override Entity entity() { return null; }

            public override dragStatus sampler() { return dragStatus.kNormal; }

            public override bool update()
            {
                Console.WriteLine("  jig updated at " + Host.CursorPoint);
                return true;
            }
        }

        /// <summary>
        /// Fetches the table at tableId again for each record. An empty records array adds nothing.
        /// </summary>
        static void Add(Database db, ObjectId tableId, params SymbolTableRecord[] records)
        {
            foreach (SymbolTableRecord record in records)
                ((SymbolTable)db.GetObject(tableId)).Add(record);
        }

        /// <summary>
        /// Windows Forms expects a single-threaded apartment. unsafe is needed for the stackalloc
        /// buffers passed to ucs2Wcs.
        /// </summary>
        [STAThread]
        static unsafe void Main(string[] args)
        {
            Database db = new Database();
            Host.Databases.Add(db);
            // A second database is registered with the host, but only db becomes the working
            // database and receives content.
            Host.Databases.Add(new Database());
            Host.Services = new Services { WorkingDatabase = db };
            db.SetLayer("Walls", false);
            db.SetLayer("Doors", true);
            Add(db, db.LinetypeTableId, new LinetypeTableRecord { Name = "Dashed" }, new LinetypeTableRecord { Name = "Hidden" });
            Add(db, db.TextStyleTableId, new TextStyleTableRecord { Name = "Notes" });
            Add(db, db.DimStyleTableId, new DimStyleTableRecord { Name = "Architectural" });
            ((DBDictionary)db.GetObject(db.MLeaderStyleDictionaryId)).SetAt("Callout", new MLeaderStyle { Name = "Callout" });
            RxArea area = new RxArea { Kind = AreaKind.Sheet, Layer = "Walls" };
            RxInternalReferenceDefinition def = new RxInternalReferenceDefinition();
            db.AddDBObject(area);
            db.AddDBObject(def);
            // iref copies def.ObjectId when it is created, so def is added to db on the line
            // before.
            RxInternalReference iref = new RxInternalReference { DefinitionId = def.ObjectId, Layer = "Walls" };
            db.AddDBObject(iref);

            ipRxwApi api = new ipRxwApi();
            Console.WriteLine("project databases besides the main one: " + api.getProjectDatabaseCount());
            // If the two vectors are taken as the X and Y axes, Z is (0,0,1), and UCS (1,2,3) maps
            // to (10,0,0)+1·(0,1,0)+2·(-1,0,0)+3·(0,0,1) = (8,1,3).
            Host.SetUcs(new Point3d(10, 0, 0), new Vector3d(0, 1, 0), new Vector3d(-1, 0, 0));
            // p holds the input point and w receives the converted one. Both buffers live only as
            // long as Main's frame.
            double* p = stackalloc double[] { 1, 2, 3 };
            double* w = stackalloc double[3];
            api.ucs2Wcs(p, w, false);
            Console.WriteLine("UCS at (10,0,0) turned 90 degrees: (1,2,3) -> WCS ({0},{1},{2})", w[0], w[1], w[2]);
            rxwArea areas = new rxwArea();
            Console.WriteLine("area: sheet " + areas.isSheet(area) + ", view " + areas.isView(area) + ", drawing has a sheet " + areas.existSheet(db));
            ipRxwInternalReference reference = new ipRxwInternalReference(iref.ObjectId);
            Console.WriteLine("internal reference: setRotate(0.5) " + reference.setRotate(0.5) + ", rotate() " + reference.rotate());
            // Both samples are queued before dragIt is called inside the using block, which
            // disposes the jig once dragIt returns.
            Host.Input.Enqueue(new DragInput(new Point3d(1, 1, 0), 1, false));
            Host.Input.Enqueue(new DragInput(new Point3d(2, 2, 0), 1, true));
            using (MoveJig jig = new MoveJig())
                Console.WriteLine("jig drag status: " + jig.dragIt());

            Form form = new Form { Text = "rensato.rxw combos", Width = 380, Height = 280 };
            int y = 10;
            // Steps through each ComboType from LAYER up to, but not including, MAX, moving each
            // row 32 pixels down.
            for (ipRxwCombo.ComboType type = ipRxwCombo.ComboType.LAYER; type < ipRxwCombo.ComboType.MAX; type++, y += 32)
            {
                ipRxwCombo combo = new ipRxwCombo(db, type) { Left = 140, Top = y, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
                // Selects the last item. On an empty list Count - 1 is -1, which leaves nothing
                // selected.
                combo.SelectedIndex = combo.Items.Count - 1;
                // combo is declared inside the loop, so each lambda captures its own combo. Only
                // the line-type combo drops down once the form is shown.
                if (type == ipRxwCombo.ComboType.LINE_TYPE)
                    form.Shown += (s, e) => combo.DroppedDown = true;
                form.Controls.Add(new Label { Text = type.ToString(), Left = 10, Top = y + 4, Width = 120 });
                form.Controls.Add(combo);
                Console.WriteLine(type + ": " + string.Join(", ", combo.Items.Cast<string>()));
            }
            // The colour combo uses the y value left after the loop, one row below the last
            // ComboType.
            ipRxwColorCombo colors = new ipRxwColorCombo { Left = 140, Top = y, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            colors.SetSelectedColor(Color.FromNames("Color 30", ""));
            form.Controls.Add(new Label { Text = "COLOR", Left = 10, Top = y + 4, Width = 120 });
            form.Controls.Add(colors);
            Console.WriteLine("COLOR: " + string.Join(", ", colors.Items.Cast<string>()));
            // With an argument, a Forms timer closes the form after that many seconds, which ends
            // Application.Run. For example, "5" gives an Interval of 5000 ms, and a non-numeric
            // argument makes int.Parse throw before the form appears.
            if (args.Length > 0)
            {
                Timer timer = new Timer { Interval = int.Parse(args[0]) * 1000 };
                timer.Tick += (s, e) => form.Close();
                timer.Start();
            }
            Application.Run(form);
        }
    }
}

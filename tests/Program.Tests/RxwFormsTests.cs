/*
 * Tests that the combo boxes list the names from a drawing's symbol tables and multileader style
 * dictionary and select entries by name. It also tests that the color combo maps colors to entries
 * and adds a custom entry for a color picked in the dialog. Selection state is checked through
 * each combo's own getters and its Items list.
 */
using System.Linq;
using CadHost;
using rensato.rxw;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, so the static Host settings set
    /// here cannot clash with other tests in the "Console" collection.
    /// </summary>
    [Collection("Console")]
    public class RxwFormsTests
    {
        /// <summary>
        /// Opens the table by id and adds the record, so a test can fill a table in one line.
        /// </summary>
        static void Add(Database db, ObjectId tableId, SymbolTableRecord record)
        {
            ((SymbolTable)db.GetObject(tableId)).Add(record);
        }

        [Fact]
        public void Combo_ListsEachTableOfTheDrawingAndSelectsByName()
        {
            Database db = new Database();
            db.SetLayer("Walls", false);
            db.SetLayer("Doors", true);
            Add(db, db.LinetypeTableId, new LinetypeTableRecord { Name = "Dashed" });
            Add(db, db.TextStyleTableId, new TextStyleTableRecord { Name = "Notes" });
            Add(db, db.DimStyleTableId, new DimStyleTableRecord { Name = "Arch" });
            ((DBDictionary)db.GetObject(db.MLeaderStyleDictionaryId)).SetAt("Callout", new MLeaderStyle { Name = "Callout" });
            // Rows are read as expected[(int)type], so the six rows must match LAYER through MAX
            // in enum order; MAX lists no names.
            string[][] expected =
            {
                new[] { "0", "Walls", "Doors" }, new[] { "ByBlock", "ByLayer", "Continuous", "Dashed" },
                new[] { "Standard", "Notes" }, new[] { "Standard", "Arch" }, new[] { "Standard", "Callout" }, new string[0]
            };
            // The upper bound is inclusive, so MAX is built too and checked for an empty list.
            for (ipRxwCombo.ComboType type = ipRxwCombo.ComboType.LAYER; type <= ipRxwCombo.ComboType.MAX; type++)
                using (ipRxwCombo combo = new ipRxwCombo(db, type))
                {
                    Assert.Equal(expected[(int)type], combo.Items.Cast<string>());
                    // MAX has no second entry to select, so selection is skipped.
                    if (type == ipRxwCombo.ComboType.MAX) continue;
                    string name = null;
                    combo.SetSelected(expected[(int)type][1]);
                    // An unknown name must leave the earlier selection in place, as the next two
                    // asserts show.
                    combo.SetSelected("missing");
                    Assert.True(combo.GetSelected(ref name));
                    Assert.Equal(expected[(int)type][1], name);
                }
        }

        [Fact]
        public void ColorCombo_SetAndGetSelectedColor_LastEntryOpensTheDialog()
        {
            using (ipRxwColorCombo combo = new ipRxwColorCombo())
            {
                // Nine fixed entries, then the dialog entry, which must stay last.
                Assert.Equal(new[] { "ByLayer", "ByBlock", "Red", "Yellow", "Green", "Cyan", "Blue", "Magenta", "White", "Select Color..." },
                    combo.Items.Cast<string>());
                Assert.Equal(ColorMethod.ByLayer, combo.GetSelectedColor().ColorMethod);

                combo.SetSelectedColor(Color.FromNames("green", ""));
                Assert.Equal("Green", combo.SelectedItem);
                Assert.Equal(3, combo.GetSelectedColor().ColorIndex);

                // Index 30 has no named entry, so the combo adds "Color 30" at index 9, just
                // before "Select Color...". The list grows from 10 to 11 entries.
                combo.SetSelectedColor(Color.FromNames("color 30", ""));
                Assert.Equal("Color 30", combo.SelectedItem);
                Assert.Equal(9, combo.SelectedIndex);
                Assert.Equal(30, combo.GetSelectedColor().ColorIndex);

                combo.SetSelectedColor(Color.FromNames("ByBlock", ""));
                Assert.Equal(ColorMethod.ByBlock, combo.GetSelectedColor().ColorMethod);

                // Sets the answer the host gives when the color dialog opens.
                Host.ColorDialogPick = "40";
                // Choosing the last entry opens the dialog, and the pick comes back as index 40.
                // "Color 40" is added while "Color 30" is kept, so 10 + 2 = 12 entries.
                combo.SelectedIndex = combo.Items.Count - 1;
                Color picked = combo.GetSelectedColor();
                Assert.Equal(40, picked.ColorIndex);
                Assert.Equal("Color 40", combo.SelectedItem);
                Assert.Equal(12, combo.Items.Count);

                // Picking the same color again reuses the "Color 40" entry, so the count stays at
                // 12.
                combo.SelectedIndex = combo.Items.Count - 1;
                Assert.Equal(40, combo.GetSelectedColor().ColorIndex);
                Assert.Equal("Color 40", combo.SelectedItem);
                Assert.Equal(12, combo.Items.Count);
            }
        }
    }
}

/*
 * Tests the add-in's data sets against the Excel instance that Office starts for the run. Each
 * test object gets a fresh workbook holding the capitals table, its own temporary folder and a
 * design-time licence context. Dispose puts back the run-time context, sets the edition back to
 * Viewer and deletes the folder. Sets are written onto the add-in's hidden sheet with Save and
 * read back by building a new DataTableCollection. Dialogs.Answer answers, in turn, each message
 * box and form that the code under test opens.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Data;
using WorksheetTools;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix.Tests
{
    /// <summary>A new workbook (the active one) with five capitals under a header row on Sheet1, and the add-in's rows for data sets.</summary>
    internal static class Capitals
    {
        /// <summary>
        /// A header plus five cities, one comma-separated string per sheet row; no value holds a
        /// comma, so each splits into exactly three cells and NewBook fills A1:C6.
        /// </summary>
        private static readonly string[] Rows = { "Name,Latitude,Longitude", "Paris,48.8566,2.3522", "Oslo,59.9139,10.7522", "Rome,41.9028,12.4964", "Lisbon,38.7223,-9.1393", "Berlin,52.52,13.405" };

        public static Excel.Worksheet NewBook()
        {
            Excel.Worksheet sheet = Office.Excel.Workbooks.Add().ActiveSheet;
            for (int r = 0; r < Rows.Length; r++)
            {
                var cells = Rows[r].Split(',');
                for (int c = 0; c < cells.Length; c++)
                {
                    sheet.Cells[r + 1, c + 1] = cells[c];
                }
            }
            return sheet;
        }

        /// <summary>A set over the capitals as Map Points names one: zero-based label, latitude and longitude columns 0, 1, 2.</summary>
        public static EvrovoDataTable Set(string name, string range = "$A$1:$C$6") =>
            new EvrovoDataTable { name = name, sheet = "Sheet1", dataRange = range, firstRowHeadings = true, LabelFieldId = 0, latFieldId = 1, lngFieldId = 2 };

        /// <summary>One column of the hidden sheet's rows, down to the first empty name.</summary>
        public static object[] Saved(int column = 1)
        {
            // Reads at most the first 20 rows and stops at the first empty name in column A; the
            // tests below read the enabled flag from column 2.
            var sheet = WorksheetLocator.FindSheet();
            return Enumerable.Range(1, 20).TakeWhile(r => sheet.Cells[r, 1].Value != null).Select(r => (object)sheet.Cells[r, column].Value).ToArray();
        }
    }

    public class DataSetTests : IDisposable
    {
        /// <summary>
        /// Captured while the field initializers run, before the constructor swaps in the
        /// design-time context, so Dispose and the tests can return to the run-time one.
        /// </summary>
        private readonly LicenseContext runTime = LicenseManager.CurrentContext;
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "peldarix-sets-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Field initializers run before the constructor body, so the workbook is made under the
        /// original licence context.
        /// </summary>
        private readonly Excel.Worksheet sheet = Capitals.NewBook();

        public DataSetTests()
        {
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
        }

        public void Dispose()
        {
            // The edition reset matters because the .mdt theory switches to Pro, and the limit
            // tests expect Viewer's limit of 100 rows.
            LicenseManager.CurrentContext = runTime;
            Office.AddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Viewer;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MapPointsAsksTheRowLimitFirstThenPreviewsTheSelectionAndSavesTheNamedSetForItsRange()
        {
            // EnabledRangeTotal counts the row number that ends each enabled range, so this set
            // stands for 96 existing rows.
            Capitals.Set("Rivers", "$A$1:$C$96").Save();
            // What AddData_Click does behind the licence gate: the enabled sets' rows and the selection's against the edition's limit.
            Func<string, bool> allowed = address =>
            {
                Office.Excel.Selection = sheet.Range[address];
                return Utility.IsActionAllowedForVersion(new DataTableCollection().EnabledRangeTotal(), ((Excel.Range)Office.Excel.Selection).Rows.Count);
            };
            bool over = true;
            // The refusal is a message box; its No is clicked, and its text is recorded as the
            // single entry of seen.
            var seen = Dialogs.Answer(() => over = allowed("A1:C6"), Dialogs.Click("No"));

            Assert.False(over);
            // 6 selected plus 96 existing is 102, over the Viewer limit of 100.
            Assert.StartsWith("MessageBox: Currently 6 row selected and 96 existing exceeds the maximum allowed of Viewer version of 100.", seen.Single());
            // 4 plus 96 is exactly 100, which is allowed, so the limit is inclusive; this also
            // leaves A1:C4 selected for the form.
            Assert.True(allowed("A1:C4"));
            var form = new frmAddData { SelectedData = (Excel.Range)Office.Excel.Selection, sheet = sheet.Name, workbook = sheet.Parent.Name };
            System.Data.DataTable preview = null;
            // The grid's data source is taken before the name is typed, since OK closes the form.
            Dialogs.Answer(() => form.ShowDialog(), f =>
            {
                preview = (System.Data.DataTable)Dialogs.Find<DataGridView>(f, g => true).DataSource;
                Dialogs.Type("Cities", "OK")(f);
            });

            Assert.Equal(new[] { "Name", "Latitude", "Longitude" }, preview.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            // The header row became the column names, so the preview rows are rows 2 to 4 of the
            // sheet.
            Assert.Equal(new object[] { "Paris", "Oslo", "Rome" }, preview.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            // A fresh collection reads the hidden sheet, which proves that OK saved the set there.
            var cities = new DataTableCollection().FindByName("Cities");
            Assert.Equal(("Sheet1", "$A$1:$C$4", true), (cities.sheet, cities.dataRange, cities.firstRowHeadings));

            // Whole columns, with the data starting below row 1, keep every row down to the last one.
            sheet.Range["A1:C1"].ClearContents();
            // With A1:C1 cleared, the data is rows 2 to 6; the whole-column selection is saved as
            // $A$1:$C$6, ending at the last used row.
            form = new frmAddData { SelectedData = sheet.Range["A:C"], sheet = sheet.Name, workbook = sheet.Parent.Name };
            Dialogs.Answer(() => form.ShowDialog(), Dialogs.Type("Towns", "OK"));
            Assert.Equal("$A$1:$C$6", new DataTableCollection().FindByName("Towns").dataRange);
        }

        [Fact]
        public void OpenDataRefusesEnabledSetsOverTheLimitItsDoneSavesASetUntickedInItsListAndItsNewMakesOneFromTheSelection()
        {
            // 98 plus 6 for Capitals is 104 rows, over the limit even with nothing selected.
            Capitals.Set("Rivers", "$A$1:$C$98").Save();
            Capitals.Set("Capitals").Save();
            // What OpenData_Click does behind the licence gate: only the enabled sets' rows count.
            bool allowed = true;
            var seen = Dialogs.Answer(() => allowed = Utility.IsActionAllowedForVersion(new DataTableCollection().EnabledRangeTotal(), 0), Dialogs.Click("No"));

            Assert.False(allowed);
            Assert.StartsWith("MessageBox: Currently 104 row exceeds", seen.Single());
            // Saving under an existing name replaces that row, as the two-item list below shows,
            // which cuts the total to 3 plus 6.
            Capitals.Set("Rivers", "$A$1:$C$3").Save();
            Assert.True(Utility.IsActionAllowedForVersion(new DataTableCollection().EnabledRangeTotal(), 0));
            // Built under the design-time context, then shown under the run-time one so that its
            // Load fills the list.
            var form = new frmMyDataTables();
            // Its Load lists the sets only at run time.
            LicenseManager.CurrentContext = runTime;
            var result = DialogResult.None;
            string listed = null;
            // Records each item with its tick, unticks Capitals and clicks Done, which must return
            // OK and save the enabled flags.
            Dialogs.Answer(() => result = form.ShowDialog(), f =>
            {
                var list = Dialogs.Find<CheckedListBox>(f, l => true);
                listed = string.Join(", ", list.Items.Cast<string>().Select((name, i) => name + "=" + list.GetItemChecked(i)));
                list.SelectedItem = "Capitals";
                list.SetItemChecked(list.SelectedIndex, false);
                Dialogs.Click("Done")(f);
            });

            Assert.Equal("Rivers=True, Capitals=True", listed);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { true, false }, new DataTableCollection().Select(t => t.enabled));

            // New makes a set from the selection through Map Points' form, which the test builds behind the licence.
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            form = new frmMyDataTables();
            LicenseManager.CurrentContext = runTime;
            Office.Excel.Selection = sheet.Range["A1:C4"];
            // The second answer handles frmAddData, which New opens while the first answer is
            // still running, so listed is read only after Cities is added; the list form left open
            // is then closed by Answer after more than ten quiet timer ticks.
            Dialogs.Answer(() => form.ShowDialog(), f =>
            {
                LicenseManager.CurrentContext = new DesigntimeLicenseContext();
                Dialogs.Click("New")(f);
                listed = string.Join(", ", Dialogs.Find<CheckedListBox>(f, l => true).Items.Cast<string>());
            }, add =>
            {
                LicenseManager.CurrentContext = runTime;
                Dialogs.Type("Cities", "OK")(add);
            });

            Assert.Equal("Rivers, Capitals, Cities", listed);
        }

        [Fact]
        public void SetsTravelWithTheSavedWorkbookOnItsVeryHiddenSheet()
        {
            var capitals = Capitals.Set("Capitals");
            capitals.PinIcon = "Fire Pin";
            capitals.InfoboxColumns = "All Columns";
            // Non-default pin and infobox options show that these fields survive the round trip,
            // not only the range.
            capitals.Save();
            var rivers = Capitals.Set("Rivers", "$A$1:$C$3");
            rivers.enabled = false;
            rivers.Save();
            string path = Path.Combine(folder, "trip.xlsx");
            sheet.Parent.SaveAs(path);

            Office.Excel.Workbooks.Open(path);
            var loaded = new DataTableCollection();

            Assert.Equal(new[] { "Capitals", "Rivers" }, loaded.Select(t => t.name));
            var c = loaded[0];
            Assert.Equal(("Sheet1", "$A$1:$C$6", true, 0, 1, 2, "Fire Pin", "All Columns"), (c.sheet, c.dataRange, c.firstRowHeadings, c.LabelFieldId, c.latFieldId, c.lngFieldId, c.PinIcon, c.InfoboxColumns));
            Assert.False(loaded[1].enabled);
            // The stored checksum must equal one recomputed from the loaded set and the sheet's
            // current data.
            Assert.Equal(Utility.GetChecksum(c), c.Checksum);
            // xlSheetVeryHidden is a state that Excel's own Unhide command cannot reverse; only
            // code can show the sheet.
            Assert.Equal(Excel.XlSheetVisibility.xlSheetVeryHidden, WorksheetLocator.FindSheet().Visible);
        }

        [Theory]
        [InlineData(ThisAddIn.EvrovoVersion.Pro, true)]
        [InlineData(ThisAddIn.EvrovoVersion.Viewer, false)]
        public void MdtFileOfASavedWorkbookWithoutTheSheetIsImportedAndSavedIntoItOutsideTheViewer(ThisAddIn.EvrovoVersion edition, bool imported)
        {
            // The .mdt comes from the Data folder beside the test assembly and goes into the
            // add-in's data folder, where opening the workbook finds it.
            string path = Path.Combine(folder, "capitals.xlsx"), mdt = Path.Combine(AppDataLocator.GetDataFolder(), "capitals.mdt");
            sheet.Parent.SaveAs(path);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(DataSetTests).Assembly.Location), "Data", "capitals.mdt"), mdt);
            try
            {
                Office.AddIn.CurrentVersion = edition;
                Office.Excel.Workbooks.Open(path);
                Assert.Equal(imported ? new[] { "Capitals" } : new string[0], new DataTableCollection().Select(t => t.name));
            }
            finally
            {
                // Deleted even when the assertion fails, so no later test opens a workbook with
                // the file present.
                File.Delete(mdt);
            }

            // Reopening without the .mdt shows whether the import was written into the workbook
            // itself as the hidden sheet.
            Office.Excel.Workbooks.Open(path);
            Assert.Equal(imported, WorksheetLocator.HasSheet());
        }

        /// <summary>
        /// The bracketed locale tag picks the symbol, and a negative value takes the second
        /// section, so -2.0 shows as €(2.00), with the symbol ahead of the bracket.
        /// </summary>
        [Theory]
        [InlineData(1234.5, "[$$-409]#,##0.00", "$1,234.50")]
        [InlineData(-2.0, "[$\u20ac-407]0.00;([$\u20ac-407]0.00)", "\u20ac(2.00)")]
        public void NumberFormatsShowTheirCurrencySymbolBeforeTheNumber(object value, string format, string shown)
        {
            Assert.Equal(shown, Utility.GetHtmlFromExcelNumberFormat(value, format));
        }

        [Fact]
        public void LastRowAndColumnUsedOfAnEmptySheetAreZero()
        {
            // A blank workbook reports 0 for both; the capitals sheet ends at row 6, column 3.
            Excel.Worksheet empty = Office.Excel.Workbooks.Add().ActiveSheet;
            Assert.Equal((0, 0), (Utility.GetLastRowUsed(empty), Utility.GetLastColumnUsed(empty)));
            Assert.Equal((6, 3), (Utility.GetLastRowUsed(sheet), Utility.GetLastColumnUsed(sheet)));
        }

        /// <summary>
        /// Only an absolute address with headings moves its start down a row: $A$1:$D$20 becomes
        /// $A$2:$D$20, while relative A1:D20 stays as it is.
        /// </summary>
        [Theory]
        [InlineData("$A$1:$D$20", true, "$A$2:$D$20")]
        [InlineData("$A$1:$D$20", false, "$A$1:$D$20")]
        [InlineData("A1:D20", true, "A1:D20")]
        public void RealDataRangeStartsBelowTheHeadingsOfAnAbsoluteAddress(string range, bool headings, string data)
        {
            Assert.Equal(data, new EvrovoDataTable { dataRange = range, firstRowHeadings = headings }.RealDataRange);
        }

        /// <summary>
        /// A1:F25 gives 25, adding $A$1:$D$20 gives 45, and with a whole-column A:F in the list the
        /// total is expected to be 0.
        /// </summary>
        [Theory]
        [InlineData(25, "A1:F25")]
        [InlineData(45, "A1:F25", "$A$1:$D$20")]
        [InlineData(0, "A1:F25", "A:F")]
        public void EnabledRangeTotalAddsTheRowNumberEndingEachEnabledRange(int total, params string[] ranges)
        {
            var tables = new DataTableCollection();
            tables.AddRange(ranges.Select(r => new EvrovoDataTable { dataRange = r }));
            // A disabled set ending at row 500 is added to every case and must add nothing to the
            // total.
            tables.Add(new EvrovoDataTable { dataRange = "A1:F500", enabled = false });

            Assert.Equal(total, tables.EnabledRangeTotal());
        }

        [Fact]
        public void NamesMatchIgnoringCaseAndSaveAllWritesTheListOverTheSheet()
        {
            Capitals.Set("Capitals").Save();
            Capitals.Set("Rivers").Save();
            var tables = new DataTableCollection();

            Assert.True(tables.ContainsTable("CAPITALS"));
            Assert.False(tables.ContainsTable("Lakes"));
            // Only the object in memory changes here; RemoveByName rewrites the sheet at once,
            // before SaveAll, so Saved already shows only Rivers.
            tables.FindByName("rivers").enabled = false;
            tables.RemoveByName("capitals");
            Assert.Equal(new object[] { "Rivers" }, Capitals.Saved());
            tables.SaveAll();
            Assert.Equal(new object[] { false }, Capitals.Saved(2));

            // A numeric name, which the sheet keeps as a number, loads and is found by its text.
            Capitals.Set("2024").Save();
            // Reloading gives the name as the text 2024 although the sheet holds a number, and
            // RemoveByName finds it by that text.
            tables = new DataTableCollection();
            Assert.Equal(new[] { "Rivers", "2024" }, tables.Select(t => t.name));
            tables.RemoveByName("2024");
            Assert.Equal(new object[] { "Rivers" }, Capitals.Saved());
        }

        [Fact]
        public void LoadGivesDefaultsForBlankOptionCellsAndDropsARowThatFailsToLoad()
        {
            foreach (var name in new[] { "Capitals", "Broken", "Rivers" })
            {
                Capitals.Set(name).Save();
            }
            var hidden = WorksheetLocator.FindSheet();
            // Columns 13 to 17 of the first saved row are blanked; the load must fall back to the
            // defaults asserted last.
            for (int column = 13; column <= 17; column++)
            {
                hidden.Cells[1, column].Value = null;
            }
            // Row 2 is Broken; text in its enabled column makes that row fail to load, and the
            // load also removes the row from the sheet.
            hidden.Cells[2, 2].Value = "yes";

            var tables = new DataTableCollection();

            Assert.Equal(new[] { "Capitals", "Rivers" }, tables.Select(t => t.name));
            Assert.Equal(new object[] { "Capitals", "Rivers" }, Capitals.Saved());
            var t0 = tables[0];
            Assert.Equal((true, "", true, 0, true), (t0.DisplayInfobox, t0.InfoboxColumns, t0.ClickToDataRow, t0.ClickHyperlinkColumn, t0.AllowPinDrag));
        }

        [Fact]
        public void ChecksumChangesWhenALatitudeChanges()
        {
            var set = Capitals.Set("Capitals");
            string before = Utility.GetChecksum(set);

            Assert.Equal(before, Utility.GetChecksum(set));
            // Cell B3 is Oslo's latitude, so the checksum follows the set's data and not just its
            // settings.
            sheet.Cells[3, 2] = "60";
            Assert.NotEqual(before, Utility.GetChecksum(set));
        }
    }
}

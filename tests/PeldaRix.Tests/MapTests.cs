/*
 * Exercises the map ribbon commands against a fresh Excel workbook per test. The tests assert on
 * cell colours, ribbon state, document properties, files written and the dialogs that open. Each
 * test gets its own workbook through the field initialiser. Dispose restores the licence context,
 * edition, pins mode and heatmap selections that a test may have changed. Several commands stop
 * part-way where the map pane or page cannot be built, and the tests check the work done before
 * that point.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix.Tests
{
    public class MapTests : IDisposable
    {
        /// <summary>
        /// Captured at construction so Dispose can restore it after a test switches to the
        /// design-time context.
        /// </summary>
        private readonly LicenseContext runTime = LicenseManager.CurrentContext;
        private readonly Excel.Workbook workbook = Office.Excel.Workbooks.Add();

        /// <summary>
        /// Excel's Worksheets collection is 1-based, so this is the first sheet of this test's
        /// workbook.
        /// </summary>
        private Excel.Worksheet Sheet => workbook.Worksheets[1];

        public void Dispose()
        {
            LicenseManager.CurrentContext = runTime;
            Office.AddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Viewer;
            Office.Ribbon.ShowPins(true);
            // Every test starts from index 2 for both lists; the test at 259 moves the size to 5.
            Office.Ribbon.Heatmapsize.SelectedItemIndex = Office.Ribbon.HeatmapIntensity.SelectedItemIndex = 2;
        }

        [Fact]
        public void SheetMapColoursARowThatDoesNotParseRedInBothCells()
        {
            // Row 1 is a valid pair and row 2 has a latitude that does not parse, so only row 2
            // should be marked.
            Sheet.Range["A1"].Value = "51.5";
            Sheet.Range["B1"].Value = "-0.12";
            Sheet.Range["A2"].Value = "north";
            Sheet.Range["B2"].Value = "2.35";
            Office.Excel.Selection = Sheet.Range["A1:B2"];

            // The markers are written into a browser on the sheet, which has no engine under Mono.
            Assert.Throws<NullReferenceException>(Office.Ribbon.ButtonShowSheetMap.PerformClick);

            Assert.Equal(Color.Red, Sheet.Range["A2"].Interior.Color);
            Assert.Equal(Color.Red, Sheet.Range["B2"].Interior.Color);
            // Row 1 parsed, so its fill is left unset.
            Assert.Null(Sheet.Range["A1"].Interior.Color);
        }

        [Fact]
        public void ClusteringToggleFlipsItsLabelAndIsKeptPerWorkbook()
        {
            // The design-time context lets licensed classes be built during the reload, as the
            // provider test in the licence tests shows.
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            Office.Ribbon.cmdToggleCluster.Checked = true;

            // The reload builds the map page, which stops at its hidden map key and says so.
            Assert.Equal(new[] { "MessageBox: #32788" }, Dialogs.Answer(Office.Ribbon.cmdToggleCluster.PerformClick));

            // The click turned Checked from true to off, so clustering is now off for this
            // workbook.
            Assert.False(Office.AddIn.Clustering);
            Assert.Equal("dfQCgUDMiAfnVuj6YRwT", Office.Ribbon.cmdToggleCluster.Label);
            // A new workbook starts with clustering on, and reactivating the first brings back its
            // off state, so the setting follows the active workbook.
            Office.Excel.Workbooks.Add();
            Assert.True(Office.AddIn.Clustering);
            workbook.Activate();
            Assert.False(Office.AddIn.Clustering);
        }

        [Fact]
        public void PinsAndHeatmapAreExclusiveAndEachShowsItsOwnControls()
        {
            // False selects the heatmap: its toggle and the AddIn flag turn on, the size and
            // intensity lists show, and the cluster toggle hides. True reverses all of these.
            Office.Ribbon.ShowPins(false);

            Assert.True(Office.Ribbon.ToggleHeatmap.Checked && Office.AddIn.Heatmap);
            Assert.True(Office.Ribbon.Heatmapsize.Visible && Office.Ribbon.HeatmapIntensity.Visible);
            Assert.False(Office.Ribbon.cmdToggleCluster.Visible);
            Office.Ribbon.ShowPins(true);
            Assert.False(Office.Ribbon.ToggleHeatmap.Checked || Office.AddIn.Heatmap);
            Assert.False(Office.Ribbon.Heatmapsize.Visible || Office.Ribbon.HeatmapIntensity.Visible);
            Assert.True(Office.Ribbon.cmdToggleCluster.Visible);
        }

        [Fact]
        public void SavedMapsListsTheFilesOfTheSavedMapsFolder()
        {
            // The form lists the folder when it opens, so the file is written first.
            File.WriteAllText(Path.Combine(AppDataLocator.GetSavedMapsFolder(), "Depots.html"), "<html></html>");
            string[] listed = null;

            Dialogs.Answer(Office.Ribbon.ButtonSavedMaps.PerformClick, form =>
            {
                // The handler reads the list before closing the form, because Answer returns only
                // the names of the windows.
                listed = ((frmMyMap)form).cmbSavedMaps.Items.Cast<string>().ToArray();
                form.Close();
            });

            Assert.Contains("Depots.html", listed);
        }

        [Fact]
        public void SaveSettingsWritesTheViewIntoDocumentPropertiesUntilItReachesThePane()
        {
            // These ribbon values, set before saving, are what the properties must hold
            // afterwards.
            Office.Ribbon.Heatmapsize.SelectedItemIndex = 5;
            Office.Ribbon.cmdToggleCluster.Checked = true;

            // Empty means no dialog opened during the save.
            Assert.Empty(Dialogs.Answer(Office.Ribbon.ButtonSaveSettings.PerformClick));

            Assert.Equal("5", Utility.GetDocumentProperty("dfQCgUDMiAZGZjutZsfdc4"));
            Assert.Equal("True", Utility.GetDocumentProperty("dfQCgUDMiAZTmeq6eb1W"));
            // The pane's size comes next, and the pane cannot be built (its settings have hidden names).
            Assert.Null(Utility.GetDocumentProperty("dfQCgUDMiAZEO/OvpdVOquR0Rw"));
        }

        [Fact]
        public void PdfExportWritesTheTitledMapCopyToTheDesktop()
        {
            var desktop = AppDataLocator.GetDesktopPath();
            // Files already on the desktop are excluded, so Single finds just the one this export
            // writes.
            var before = Directory.GetFiles(desktop, "MapCopy-*.pdf");

            var seen = Dialogs.Answer(Office.Ribbon.ButtonExportPdf.PerformClick, Dialogs.Type("Depots in May", "OK"));

            // The map pane can't be built here, so no image reaches the clipboard, and the user is told.
            Assert.StartsWith("MessageBox: Object reference not set", seen.Last());
            var pdf = Directory.GetFiles(desktop, "MapCopy-*.pdf").Except(before).Single();
            var reader = new PdfReader(pdf);
            Assert.Equal(1, reader.NumberOfPages);
            // PDF content streams write text strings in parentheses, so the title appears as
            // (Depots in May) in the raw page bytes.
            Assert.Contains("(Depots in May)", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1)));
        }

        [Fact]
        public void GpxImportStopsAtItsHiddenFileFilter()
        {
            // The count taken before the click shows that no sheet is added when the import stops.
            int sheets = workbook.Worksheets.Count;

            // The open dialog's filter is a hidden string, which the dialog refuses before it opens.
            Assert.Throws<ArgumentException>(Office.Ribbon.ButtonImportGpx.PerformClick);
            Assert.Equal(sheets, workbook.Worksheets.Count);
        }

        [Fact]
        public void LoadmapRefusesLiteOverItsLimitWithoutChecksumProperties()
        {
            Office.AddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Lite;
            // Rows 1 to 301 make 301 rows, one over the 300 that Lite allows, and Save stores the
            // table so that loadmap finds it.
            new EvrovoDataTable { name = "Big", sheet = Sheet.Name, workbook = workbook.Name, dataRange = "$A$1:$B$301", latFieldId = 0, lngFieldId = 1 }.Save();

            // With no checksum properties in the workbook, the only dialog is the refusal message.
            Assert.Equal(new[] { "MessageBox: dfQCgUDMiAvX56c7cVnEQWgY" }, Dialogs.Answer(Office.Ribbon.loadmap));
        }

        [Fact]
        public void ConvertToJSWritesNumbersWithADecimalPointUnderACommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator and a point for thousands, so "1.234,5"
            // reads as 1234.5, and ConvertToJS must still write it with a decimal point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("52.25", Utility.ConvertToJS("52,25"));
                Assert.Equal("1234.5", Utility.ConvertToJS("1.234,5"));
            }
            finally
            {
                // Restored in finally so that a failed assertion cannot leave the German culture
                // on the thread for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

/*
 * Handles the ribbon's button events for an Excel add-in that plots worksheet rows on a map shown
 * in a web browser control. Most map paths run through loadmap. It checks row limits and per-table
 * checksums for the Lite and Viewer editions, asks a MyMap object how many rows to plot, and
 * registers CheckReturnedResult as the callback that passes the returned HTML to ShowMapHtml for
 * the task pane browser. Toggle state for pins, heatmap, clustering and map visibility lives in
 * ribbon controls and is mirrored into AddInHost.ThisAddIn, so handlers update those controls
 * before calling loadmap. Export handlers first call Export.captureImage, then read the image from
 * the clipboard or paste it into another Office application.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;
using Range = Microsoft.Office.Interop.Excel.Range;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
namespace PeldaRix
{
    using AddInHost = global::AddInHost.AddInHost;
    public partial class EvrovoRibbon
    {
        /// <summary>
        /// Browser control placed on the first worksheet by ShowSheetMap_Click; the previous
        /// instance is removed from the sheet's controls before a new one is added.
        /// </summary>
        private System.Windows.Forms.WebBrowser browser;
        public bool firstMap;

        /// <summary>
        /// Runs when the ribbon loads: it sets the starting heatmap drop-down selections and passes
        /// the saved geocoding key to bingstuff.CheckKey. Any failure is swallowed so that a load
        /// problem does not stop the ribbon from appearing.
        /// </summary>
        private void EvrovoRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            try{
                // Index 2 is the third item; InitializeComponent adds seven items labelled 1 to 7
                // to each drop-down, so both start at 3.
                Heatmapsize.SelectedItemIndex = 2;
                HeatmapIntensity.SelectedItemIndex = 2;
                bingstuff.CheckKey(PeldaRix.Properties.Settings.Default.BMKey);
                    
            }catch { 
            
            }
        }
        /// <summary>
        /// Embeds a map directly on the first worksheet of the active workbook, at position (400,
        /// 0) with size 600 by 600, instead of in the task pane. The HTML is built from the current
        /// selection, written into a blank page, and also saved through
        /// AppDataLocator.WriteMapHtml.
        /// </summary>
        private void ShowSheetMap_Click(object sender, RibbonControlEventArgs e)
        {
            Worksheet xlw = AddInHost.GetApplicationFactory().GetVstoObject(AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[1]);
            // Removing the earlier browser first keeps repeated clicks from leaving older browser
            // controls on the sheet.
            xlw.Controls.Remove(browser);
            browser = new System.Windows.Forms.WebBrowser();
            xlw.Controls.AddControl(browser, 400, 0, 600, 600, "browser");
            string mapHtml = BuildMapHtml();
            // Navigating to about:blank gives the control a Document to write into, and
            // Document.Write then fills that blank page with the generated HTML.
            browser.Navigate("about:blank");
            browser.Document.Write(mapHtml);

            browser.Refresh();

            AppDataLocator.WriteMapHtml(mapHtml);
        }
        /// <summary>
        /// Assembles a complete HTML page that loads the Google Maps JavaScript API. The page
        /// defines a geocodeAddress helper that places a marker at a given latitude and longitude
        /// on the shared map variable, and an initialize function run on body load. initialize
        /// creates the map centred at 42.3425, -71.0979 with zoom 10, then runs the marker scripts
        /// from BuildMarkersFromSelection in order.
        /// </summary>
        private string BuildMapHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<html> <head> <meta charset=\"utf-8\"> <title>EvroVo</title>");
            sb.AppendLine("<script src=\"https://maps.googleapis.com/maps/api/js\"></script>");
            sb.AppendLine("<script type=\"text/javascript\">");
            sb.AppendLine("var map;");
            sb.AppendLine("function geocodeAddress(Latitude, Longitude) {");
            sb.AppendLine("var myLatlng = new google.maps.LatLng(Latitude, Longitude);");
            sb.AppendLine("return new google.maps.Marker({");
            sb.AppendLine("position: myLatlng,");
            sb.AppendLine("map: map");
            sb.AppendLine("});");
            sb.AppendLine("}");
            sb.AppendLine("function initialize() {");
            sb.AppendLine("map = new google.maps.Map(document.getElementById(\"geoMap\"), { center: new google.maps.LatLng(42.3425, -71.0979), zoom: 10, mapTypeId: google.maps.MapTypeId.ROADMAP });");
            // The marker scripts go inside initialize so that they run after map has been
            // assigned; geocodeAddress reads that global when it creates each marker.
            sb.Append(BuildMarkersFromSelection());
            sb.AppendLine("}");
            sb.AppendLine("</script>");
            sb.AppendLine("</head>");
            sb.AppendLine("<body onload=\"initialize();\">");
            sb.AppendLine("   <div id=\"geoMap\"></div>");
            sb.AppendLine("  </body>");
            sb.AppendLine("</html>");
            return sb.ToString();
        }
        /// <summary>
        /// Returns one immediately invoked JavaScript function that creates a marker and an info
        /// window reading 'Record' plus the record number, and opens the window when the marker is
        /// clicked. Wrapping each marker in its own function gives each click listener its own
        /// infowindow variable. The arguments are spliced in as raw text, so Latitude and Longitude
        /// must already be numeric strings; for example 42.1, -71.2 and 3 yield
        /// geocodeAddress(42.1,-71.2) and content 'Record 3'.
        /// </summary>
        private string BuildMarkerScript(string Latitude, string Longitude, string RecordNumber)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("(function(record) { var marker = geocodeAddress(" + Latitude + "," + Longitude + "); ");
            sb.AppendLine("var infowindow = new google.maps.InfoWindow({ content: 'Record " + RecordNumber + "' });");
            sb.AppendLine("google.maps.event.addListener(marker, 'click', function() {");
            sb.AppendLine("infowindow.open(map, marker);");
            sb.AppendLine("});");
            sb.AppendLine("}");
            sb.AppendLine(")(" + RecordNumber + "); ");
            return sb.ToString();
        }
        /// <summary>
        /// Walks each row of the current Excel selection, reading latitude from the selection's
        /// first column and longitude from its second. It appends one marker script per row whose
        /// values convert to double; a row whose conversion throws has both cells coloured red
        /// instead of being mapped. The record number is the row's 1-based position within the
        /// selection, not the worksheet row, so a selection starting at sheet row 10 labels that
        /// row 'Record 1'.
        /// </summary>
        private string BuildMarkersFromSelection()
        {
            StringBuilder markerScripts = new StringBuilder();
  
            Worksheet xlw = AddInHost.GetApplicationFactory().GetVstoObject(AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[1]);
            Range rowsSelected = AddInHost.ThisAddIn.Application.Selection;
            for (int i = 1; i <= rowsSelected.Rows.Count; i++)
            {

                try
                {
                    // Cells[i, 1] on a Range is relative to the range's top-left cell, so column 1
                    // is the selection's first column wherever the selection sits on the sheet.
                    string Latitude = Convert.ToString(rowsSelected.Cells[i, 1].Value);
                    string Longitude = Convert.ToString(rowsSelected.Cells[i, 2].Value);
                    Convert.ToDouble(Latitude);
                    Convert.ToDouble(Longitude);
                    if (Latitude == null | Longitude == null)
                    {
                        ((Range)rowsSelected.Cells[i, 1]).Interior.Color = System.Drawing.Color.Red;
                        ((Range)rowsSelected.Cells[i, 2]).Interior.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        markerScripts.Append(BuildMarkerScript(Latitude, Longitude, i.ToString()));
                    }
                }
                catch
                {
                    ((Range)rowsSelected.Cells[i, 1]).Interior.Color = System.Drawing.Color.Red;
                    ((Range)rowsSelected.Cells[i, 2]).Interior.Color = System.Drawing.Color.Red;
                }

            }
            return markerScripts.ToString();

        }

 

        /// <summary>
        /// Returns the EvroVo folder under the roaming application-data folder, creating it first
        /// if it does not exist so callers can write into the returned path directly.
        /// </summary>
        public  string GetUserDataPath()
        {
           string strAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            strAppDataDir = Path.Combine(strAppDataDir, "EvroVo");
            if (!System.IO.Directory.Exists(strAppDataDir))
            {
                System.IO.Directory.CreateDirectory(strAppDataDir);
            }
            return strAppDataDir;
        }
        /// <summary>
        /// Lists the bare file names found in the saved-maps folder in the frmMyMap combo box and
        /// shows the form modally. GetFiles without options lists only top-level files, not those
        /// in subfolders.
        /// </summary>
        private void OpenSavedMaps_Click(object sender, RibbonControlEventArgs e)
        {
            frmMyMap savedMapsForm = new frmMyMap();
            DirectoryInfo info = new DirectoryInfo(AppDataLocator.GetSavedMapsFolder());
            foreach (FileInfo file in info.GetFiles())
                savedMapsForm.cmbSavedMaps.Items.Add(file.Name);
            savedMapsForm.ShowDialog();
        }
        /// <summary>
        /// Lets the user register the current selection as a data range for mapping. It continues
        /// only when CheckLicense passes and a workbook is open, and it stops if
        /// Utility.IsActionAllowedForVersion rejects the current enabled range total together with
        /// the selection's row count. When frmAddData returns OK, clustering is switched on in the
        /// ribbon and in ThisAddIn, the map is reloaded, and ThisAddIn reloads its ranges.
        /// </summary>
        private void AddData_Click(object sender, RibbonControlEventArgs e)
        {
            // This runs before any license or workbook check, so it happens even when the handler
            // then does nothing else.
            AddInHost.ThisAddIn.monitize();

            try
            {
                // The && short-circuits, so CheckLicense, which may show a dialog, runs first, and
                // the workbook count is read only if it returns true.
                if (CheckLicense() && AddInHost.ThisAddIn.Application.Workbooks.Count > 0)
                {
                    Worksheet xlw = AddInHost.GetApplicationFactory().GetVstoObject(AddInHost.ThisAddIn.Application.ActiveWorkbook.ActiveSheet);
                    Microsoft.Office.Interop.Excel.Range rowsSelected = AddInHost.ThisAddIn.Application.Selection;
                    if (!Utility.IsActionAllowedForVersion(new Data.DataTableCollection().EnabledRangeTotal(), rowsSelected.Rows.Count))
                    {

                        return;
                    }
                    frmAddData frmdata = new frmAddData();

                    frmdata.SelectedData = rowsSelected;
                    frmdata.sheet = xlw.Name;
                    frmdata.workbook = AddInHost.ThisAddIn.Application.ActiveWorkbook.Name;
                    if (frmdata.ShowDialog() == DialogResult.OK)
                    {
                        // The chained assignment sets ThisAddIn.Clustering and the toggle
                        // together, so the next loadmap sees clustering on and the button matches.
                        cmdToggleCluster.Checked = AddInHost.ThisAddIn.Clustering = true;
                        loadmap();
                        AddInHost.ThisAddIn.loadRanges();
                    }

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Opens the data-table manager after the same license and workbook checks as
        /// AddData_Click, passing 0 as the new row count because no rows are being added. After an
        /// OK result the map is reloaded only if the map toggle is on, so a hidden map is not
        /// redrawn.
        /// </summary>
        private void OpenData_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                if (CheckLicense() && AddInHost.ThisAddIn.Application.Workbooks.Count > 0)
                {
                    if (!Utility.IsActionAllowedForVersion(new Data.DataTableCollection().EnabledRangeTotal(), 0))
                    {
                        return;
                    }
                    frmMyDataTables frmTables = new frmMyDataTables();
                    if (frmTables.ShowDialog() == DialogResult.OK)
                    {

                        if (ToggleMapVisible.Checked)
                        {
                            loadmap();
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Progress window that loadmap shows for large maps and that CheckReturnedResult closes;
        /// it stays null until a load of more than 5000 rows happens.
        /// </summary>
        Progress progr;
        /// <summary>
        /// Central map rebuild used by most handlers. For the Lite edition with more than 300
        /// enabled rows, or Viewer with more than 100, it requires document checksum properties
        /// that match Utility.GetEvrovoChecksum and a stored checksum on each table that matches
        /// Utility.GetChecksum, and it returns early with a message otherwise. It then gets the row
        /// count from MyMap, shows a progress window above 5000 rows, registers the callback,
        /// starts LoadMap and enables the six export buttons.
        /// </summary>
        public void loadmap()
        {
            try
            {
                string tryAgain = "cXxsG7GLW0FyCPEYqibYQj33dADx6JWaHlFMu83AjYcR7lYEfNhRXl32LvsDZKA55/p0Vsi9L/x8SupDmiM/530WwM3xa7bg/Y7LqWVOenxWfltfa8+kdZq0pLwtXs820vW2rMyuna+TMIoa5B6eUKkLibeqrTVCVqTNf/44qd58mNytc/B6tuPM2PZQWf8Nrh1b5df8nOpZ4Qol";
                // tryAgain is a template: {0} becomes the edition name and {1} the row limit for
                // that edition, so in Lite {1} becomes 300 and in any other edition it becomes
                // 100.
                tryAgain = tryAgain.Replace("{0}", AddInHost.ThisAddIn.GetVersionName());
                tryAgain = tryAgain.Replace("{1}", (AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Lite ? 300 : 100).ToString(""));
                Data.DataTableCollection tables = new Data.DataTableCollection();
                // Rows up to the edition limit skip every checksum check; a Lite workbook with 300
                // enabled rows maps directly, while one with 301 rows must pass them. Editions
                // other than Lite and Viewer are not checked here at all.
                if ((AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Lite && tables.EnabledRangeTotal() > 300) || (AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Viewer && tables.EnabledRangeTotal() > 100))
                {
                    //check checksums

                    if (Utility.GetDocumentProperty("dfQCgUDMiAshedKbGt") == null)
                    {
                        MessageBox.Show("dfQCgUDMiAvX56c7cVnEQWgY", "EvroVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The two document properties are concatenated and compared with the
                    // workbook-level checksum. On a mismatch the user gets a Yes/No prompt,
                    // Process.Start runs the fixed target on Yes, and either answer ends the
                    // method without drawing.
                    if (Utility.GetDocumentProperty("dfQCgUDMiAshedKbGt") + Utility.GetDocumentProperty("dfQCgUDMiAshedWxdV") != Utility.GetEvrovoChecksum())
                    {
                        if (MessageBox.Show(tryAgain, "EvroVo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Process.Start("dfQCgUDMiAUhARuoqzsemjfFKxaREX41xelxcxcK6PjfQUuOqOXZ");
                        }
                        return;
                    }
                    // The first table whose checksum is missing, empty or different from the
                    // recomputed one ends the method, so later tables are not checked and no map
                    // is drawn.
                    foreach (EvrovoDataTable dt in tables)
                    {
                        if (dt.Checksum == null || dt.Checksum == "")
                        {
                            MessageBox.Show("dfQCgUDMiAvX56c7cVnEQWgY", "EvroVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (dt.Checksum != Utility.GetChecksum(dt))
                        {

                            if (MessageBox.Show(tryAgain, "EvroVo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start("dfQCgUDMiAUhARuoqzsemjfFKxaREX41xelxcxcK6PjfQUuOqOXZ");
                            }
                            return;
                        }

                    }

                }
                MyMap myMap = new MyMap();

                int rowstomap = 0;
                // A failure while counting rows is shown to the user but does not stop the load;
                // rowstomap stays 0 and LoadMap is still called with it.
                try
                {
                    rowstomap = myMap.rowsToPlot();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // Only loads of more than 5000 rows get a progress window; for example, 5000 rows
                // shows none and 5001 rows shows one with the count in its label.
                if (rowstomap > 5000)
                {
                    progr = new Progress();
                    progr.label2.Text = "G7AP7xMJlqhl0A24SenZQjb07UblA0+bslFIi9KunbVG12gzWFDLaArKROIrO/HHWq79vIyJ26eyG9zFme9ObVDdwcU=" + rowstomap.ToString() + "G7AP7xMJlqhl0A24SenZQjb07UblA0+bslFIi9KunbVG01E8kZssKEtQbqBM";
                    progr.Show();

                }

                // Setting the callback before LoadMap lets the HTML it produces reach
                // CheckReturnedResult and then ShowMapHtml.
                myMap.ReturnResultDelegate = new ReturnResult(CheckReturnedResult);
                myMap.LoadMap(rowstomap);
                // The export buttons are enabled once a load has started, since each export
                // handler captures the map currently shown.
                ButtonPrintMap.Enabled = true;
                ButtonExportOutlook.Enabled = true;
                ButtonExportImage.Enabled = true;
                ButtonExportPowerPoint.Enabled = true;
                ButtonExportWord.Enabled = true;
                ButtonExportPdf.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void Refresh_Click(object sender, RibbonControlEventArgs e)
        {
            RefreshMap();
        }

        /// <summary>
        /// Public wrapper around loadmap that lets other classes trigger a reload.
        /// </summary>
        public void RefreshMap()
        {
            loadmap();
        }

        /// <summary>
        /// Writes finished map HTML into the task pane browser with script error dialogs
        /// suppressed, and exposes this ribbon object to page script through ObjectForScripting. It
        /// then shows the task pane and saves the HTML with AppDataLocator.WriteMapHtml. Errors are
        /// swallowed, so the caller gets no signal that display failed.
        /// </summary>
        private void ShowMapHtml(string html)
        {
            try
            {
                Console.WriteLine("cc0L0hB8JR+aKhP5JTgKigZjZjpJkIDgDAYh8327Mi4=");

                AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.ScriptErrorsSuppressed = true;
                AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Navigate("about:blank");

                AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Document.Write(html);
                AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Refresh();
                // ObjectForScripting lets JavaScript in the page reach public members of this
                // object through window.external.
                AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.ObjectForScripting = this;

                AddInHost.ThisAddIn.TaskPane.Visible = true;

                AppDataLocator.WriteMapHtml(html);

            }
            catch
            {
            }
        }
        #region   delegate implementation
        /// <summary>
        /// Callback that MyMap invokes with the generated HTML; it closes the progress window
        /// before displaying the map. progr is null when no large load has happened, and the try
        /// keeps that case, or an already closed window, from stopping the display.
        /// </summary>
        public void CheckReturnedResult(string html)
        {
            try
            {
                progr.Close();
            }
            catch
            {
            }
            ShowMapHtml(html);
        }
        #endregion
        /// <summary>
        /// Applies the map toggle's state: task pane visibility and all six export buttons follow
        /// ToggleMapVisible.Checked, and turning it on also reloads the map. The toggle is read
        /// through the ribbon instance registered with AddInHost, while the buttons set here are
        /// this instance's fields.
        /// </summary>
        public void ToggleMap()
        {
            AddInHost.ThisAddIn.TaskPane.Visible = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            ButtonPrintMap.Enabled = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            ButtonExportOutlook.Enabled = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            ButtonExportImage.Enabled = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            ButtonExportPowerPoint.Enabled = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            ButtonExportWord.Enabled = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            ButtonExportPdf.Enabled = AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked;
            if (AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked)
            {
                loadmap();
            }
        }
        /// <summary>
        /// Click handler for the map toggle; by the time Click runs, the toggle's Checked value has
        /// already changed, so ToggleMap sees the new state.
        /// </summary>
        public void cmdToggleMap_Click(object sender, RibbonControlEventArgs e)
        {
            ToggleMap();
        }
        /// <summary>
        /// Opens the geocoding form for the current selection after the license, workbook and key
        /// checks. A selection over the edition limit (300 rows for Lite, 100 for Viewer), or over
        /// 3000 rows in any edition, gets an information message instead of the form. For example,
        /// a Lite user selecting 301 rows sees the limit message, and a user of another edition
        /// selecting 3001 rows sees the 3000-row message.
        /// </summary>
        private void Geocode_Click(object sender, RibbonControlEventArgs e)
        {
            AddInHost.ThisAddIn.monitize();
            if (CheckLicense() && AddInHost.ThisAddIn.Application.Workbooks.Count > 0)
            {
                try
                {
                    // A failing key stops here with a warning before the selection is read.
                    if (!bingstuff.CheckKey(PeldaRix.Properties.Settings.Default.BMKey))
                    {
                        MessageBox.Show("dfQCgUDMiAgC179P/LD9OGWTn0Z2huXQyZNU1hbMoQM=", "EvroVo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Worksheet xlw = AddInHost.GetApplicationFactory().GetVstoObject(AddInHost.ThisAddIn.Application.ActiveWorkbook.ActiveSheet);
                    Microsoft.Office.Interop.Excel.Range rowsSelected = AddInHost.ThisAddIn.Application.Selection;
                    // && binds tighter than ||, so this reads as (Lite and over 300 rows) or
                    // (Viewer and over 100 rows).
                    if (AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Lite && rowsSelected.Rows.Count > 300 || AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Viewer && rowsSelected.Rows.Count > 100)
                    {
                        MessageBox.Show("dfQCgUDMiBR8Ym5tP2b335ThvM3a/c2CnkETvNKn/v38yl3Hx2Ek9M44feb7CcgrU1iFqw==" + Convert.ToString(rowsSelected.Rows.Count) + "dfQCgUDMiBxTBkdK/mgRkbQdxzM0E589VKED4nOE9rG7jN83AjYc2C6GKNonTEgaybyLXvdg==" + AddInHost.ThisAddIn.GetVersionName() + "dfQCgUDMiBdCKqpyZc3avG9gqz6hFrw4zJ0b7nDciTN2+XKYZAIaIqbkEFpLdC6WdRWPv535KP41Ep8LI+FOpmdaq1kLXY0lhi00D9JU7jPEg4OBQL6v9v+Y5GQpKtZC" + (AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Lite ? 300 : 100).ToString("") + "dfQCgUDMiBRGOD98DyzzPugPRtbHTve5QxF1HrDAj1I9SB1gSvBT", "EvroVo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (rowsSelected.Rows.Count > 3000)
                    {

                        MessageBox.Show("dfQCgUDMiBR8Ym5tP2b335ThvM3a/c2CnkETvNKn/v38yl3Hx2Ek9M44feb7CcgrU1iFqw==" + Convert.ToString(rowsSelected.Rows.Count) + "dfQCgUDMiBRGODKBBRX1ekhLjlsCFRqfzk6qAdELrg==" + (3000).ToString("") + "dfQCgUDMiBaWto9BqmY4vluYnpqxwS6XXKMxMajRh2KAkVt5eQ==", "EvroVo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    else
                    {
                        GeoForm frmGeoLoc = new GeoForm();
                        frmGeoLoc.GeoSelectedData = (Range)rowsSelected;
                        frmGeoLoc.Geosheet = xlw.Name;
                        frmGeoLoc.Geoworkbook = AddInHost.ThisAddIn.Application.ActiveWorkbook.Name;
                        frmGeoLoc.ShowDialog();
                    }

                }
                catch
                {

                }

            }
        }
        /// <summary>
        /// Shows a fixed message in a plain message box.
        /// </summary>
        private void ShowMessage_Click(object sender, RibbonControlEventArgs e)
        {
            MessageBox.Show("dfQCgUDMiAsyZcMQNeqp6As2cP5SnbqTbr3aM5uatoaaAwdB8b+4TY3dXdtW");
        }
        /// <summary>
        /// Stores the ribbon's toggle states and heatmap drop-down indexes as text through
        /// Utility.SetDocumentProperty. It also stores ThisAddIn.CurLatLng and the task pane's dock
        /// position, width and height. Booleans become "True" or "False" and indexes become digits,
        /// so a size index of 2 is stored as "2".
        /// </summary>
        public void SaveSettings()
        {
            Utility.SetDocumentProperty("dfQCgUDMiAasN", AddInHost.GetRibbonHost().EvrovoRibbon.ToggleMapVisible.Checked.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAZEPQdc", AddInHost.GetRibbonHost().EvrovoRibbon.ToggleHeatmap.Checked.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAaN2Sm", AddInHost.GetRibbonHost().EvrovoRibbon.ToggleLegend.Checked.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAZTmeq6eb1W", AddInHost.GetRibbonHost().EvrovoRibbon.cmdToggleCluster.Checked.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAaNd6i7G+tvyI", AddInHost.GetRibbonHost().EvrovoRibbon.ToggleHeatOverlay.Checked.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAZGZjutZsfdc4", AddInHost.GetRibbonHost().EvrovoRibbon.Heatmapsize.SelectedItemIndex.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAaMlbSt3c2DZ6bi", AddInHost.GetRibbonHost().EvrovoRibbon.HeatmapIntensity.SelectedItemIndex.ToString());
            
            Utility.SetDocumentProperty("dfQCgUDMiAaAg+KdGhhw+4", AddInHost.ThisAddIn.CurLatLng);
            Utility.SetDocumentProperty("dfQCgUDMiAZEO/OvpdVOquR0Rw", AddInHost.ThisAddIn.TaskPaneValue.DockPosition.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAaxYgExJUGzSsYw3VBag==", AddInHost.ThisAddIn.TaskPaneValue.Width.ToString());
            Utility.SetDocumentProperty("dfQCgUDMiAaxYgRRHEjjIJUICaRkDg==", AddInHost.ThisAddIn.TaskPaneValue.Height.ToString());
            


        }
        /// <summary>
        /// Stores the settings, then asks whether to save the workbook; the active workbook is
        /// saved only when the user answers Yes.
        /// </summary>
        private void SaveSettings_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                SaveSettings();



                if(MessageBox.Show("dfQCgUDMiAdHe/rEa3jaBVYCvGd1HrqVI6UQtltJaeb46yzrqC0uKDq87Q==","EvroVo",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                {


                    AddInHost.ThisAddIn.Application.ActiveWorkbook.Save();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Copies the toggle's new state to ThisAddIn.Clustering, switches the button label between
        /// two fixed texts, and reloads the map so the pins are redrawn in the new clustering mode.
        /// </summary>
        private void ToggleCluster_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {

                AddInHost.ThisAddIn.Clustering = cmdToggleCluster.Checked;
                if (cmdToggleCluster.Checked)
                {
                    cmdToggleCluster.Label = "dfQCgUDMiAfnVuky9UXL";
                }
                else
                {
                    cmdToggleCluster.Label = "dfQCgUDMiAfnVuj6YRwT";

                }
                loadmap();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Calls a named script function in the task pane's current page with no arguments; any
        /// exception, such as no document being loaded, is ignored.
        /// </summary>
        private void RefreshMapScript_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Document.InvokeScript("6jmWo60SWzyRR5B6404GZw==");
            }
            catch
            {
            }
        }
        #region   Bing Implementation
        /// <summary>
        /// Runs a lookup after making sure the map is showing. If the toggle is off, it turns the
        /// toggle on, reloads the map and waits until the browser reports Complete, so the page
        /// script exists before BingSearch calls into it.
        /// </summary>
        private void BingSearch_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                if (!ToggleMapVisible.Checked)
                {
                    ToggleMapVisible.Checked = true;
                    loadmap();
                    // DoEvents keeps the UI thread processing messages so the browser can finish
                    // loading; without it this loop would block the very work it waits for.
                    while (AddInHost.ThisAddIn.TaskPaneControl1.MapBrowser.ReadyState != WebBrowserReadyState.Complete)
                        System.Windows.Forms.Application.DoEvents();
                }
                BingSearch();

            }
            catch
            {
            }
        }
        /// <summary>
        /// Looks up the text in EditBoxBingKey with the saved key through
        /// GeocodeLookup.LookupAddressFromLatLong. If the result is non-empty, it splits the result
        /// and passes the first six parts to a map script function. A result with fewer than six
        /// parts throws on indexing and is swallowed by the catch, so nothing is sent to the map.
        /// </summary>
        private void BingSearch()
        {
            try
            {
                GeocodingHelpers.GeocodeLookup geocodeLookup = new GeocodingHelpers.GeocodeLookup();
                String lookupResult = geocodeLookup.LookupAddressFromLatLong(EditBoxBingKey.Text, PeldaRix.Properties.Settings.Default.BMKey);
                if (lookupResult.CompareTo("") != 0)
                {
                    String[] resultParts = lookupResult.Split(Convert.ToChar("rPaA5A=="));
                    myScripting.MyInvokeScript("6jmWo60SWzyRR5B6404GZw7QqsKfals=", new object[] { resultParts[0], resultParts[1], resultParts[2], resultParts[3], resultParts[4], resultParts[5] });
                };
            }
            catch
            {

            }
        }
        /// <summary>
        /// Runs the same lookup as BingSearch_Click without first making sure the map is visible,
        /// so it relies on the page already being loaded.
        /// </summary>
        private void RunSearch_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                BingSearch();

            }
            catch
            {
            }
        }
        /// <summary>
        /// Makes sure a worksheet with a fixed name exists in the active workbook, then writes a
        /// fixed text into one of its cells. Looking the sheet up by name throws when it is
        /// missing, and that exception is what triggers adding a new sheet and naming it.
        /// </summary>
        private void ShowSearchBox_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {


                Microsoft.Office.Interop.Excel.Worksheet newSheet;
                try
                {

                    Worksheet existing = AddInHost.GetApplicationFactory().GetVstoObject(AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets["6jmWo60SWzyRR5B6405DmA=="]);
                }
                catch
                {
                    newSheet = AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add();
                    newSheet.Name = "6jmWo60SWzyRR5B6405DmA==";
                }
                // The sheet is fetched by name again after the try, so the existing-sheet path and
                // the new-sheet path end with the same worksheet object.
                Worksheet xlw = AddInHost.GetApplicationFactory().GetVstoObject(AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets["6jmWo60SWzyRR5B6405DmA=="]);

                xlw.Range["Krq7cA==", System.Reflection.Missing.Value].Value2 = "7Dee2BRS6GL3WlJJ9KihRVnE5y/oq3bVZqeClFD9hWqHhkMeUhxQ3YF/U46pEV3SidDyrUvEfbgi2iQXAlzEcg==";
            }
            catch
            {
            }
        }
        /// <summary>
        /// Calls a fixed script function in the map page with an empty argument array.
        /// </summary>
        private void StartTour_Click(object sender, RibbonControlEventArgs e)
        {
            myScripting.MyInvokeScript("6jmWo60SWzyRR5B6403PuSk/j8+i9LY/FOSWvY9cBIM=", new object[0]);
        }
        /// <summary>
        /// Switches between heatmap and pins: the argument is the opposite of the heatmap toggle's
        /// new state. Checking the heatmap calls ShowPins(false), which leaves pins off and the
        /// heatmap on, and then the map is reloaded in that mode.
        /// </summary>
        private void Heatmap_Click(object sender, RibbonControlEventArgs e)
        {
            AddInHost.ThisAddIn.monitize();
            ShowPins(!ToggleHeatmap.Checked);
            loadmap();
        }
        private void HeatmapScript_Click(object sender, RibbonControlEventArgs e)
        {
            myScripting.MyInvokeScript("6jmWo60SWzyRR5B6402E3SMyFWokjZUax0qRcmU04M8=", new object[0]);
        }
        /// <summary>
        /// Converts the drop-down's zero-based index to a level one higher, so index 0 gives 1 and
        /// index 6 gives 7, matching the item labels 1 to 7. Any other index, such as -1 when
        /// nothing is selected, falls back to 4. The level is then sent to the map page through
        /// myScripting.MyInvokeScript.
        /// </summary>
        private void HeatmapSize_SelectionChanged(object sender, RibbonControlEventArgs e)
        {



            int heatmapsize = 0;
            switch (Heatmapsize.SelectedItemIndex)
            {

                case 0:
                    heatmapsize = 1;
                    break;

                case 1:
                    heatmapsize = 2;
                    break;

                case 2:
                    heatmapsize = 3;
                    break;

                case 3:
                    heatmapsize = 4;
                    break;

                case 4:
                    heatmapsize = 5;
                    break;

                case 5:
                    heatmapsize = 6;
                    break;

                case 6:
                    heatmapsize = 7;
                    break;

                default:
                    heatmapsize = 4;
                    break;


            }

            myScripting.MyInvokeScript("5//CixIAWwlaAB6YzrZkIR92/I5DfUTK3EbNprQwAs2kkNsjwJDr", new object[] { heatmapsize });

        }
        /// <summary>
        /// Picks one of several fixed strings by the drop-down's index and sends it to the map page
        /// through the same script function as the size handler. An index outside 0 to 6 keeps the
        /// initial value.
        /// </summary>
        private void HeatmapIntensity_SelectionChanged(object sender, RibbonControlEventArgs e)
        {

            string intensity = "lIlRLD4M51tc6Z2g6pGmYQ==";
            switch (HeatmapIntensity.SelectedItemIndex)
            {
                case 0:
                    intensity = "nNy8EUH0UgoFFtHSB8C2";
                    break;
                case 1:
                    intensity = "lunJ1jIgp2/b+pDFNgqD";
                    break;
                case 2:
                    intensity = "lunJ1jIgp2/b+pFbRCnF";
                    break;
                case 3:
                    intensity = "lunJ1jIgp2/b+pFZQg2/";
                    break;
                case 4:
                    intensity = "lunJ1jIgp2/b+pFZQg2/";
                    break;
                case 5:
                    intensity = "lunJ1jIgp2/b+pE+7nPc";
                    break;
                case 6:
                    intensity = "lunJ1jIgp2/b+pDh2II=";
                    break;



            }

            myScripting.MyInvokeScript("5//CixIAWwlaAB6YzrZkIR92/I5DfUTK3EbNprQwAs2kkNsjwJDr", new object[] { intensity });



        }
        /// <summary>
        /// Keeps the pins and heatmap toggles mutually exclusive: pins take the given value and the
        /// heatmap the opposite. The cluster button shows only in pins mode, the two heatmap
        /// drop-downs only in heatmap mode, and ThisAddIn.Heatmap records the mode for the next
        /// load. For example, ShowPins(false) unchecks pins, checks the heatmap, hides clustering
        /// and shows both drop-downs.
        /// </summary>
        public void ShowPins(bool value)
        {
            TogglePins.Checked = value;
            ToggleHeatmap.Checked = !TogglePins.Checked;
            cmdToggleCluster.Visible = TogglePins.Checked;
            Heatmapsize.Visible = !TogglePins.Checked;
            HeatmapIntensity.Visible = !TogglePins.Checked;
            AddInHost.ThisAddIn.Heatmap = ToggleHeatmap.Checked;
        }
        /// <summary>
        /// Applies the pins toggle's new state through ShowPins and reloads the map in the
        /// resulting mode.
        /// </summary>
        private void Pins_Click(object sender, RibbonControlEventArgs e)
        {
            ShowPins(TogglePins.Checked);
            loadmap();

        }
        #endregion

        /// <summary>
        /// Shows the license dialog modally, then checks the saved key again. The Geocode button is
        /// enabled when the key passes; when it fails, the button's state is left unchanged.
        /// </summary>
        private void GeocodeKey_Click(object sender, RibbonControlEventArgs e)
        {
            LicensingUi.LicenseDialog frmk = new LicensingUi.LicenseDialog();
            frmk.ShowDialog();
            if (bingstuff.CheckKey(PeldaRix.Properties.Settings.Default.BMKey))
            {
                cmdGeocodeData.Enabled = true;
            }
        }
        /// <summary>
        /// Returns false after showing a dialog when EvrovoLicensing reports no license: the
        /// welcome form when ThisAddIn.LicenseStatus is 0, and the demo-expired form otherwise. For
        /// a licensed Lite edition whose ActivationHelper license date is more than one month after
        /// today, it downgrades CurrentVersion to Viewer, shows a warning and still returns true.
        /// After that downgrade, loadmap and Geocode_Click apply the 100-row limit instead of 300.
        /// </summary>
        private bool CheckLicense()
        {

            if (!EvrovoLicensing.isLicensed())
            {
                if (AddInHost.ThisAddIn.LicenseStatus == 0)
                {

                    frmWelcomeToEvrovo frmx = new frmWelcomeToEvrovo();
                    frmx.ShowDialog();
                    return false;
                }
                else
                {

                    frmDemoExpired frmx = new frmDemoExpired();
                    frmx.ShowDialog();
                    return false;
                }
            }
            if (AddInHost.ThisAddIn.CurrentVersion == ThisAddIn.EvrovoVersion.Lite)
            {
                if (ActivationHelper.GetLicenseDate() > DateTime.Today.AddMonths(1))
                {
                    AddInHost.ThisAddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Viewer;
                    MessageBox.Show("dfQCgUDMiBilBc655pZw7PAV08irx2Wh6j+QWcGZl7Xo6U25/QN5Ne4j7Q==", "EvroVo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return true;
        }
        /// <summary>
        /// Imports a chosen GPX file into a worksheet, creating a workbook first if none is open,
        /// and parses the file with GPXLoader. Only when at least one record is read does it create
        /// a sheet, named from the last part of the split file path through myData.createSheet, and
        /// clear it. It then writes a header row and one row per record with type, lat, lng, ele,
        /// name and time in six columns.
        /// </summary>
        private void ImportGpx_Click(object sender, RibbonControlEventArgs e)
        {
            AddInHost.ThisAddIn.monitize();
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "dfQCgUDMiAscd7uGJ9Zw7PAV08i0p1u5zL7KC3ZDuCVHmkamztFKOQ==";
            dialog.ShowDialog();
            // Cancelling the dialog leaves FileName empty, which skips the import.
            if (dialog.FileName.CompareTo("") != 0)
            {
                if (AddInHost.ThisAddIn.Application.Workbooks.Count == 0)
                {
                    AddInHost.ThisAddIn.Application.Workbooks.Add();
                }
                Worksheet gpxsheet = null;
                GPXLoader gpxreader = new GPXLoader();
                gpxreader.loadGPX(dialog.FileName);
                if (gpxreader.recs.Count > 0)
                {
                    String[] pathParts = dialog.FileName.Split(Convert.ToChar("006"));
                    gpxsheet = myData.createSheet(pathParts[pathParts.Length - 1]);
                    gpxsheet.Cells.Clear();
                }
                // gpxsheet stays null when the file yields no records, so no sheet is created and
                // nothing is written.
                if (gpxsheet == null)
                {
                    return;
                }
                gpxsheet.Range["Krq7cA==", System.Reflection.Missing.Value].Value2 = "J+ViaZ2yj62LYXBoQrC0CQ==";
                gpxsheet.Range["J6LuqmowJ20O1NDnab0xaOhN", System.Reflection.Missing.Value].Value2 = "JlhSZ7dtpolFvLzKMFfP";
                gpxsheet.Range["J6LuqmowJ20Oq+t3YLQPCgnf", System.Reflection.Missing.Value].Value2 = "JlhSZ7dtpolFvNmxMaX9";
                gpxsheet.Range["J6LuqmowJ20O45SNafE3q1JZ", System.Reflection.Missing.Value].Value2 = "c/32fswf03c8bchopqNCBIi1";
                gpxsheet.Range["J6LuqmowJ20O1Hnw1Li1", System.Reflection.Missing.Value].Value2 = "JkynKyzUidpRXLueAV65";
                gpxsheet.Range["J6LuqmowJ20Op8N2PY/p", System.Reflection.Missing.Value].Value2 = "J+ViaZ2yj62JYCmFbaGa";
                // recs[x] is written to sheet row x + 2, below the header row; for example,
                // recs[0] goes to row 2.
                for (Int32 x = 0; x < gpxreader.recs.Count; x++)
                {
                    gpxsheet.Range["Krq7cA==" + (x + 2).ToString(), System.Reflection.Missing.Value].Value2 = gpxreader.recs[x].type;
                    gpxsheet.Range["y0OK7w==" + (x + 2).ToString(), System.Reflection.Missing.Value].Value2 = gpxreader.recs[x].lat;
                    gpxsheet.Range["nqmvjw==" + (x + 2).ToString(), System.Reflection.Missing.Value].Value2 = gpxreader.recs[x].lng;
                    gpxsheet.Range["KIQnGw==" + (x + 2).ToString(), System.Reflection.Missing.Value].Value2 = gpxreader.recs[x].ele;
                    gpxsheet.Range["JZyeYA==" + (x + 2).ToString(), System.Reflection.Missing.Value].Value2 = gpxreader.recs[x].name;
                    gpxsheet.Range["3kZYHQ==" + (x + 2).ToString(), System.Reflection.Missing.Value].Value2 = gpxreader.recs[x].time;
                }
            }
        }
        #region Menu - Share Menu
        /// <summary>
        /// Delegates entirely to Export.captureImage.
        /// </summary>
        private void PrintMap_Click(object sender, RibbonControlEventArgs e)
        {
            Export.captureImage();
        }
        /// <summary>
        /// Captures the map, starts Word through COM from its class id, adds a blank document and
        /// pastes the clipboard contents over its whole range. Word is made visible only after the
        /// paste.
        /// </summary>
        private void ExportWord_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Export.captureImage();


                Microsoft.Office.Interop.Word.Application appWord = (Microsoft.Office.Interop.Word.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("nKFvLGRDkTO9BRzffI+3nQ==")));
                Microsoft.Office.Interop.Word._Document document;
                // Passing Missing.Value by ref tells Word to use the default for each optional
                // parameter of Documents.Add.
                object oMissing = System.Reflection.Missing.Value;


                document = appWord.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);



                document.Range(System.Type.Missing, System.Type.Missing).PasteSpecial(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                appWord.Visible = true;



            }
            catch
            {

            }
        }

        /// <summary>
        /// Captures the map and passes the clipboard image to Export.PrintBitmap. This relies on
        /// captureImage leaving an image on the clipboard, because Clipboard.GetImage returns null
        /// when the clipboard holds none.
        /// </summary>
        private void ImageExport_Click(object sender, RibbonControlEventArgs e)
        {
            Export.captureImage();
            Export.PrintBitmap((Bitmap)System.Windows.Forms.Clipboard.GetImage());
        }
        /// <summary>
        /// Captures the map and saves the clipboard image under a fixed file name in the data
        /// folder, overwriting the image from any earlier export. It then attaches that file to a
        /// new Outlook mail item, saves the item and opens it for the user. The path is built by
        /// plain concatenation, so GetDataFolder must return a path ending in a separator.
        /// </summary>
        private void ExportOutlook_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Export.captureImage();
                Microsoft.Office.Interop.Outlook.Application outlookApp = (Microsoft.Office.Interop.Outlook.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("nKGtL35GnI9PkUI9qQWM6FB6uE8t1JVhQc+kK3q64BBt")));

                Microsoft.Office.Interop.Outlook.MailItem mailItem = outlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);


                System.Drawing.Image infoimage = System.Windows.Forms.Clipboard.GetImage();
                infoimage.Save(AppDataLocator.GetDataFolder() + "nqHnPBd1PqDWHzFzwZtmZh1hw2AmENK+yf+QBg1w+fA=");
                mailItem.Attachments.Add(AppDataLocator.GetDataFolder() + "nqHnPBd1PqDWHzFzwZtmZh1hw2AmENK+yf+QBg1w+fA=");
                mailItem.Save();
                mailItem.Display();
            }
            catch
            {
            }
        }
        /// <summary>
        /// For attachments whose extension, with its leading dot, equals a fixed string, reads a
        /// property through PropertyAccessor as a UTF-16 byte array. It upper-cases the decoded
        /// text and writes it back re-encoded. The extension comparison is case-sensitive.
        /// </summary>
        private void FixAttachmentProperty(Outlook.Attachment Attachment, Outlook.MailItem EmailItem)
        {
            if (Path.GetExtension(Attachment.FileName) == "966xLUc1p7IsZerWoJWrIg==")
            {
                object propertyValue = Attachment.PropertyAccessor.GetProperty("9plHkn2GhwwZ7NZgNIuCna8+chc2iV0NYUCopV/6TOI=");

                string propertyText = System.Text.Encoding.Unicode.GetString(((byte[])propertyValue));
                propertyText = propertyText.ToUpper();
                propertyValue = System.Text.Encoding.Unicode.GetBytes(propertyText);
                Attachment.PropertyAccessor.SetProperty("9plHkn2GhwwZ7NZgNIuCna8+chc2iV0NYUCopV/6TOI=", propertyValue);
            }
        }
        /// <summary>
        /// Captures the map, starts PowerPoint through COM and adds a presentation with a window.
        /// It inserts one slide at position 1, sets the first shape's text, font and 32-point size,
        /// and pastes the clipboard contents onto the slide.
        /// </summary>
        private void ExportPowerPoint_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Export.captureImage();

                Microsoft.Office.Interop.PowerPoint.Application appPower = (Microsoft.Office.Interop.PowerPoint.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("nKG9NFMvCT0jRwdPryXZbucny5yPyIw0AZ4K20fBiXsu")));
                Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = appPower.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
                // CustomLayouts is indexed by the numeric value of the ppLayoutText enum, which
                // acts as a 1-based position in the master's layout list, so the layout picked
                // depends on the master's order.
                Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout = pptPresentation.SlideMaster.CustomLayouts[Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutText];

                // Create new slide.
                Microsoft.Office.Interop.PowerPoint.Slide slide = pptPresentation.Slides.AddSlide(1, customLayout);

                // Add title
                Microsoft.Office.Interop.PowerPoint.TextRange objText = slide.Shapes[1].TextFrame.TextRange;
                objText.Text = "dfQCgUDMiBBwGvwWL6FPZqGsO24DHQ==";
                objText.Font.Name = "EINXCu6pVvOXIvvHDYEdASCGxlzVp1c9oEEHbWflJNkwy4glnhaRqXGmURaYOku805///g==";
                objText.Font.Size = 32;





                // ppPasteDefault pastes whatever the clipboard holds; the first msoFalse turns off
                // showing it as an icon, and the last turns off linking to the source.
                slide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPasteDefault,
                                               Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "",
                                               Microsoft.Office.Core.MsoTriState.msoFalse);

            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// Delegates to Export.exportToPdf and ignores any exception it throws.
        /// </summary>
        private void ExportPdf_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Export.exportToPdf();
            }
            catch
            {
            }
        }
        #region buttons that do nothing

        private void MapSettings_Click(object sender, RibbonControlEventArgs e)
        {

        }
        private void PredictionSend_Click(object sender, RibbonControlEventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Reloads the map and ignores any exception.
        /// </summary>
        private void FilterData_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                loadmap();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows frmWelcomeToEvrovo in its alternate mode, with constructor argument true, when
        /// LicenseStatus is 0, and frmGetProVersion otherwise. Unlike CheckLicense, it does not
        /// consult EvrovoLicensing first.
        /// </summary>
        private void License_Click(object sender, RibbonControlEventArgs e)
        {
            if (AddInHost.ThisAddIn.LicenseStatus == 0)
            {
                frmWelcomeToEvrovo frm = new frmWelcomeToEvrovo(true);
                frm.ShowDialog();
            }
            else
            {

                frmGetProVersion frm = new frmGetProVersion();
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Runs CheckLicense for its dialogs and its Lite date check, discarding the boolean
        /// result.
        /// </summary>
        private void CheckLicense_Click(object sender, RibbonControlEventArgs e)
        {
            CheckLicense();
        }

    }
}

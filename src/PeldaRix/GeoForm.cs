/*
 * Shows a chosen Excel range in a grid and lets the user pick which of its columns holds each
 * address part. The caller sets GeoSelectedData and Geosheet, then LoadWorksheetData trims the
 * range to the sheet's used area. It builds a DataTable from the range with BuildDataTable, binds
 * it to dataGridView1 and lists its column names in every address combo box. RefreshGrid rebuilds
 * the grid from that same range, reading the first row as headers or as data according to
 * useFirstRowAsHeader.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using System.Security.Principal;
using System.Security.AccessControl;
using System.DirectoryServices;
using System.Runtime.ConstrainedExecution;







namespace PeldaRix
{
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]

    public partial class GeoForm : Form
    {
        /// <summary>
        /// Must be set before the form loads. LoadWorksheetData replaces it with the trimmed range,
        /// and RefreshGrid reads that trimmed range.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Range GeoSelectedData;
        public String Geosheet, Geoworkbook;


        bool cancelled;
        int rowCount, completedCount;
        isocode countryCodes;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label FieldLabel1;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label FieldLabel2;
        private System.Windows.Forms.Label FieldLabel3;
        private System.Windows.Forms.Label FieldLabel4;
        private System.Windows.Forms.Label FieldLabel5;
        private System.Windows.Forms.Label FieldLabel6;
        public System.Windows.Forms.ComboBox cmbLocality;
        public System.Windows.Forms.ComboBox cmbPostcode;
        public System.Windows.Forms.ComboBox cmbAdminRegion;
        public System.Windows.Forms.ComboBox cmbCountry;
        public System.Windows.Forms.ComboBox cmbStreetAdd1;
        private System.Windows.Forms.CheckBox useFirstRowAsHeader;
        private System.Windows.Forms.Button geocodeButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label FieldLabel7;
        public System.Windows.Forms.ComboBox cmbStreetAdd2;
        public System.Windows.Forms.ComboBox cmbStreetAdd3;
        private System.Windows.Forms.CheckBox alternateMethodCheckBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label FieldLabel8;

        /// <summary>
        /// The license check runs before InitializeComponent, so a failed check throws a
        /// LicenseException and no controls are built.
        /// </summary>
        public GeoForm()
        {

            
            LicenseManager.Validate(typeof(GeoForm));
            countryCodes = new isocode();
            this.InitializeComponent();
        }

        private void LoadWorksheetData(object sender, EventArgs e)
        {
            // Looks up the sheet named by Geosheet in the active workbook, so its UsedRange can
            // bound the selection.
            Microsoft.Office.Tools.Excel.Worksheet actualWorkSheet = AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[Geosheet]);
            Microsoft.Office.Interop.Excel.Range usedrange = actualWorkSheet.UsedRange;
            // Cuts a selection, such as a whole column, down to the sheet's used rows, so the
            // loops don't walk about a million empty rows. It keeps the selection's top-left cell
            // and ends at the used range's last row.
            if (GeoSelectedData.Rows.Count > usedrange.Rows.Count)
            {
                // With one argument, Resize keeps the column count. Example: a used range of rows
                // 1 to 50 and a whole-column selection starting at row 3 give min(1048576, 1 + 50
                // - 3) = 48 rows, so rows 3 to 50.
                GeoSelectedData = GeoSelectedData.Resize[Math.Min(GeoSelectedData.Rows.Count, usedrange.Row + usedrange.Rows.Count - GeoSelectedData.Row)];
            }

            if (GeoSelectedData.Columns.Count > usedrange.Columns.Count)
            {
                // Same trim for width. Example: used columns A to D and whole rows starting at B
                // give 1 + 4 - 2 = 3 columns, so B to D.
                GeoSelectedData = GeoSelectedData.Resize[GeoSelectedData.Rows.Count, Math.Min(GeoSelectedData.Columns.Count, usedrange.Column + usedrange.Columns.Count - GeoSelectedData.Column)];
            }
            // The first load always reads row 1 as headers, whatever the check box shows.
            DataTable ExcelData = BuildDataTable(GeoSelectedData, true);

            dataGridView1.DataSource = ExcelData;
            
            // The combo boxes are filled only here, so RefreshGrid leaves them holding these
            // header names.
            for(int p = 0; p < ExcelData.Columns.Count; p++)
            {
                cmbStreetAdd1.Items.Add(ExcelData.Columns[p].ColumnName);
                cmbStreetAdd2.Items.Add(ExcelData.Columns[p].ColumnName);
                cmbStreetAdd3.Items.Add(ExcelData.Columns[p].ColumnName);
                cmbLocality.Items.Add(ExcelData.Columns[p].ColumnName);
                cmbAdminRegion.Items.Add(ExcelData.Columns[p].ColumnName);
                cmbPostcode.Items.Add(ExcelData.Columns[p].ColumnName);
                cmbCountry.Items.Add(ExcelData.Columns[p].ColumnName);
            }
            ActiveControl = cmbStreetAdd1;
        }

        private DataTable BuildDataTable(Microsoft.Office.Interop.Excel.Range r, bool heading)
        {
            DataTable dt = new DataTable();
            int rowcount = r.Rows.Count;
            int colcount = r.Columns.Count;

            // Without headings, columns are named col1 to colN and every row, including the first,
            // becomes data.
            if (heading == false)
            {
                for (int j = 1; j <= colcount; j++)
                {
                    dt.Columns.Add("col" + j, typeof(string));
                }
                for (int i = 1; i <= rowcount; i++)
                {
                    DataRow drow = dt.NewRow();
                    for (int j = 1; j <= colcount; j++)
                    {
                        drow[j - 1] = r[i, j].Value2;
                    }
                    dt.Rows.Add(drow);
                }
            }
            else
            {
                for (int i = 1; i <= rowcount; i++)
                {
                    DataRow drow = dt.NewRow();
                    for (int j = 1; j <= colcount; j++)
                    {
                        if (i == 1)
                        {
                            try
                            {
                                // An empty cell makes ToString throw, and a repeated name makes
                                // Add throw. Either way the fallback name is used, so headers
                                // Street, (empty), Street become Street, col2, col3.
                                dt.Columns.Add(r[i, j].Value2.ToString(), typeof(string));

                            }
                            catch
                            {
                                dt.Columns.Add("col" + j, typeof(string));

                            }
                        }
                        else
                            drow[j - 1] = r.get_Item(i, j).Value2;
                    }
                    // The row built while reading headers holds no data and is dropped.
                    if (i > 1)
                        dt.Rows.Add(drow);
                }
            }

            return dt;
        }

        /// <summary>
        /// Rebuilds the table from the range already trimmed on load, so the sheet is not read
        /// again for its size.
        /// </summary>
        private void RefreshGrid(object sender, EventArgs e)
        {
            DataTable ExcelData = BuildDataTable(GeoSelectedData, useFirstRowAsHeader.Checked);

            dataGridView1.DataSource = ExcelData;
        }

        // For testing Geocoding
        private void GeocodeAddress(object sender, EventArgs e)
        {
            // Fills addressData with fixed values and reads lat and lng after Geocode returns.
            addressData rcom = new addressData();
            rcom.StreetAddress = "Pearlstreet island";
            rcom.Locality = "South Australia";
            rcom.AdminDistrict = "";
            rcom.Postalcode = "5161";
            rcom.Country = "Australia";
            rcom.Geocode();
            
            var lat = rcom.lat;
            var lng = rcom.lng;

        }


    }
    
}

/*
 * Geocodes each row of the selected range when the button is clicked. It reads address parts from
 * the columns picked in the combo boxes, then starts one background thread per row through
 * addressData.Geocode. Each row has two target cells just right of the selection, for latitude and
 * longitude. The click is refused while batchRunning is set or while ThisAddIn.connected is not
 * true.
 */
using Microsoft.Office.Tools.Excel;
using System;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix
{
    public partial class GeoForm : Form
    {
        /// <summary>
        /// While true, a new click shows a message and returns without reading any rows.
        /// </summary>
        private bool batchRunning;

        void GeocodeButtonClick(object sender, EventArgs e)
        {
            FieldLabel8.Text = "Geocoding, please wait.";
            if (batchRunning == true)
            {
                MessageBox.Show("Please wait until the existing batch is complete before starting another");
                return;
            }
            //Check connection 
            if (ThisAddIn.connected != true)
            {
                MessageBox.Show("An active Internet connection is required to geocode.", "Information");
                return;
            }
            // The flag is set before any row is read, once both guards have passed.
            ThisAddIn.processingGeo = true;

            Worksheet sheet = AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[Geosheet]);

            // Excel ranges are one-based, so rows run from 1 to Rows.Count.
            for (int i = 1; i <= GeoSelectedData.Rows.Count; i++)
            {
                // Any exception while handling a row is swallowed, so that row is skipped and the
                // loop goes on.
                try
                {
                    addressData addressData = new addressData();
     
                    // An index of -1 means no column was chosen, so that field stays unset; +1
                    // turns the zero-based index into a one-based column, e.g. index 0 reads
                    // column 1.
                    if (cmbStreetAdd1.SelectedIndex > -1) { addressData.StreetAddress = Convert.ToString(GeoSelectedData.Cells[i, cmbStreetAdd1.SelectedIndex + 1].Value2); }
                    if (cmbLocality.SelectedIndex > -1) { addressData.Locality = Convert.ToString(GeoSelectedData.Cells[i, cmbLocality.SelectedIndex + 1].Value2); }
                    if (cmbAdminRegion.SelectedIndex > -1) { addressData.AdminDistrict = Convert.ToString(GeoSelectedData.Cells[i, cmbAdminRegion.SelectedIndex + 1].Value2); }
                    if (cmbPostcode.SelectedIndex > -1) { addressData.Postalcode = Convert.ToString(GeoSelectedData.Cells[i, cmbPostcode.SelectedIndex + 1].Value2); }
                    if (cmbCountry.SelectedIndex > -1) { addressData.Country = Convert.ToString(GeoSelectedData.Cells[i, cmbCountry.SelectedIndex + 1].Value2); }

                    Worksheet worksheet = AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[Geosheet]);

                    // Offsetting by Columns.Count lands one column past the selection; with 3
                    // columns, latitude goes in column 4 and longitude in column 5.
                    Excel.Range latcell = GeoSelectedData.Cells[i, 1].Offset[0, GeoSelectedData.Columns.Count];
                    Excel.Range lngcell = GeoSelectedData.Cells[i, 1].Offset[0, GeoSelectedData.Columns.Count + 1]; //This should always be to the right when GeoSelectedData is union SelectedColumns & MapColumns

                    addressData.latcell = latcell;
                    addressData.lngcell = lngcell;

                    // Threads are not joined, so the handler returns while geocoding goes on.
                    Thread t = new Thread(new ThreadStart(addressData.Geocode));
                    t.Start();
                }
                catch (Exception)
                {
                    //dont care
                }

            }
        }

    }
}

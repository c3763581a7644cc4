/*
 * Handles the start of a geocoding run over the rows of the selected worksheet range. It disables
 * the start button, shows the progress controls and, when the first row is a header, writes 14
 * looked-up column titles just right of the selection. For each data row it builds an addressData
 * from the columns chosen in the mapping combo boxes, attaches that row's 14 output cells, and
 * queues Geocode on the thread pool with it. The loop reads the shared cancelled flag before each
 * row, and rowCount and progressBar.Maximum are set before any work item is queued.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Microsoft.Office.Interop.Excel;
using System.Threading;
using System.Data.OleDb;
namespace PeldaRix
{
	public partial class GeoForm : Form
	{
		private void StartGeocoding(object sender, EventArgs e)
		{
		// Disabling the button keeps a second click from queuing the same rows again while this
		// run's work items are still pending.
		this.geocodeButton.Enabled = false;
		 // The chained assignment sets all three controls visible with one value.
		 this.FieldLabel8.Visible = (this.FieldLabel7.Visible = (this.progressBar.Visible = true));

				AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[Geosheet]);
				// This limit applies to the whole process pool: at most 50 worker threads and 200
				// I/O completion threads serve the queued Geocode calls.
				ThreadPool.SetMaxThreads(50, 200);
				// firstRow is 1-based, matching Excel's Cells indexing, so the loop starts on the
				// selection's first row unless that row holds headers.
				int firstRow = 1;
					if (this.useFirstRowAsHeader.Checked)
					{
						firstRow = 2;
						// Offset by Columns.Count from the first cell lands one column past the
						// selection's right edge; with a 5-column selection, range is column 6 and
						// range14 is column 19 of the selection. These header positions match the
						// per-row output cells built in the loop.
						Microsoft.Office.Interop.Excel.Range range = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count];
						Microsoft.Office.Interop.Excel.Range range2 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 1];
						Microsoft.Office.Interop.Excel.Range range3 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 2];
						Microsoft.Office.Interop.Excel.Range range4 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 3];
						Microsoft.Office.Interop.Excel.Range range5 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 4];
						Microsoft.Office.Interop.Excel.Range range6 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 5];
						Microsoft.Office.Interop.Excel.Range range7 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 6];
						Microsoft.Office.Interop.Excel.Range range8 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 7];
						Microsoft.Office.Interop.Excel.Range range9 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 8];
						Microsoft.Office.Interop.Excel.Range range10 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 9];
						Microsoft.Office.Interop.Excel.Range range11 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 10];
						Microsoft.Office.Interop.Excel.Range range12 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 11];
						Microsoft.Office.Interop.Excel.Range range13 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 12];
						Microsoft.Office.Interop.Excel.Range range14 = this.GeoSelectedData.Cells[1, 1].Offset[0, this.GeoSelectedData.Columns.Count + 13];
						range.Value = AppConstants.StringLookup.GetString(24102);
						range2.Value = AppConstants.StringLookup.GetString(24122);
						range3.Value = AppConstants.StringLookup.GetString(24352);
						range4.Value = AppConstants.StringLookup.GetString(23518);
						range5.Value = AppConstants.StringLookup.GetString(24378);
						range6.Value = AppConstants.StringLookup.GetString(24402);
						range7.Value = AppConstants.StringLookup.GetString(24442);
						range8.Value = AppConstants.StringLookup.GetString(23822);
						range9.Value = AppConstants.StringLookup.GetString(23842);
						range10.Value = AppConstants.StringLookup.GetString(24470);
						range11.Value = AppConstants.StringLookup.GetString(24502);
						range12.Value = AppConstants.StringLookup.GetString(24536);
						range13.Value = AppConstants.StringLookup.GetString(24556);
						range14.Value = AppConstants.StringLookup.GetString(24574);
						// With a header, the row count excludes it: 11 selected rows give rowCount
						// 10 and the loop runs i = 2 to 11.
						this.rowCount = this.GeoSelectedData.Rows.Count - 1;
					}
					else
					{
						this.rowCount = this.GeoSelectedData.Rows.Count;
					}
					// The progress bar is sized to the number of data rows, so each queued row
					// accounts for one step.
					this.progressBar.Maximum = this.rowCount;
					// The upper bound is inclusive because Cells rows are 1-based.
					for (int i = firstRow; i <= this.GeoSelectedData.Rows.Count; i++)
					{
						try
						{
							// Cancellation stops only the queuing of further rows; work items
							// queued before the flag was set are not removed here.
							if (this.cancelled)
							{
								break;
							}
							addressData address = new addressData();
							// A combo's SelectedIndex is used as a 0-based column position in the
							// selection, so index 0 reads column 1; -1 means no column is mapped
							// and the field is left as addressData sets it.
							if (this.cmbStreetAdd1.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbStreetAdd1.SelectedIndex + 1].Value) != null)
								{
									address.StreetAddress = Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbStreetAdd1.SelectedIndex + 1].Value);
								}
								else
								{
									address.StreetAddress = "";
								}
							}
							if (this.cmbStreetAdd2.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbStreetAdd2.SelectedIndex + 1].Value) != null)
								{
									address.StreetAddress += AppConstants.StringLookup.GetString(23244) + Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbStreetAdd2.SelectedIndex + 1].Value);
								}
							}
							if (this.cmbStreetAdd3.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbStreetAdd3.SelectedIndex + 1].Value) != null)
								{
									address.StreetAddress += AppConstants.StringLookup.GetString(23244) + Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbStreetAdd3.SelectedIndex + 1].Value);
								}
							}
							if (this.cmbLocality.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbLocality.SelectedIndex + 1].Value) != null)
								{
									address.Locality = Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbLocality.SelectedIndex + 1].Value);
								}
								else
								{
									address.Locality = "";
								}
							}
							if (this.cmbAdminRegion.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbAdminRegion.SelectedIndex + 1].Value) != null)
								{
									address.AdminDistrict = Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbAdminRegion.SelectedIndex + 1].Value);
								}
								else
								{
									address.AdminDistrict = "";
								}
							}
							if (this.cmbPostcode.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbPostcode.SelectedIndex + 1].Value) != null)
								{
									address.Postalcode = Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbPostcode.SelectedIndex + 1].Value);
								}
								else
								{
									address.Postalcode = "";
								}
							}
							if (this.cmbCountry.SelectedIndex > -1)
							{
								if (Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbCountry.SelectedIndex + 1].Value) != null)
								{
									address.Country = Convert.ToString(this.GeoSelectedData.Cells[i, this.cmbCountry.SelectedIndex + 1].Value);
								}
								else
								{
									address.Country = "";
								}
							}
							AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[Geosheet]);
							// The output cells for row i use the same offsets as the header row,
							// starting one column past the selection; this makes results line up
							// under their titles.
							Microsoft.Office.Interop.Excel.Range latCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count];
							Microsoft.Office.Interop.Excel.Range lngCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 1];
							Microsoft.Office.Interop.Excel.Range diagCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 2];
							Microsoft.Office.Interop.Excel.Range confidenceCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 3];
							Microsoft.Office.Interop.Excel.Range matchTypeCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 4];
							Microsoft.Office.Interop.Excel.Range calculationMethodCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 5];
							Microsoft.Office.Interop.Excel.Range addressLineCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 6];
							Microsoft.Office.Interop.Excel.Range localityCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 7];
							// Offset Columns.Count+8, between locality and admin district, is the
							// neighbourhood's, in the order the response's address parts are written.
							Microsoft.Office.Interop.Excel.Range neighborhoodCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 8];
							Microsoft.Office.Interop.Excel.Range adminDistrictCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 9];
							Microsoft.Office.Interop.Excel.Range adminDistrict2Cell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 10];
							Microsoft.Office.Interop.Excel.Range postalCodeCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 11];
							Microsoft.Office.Interop.Excel.Range countryCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 12];
							Microsoft.Office.Interop.Excel.Range formattedAddressCell = this.GeoSelectedData.Cells[i, 1].Offset[0, this.GeoSelectedData.Columns.Count + 13];
							// addressData carries references to this row's output cells, so
							// Geocode, running on a pool thread, is given the exact cells for its
							// row rather than a row number.
							address.latcell = latCell;
							address.lngcell = lngCell;
							address.diagcell = diagCell;
							address.ConfidenceCell = confidenceCell;
							address.MatchTypeCell = matchTypeCell;
							address.CalculationMethodCell = calculationMethodCell;
							address.AddressLinecell = addressLineCell;
							address.localitycell = localityCell;
							address.Neighborhoodcell = neighborhoodCell;
							address.AdminDistrictCell = adminDistrictCell;
							address.AdminDistrict2Cell = adminDistrict2Cell;
							address.PostalCodecell = postalCodeCell;
							address.Countrycell = countryCell;
							address.FormattedAddresscell = formattedAddressCell;
							// Each row becomes its own work item; because they run concurrently,
							// rows are not guaranteed to be filled in their sheet order.
							ThreadPool.QueueUserWorkItem(new WaitCallback(this.Geocode), address);
						}
						catch (Exception)
						{
						}
					}
		}
	}
}

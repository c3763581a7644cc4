/*
 * Previews a selected Excel range and turns it into a new EvrovoDataTable, which the user edits
 * through editDataSet1 and saves. The caller must set SelectedData and sheet before the form
 * loads. On load, the form finds the sheet by name in the active workbook, trims the selection to
 * the used range, previews it in the grid and passes the editor a table holding the range address.
 * The checkbox rebuilds the preview with or without a heading row. OK validates, records the
 * heading choice, saves, and offers to re-save the workbook in an XML-based format before closing.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;

namespace PeldaRix
{
    public partial class frmAddData : Form
    {
        /// <summary>
        /// Range chosen by the caller; Load may replace it with a trimmed range, and that trimmed
        /// address is what gets saved.
        /// </summary>
        public Excel.Range SelectedData;
        /// <summary>
        /// Sheet name used as the key into the active workbook's Worksheets and copied into the new
        /// table.
        /// </summary>
        public string sheet;
        public string workbook;

        public frmAddData()
        {
            InitializeComponent();
        }

        private void frmAddData_Load(object sender, EventArgs e)
        {
            // Any exception in this block is swallowed and the form still opens. If it is thrown
            // before the editor is given a table, the editor keeps the null Table set in
            // InitializeComponent.
            try
            {
                Worksheet ws = AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[sheet]);

                Excel.Range usedRange = ws.UsedRange;

                // Clamp the selection to the sheet's used range so a whole-column selection (about
                // a million rows) is not carried into the dataset address. The resize keeps the
                // selection's top-left cell and ends at the used range's last row or column.
                if (SelectedData.Rows.Count > usedRange.Rows.Count)
                {
                    // Example: the used range covers rows 3–50 (Row 3, Rows.Count 48) and the
                    // selection starts at row 1, so 3 + 48 − 1 = 50 rows are kept, ending at row
                    // 50.
                    SelectedData = SelectedData.Resize[Math.Min(SelectedData.Rows.Count, usedRange.Row + usedRange.Rows.Count - SelectedData.Row), Type.Missing];
                }

                if (SelectedData.Columns.Count > usedRange.Columns.Count)
                {
                    SelectedData = SelectedData.Resize[SelectedData.Rows.Count, Math.Min(SelectedData.Columns.Count, usedRange.Column + usedRange.Columns.Count - SelectedData.Column)];
                }

                // load only the first few rows for "as is" preview
                Excel.Range previewRange = SelectedData;
                // Only the preview is cut to 20 rows; newDt.dataRange below still uses the full
                // SelectedData address.
                if (SelectedData.Rows.Count > 20)
                {
                    previewRange = SelectedData.Resize[20, SelectedData.Columns.Count];
                }

                // Passes true to match the checkbox, which starts checked.
                dataGridView1.DataSource = RangetoDataTable(previewRange, true);

                EvrovoDataTable newDt = new EvrovoDataTable();
                newDt.sheet = sheet;
                newDt.dataRange = SelectedData.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing];
                newDt.InfoboxColumns = "All Columns";

                editDataSet1.Table = newDt;

                ToolTip tip = new ToolTip();
                tip.SetToolTip(hasColumnHeadings, "Uncheck if the first row contains data instead of column headings");

                this.ActiveControl = editDataSet1;
            }
            catch { }
        }

        /// <summary>
        /// Builds an all-string DataTable from at most 100 rows and 50 columns of the range. With
        /// headings, row 1 names the columns and rows 2 onward become data, so at most 99 data rows
        /// result.
        /// </summary>
        private DataTable RangetoDataTable(Excel.Range currentRange, bool firstRowHeadings)
        {
            DataTable dt = new DataTable();

            int rows = currentRange.Rows.Count;
            int columns = currentRange.Columns.Count;

            int maxRows = 100;
            int maxCols = 50;

            if (rows > maxRows) { rows = maxRows; }
            if (columns > maxCols) { columns = maxCols; }

            if (firstRowHeadings)
            {
                for (int r = 1; r <= rows; r++)
                {
                    DataRow dr = dt.NewRow();

                    for (int c = 1; c <= columns; c++)
                    {
                        if (r == 1)
                        {
                            try
                            {
                                // Throws when the cell is empty (Value2 is null) or the name is
                                // already taken. The catch then falls back to "Column n", keeping
                                // one column for each cell index.
                                dt.Columns.Add(((Excel.Range)currentRange[r, c]).Value2.ToString(), typeof(string));
                            }
                            catch
                            {
                                dt.Columns.Add("Column " + c, typeof(string));
                            }
                        }
                        else
                        {
                            dr[c - 1] = ((Excel.Range)currentRange[r, c]).Value2;
                        }
                    }

                    // Row 1 only supplies names, so its empty DataRow is not added.
                    if (r > 1)
                    {
                        dt.Rows.Add(dr);
                    }
                }
            }
            else
            {
                for (int c = 1; c <= columns; c++)
                {
                    dt.Columns.Add("Column " + c, typeof(string));
                }

                for (int r = 1; r <= rows; r++)
                {
                    DataRow dr = dt.NewRow();

                    for (int c = 1; c <= columns; c++)
                    {
                        dr[c - 1] = ((Excel.Range)currentRange[r, c]).Value2;
                    }

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        private void hasColumnHeadings_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds from the whole SelectedData rather than the 20-row preview, so after a
            // toggle the grid can show up to 100 rows.
            dataGridView1.DataSource = RangetoDataTable(this.SelectedData, hasColumnHeadings.Checked);
        }

        private void OKbtn_Click(object sender, EventArgs e)
        {
            try
            {
                EvrovoDataTable mdt = editDataSet1.Table;

                if (!editDataSet1.IsValid())
                {
                    MessageBox.Show(editDataSet1.ValidationText, "MapInfo Data Add-In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The form stays open so the user can correct the input.
                    return;
                }

                // Read when OK is pressed, so the saved flag matches what the checkbox shows at
                // that moment.
                mdt.firstRowHeadings = hasColumnHeadings.Checked;

                mdt.Save();

                DialogResult = DialogResult.OK;
            }
            catch 
            {
                // can't update the data - maybe the sheet was modified after the dialog was opened
            }

            // Runs whether or not the save above succeeded.
            switch (AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.FileFormat)
            {
                case Excel.XlFileFormat.xlOpenXMLWorkbook:
                case Excel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled:
                case Excel.XlFileFormat.xlExcel12:
                    break;
                default:
                    string msg = "Excel Table-linked maps/charts are only supported in the 2007 or newer XML format.\r\n\r\nWould you like to save in the new XLSX format now?";

                    if (MessageBox.Show(msg, "MapInfo Data Add-In", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        saveFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.FullName);
                        saveFileDialog1.FileName = System.IO.Path.GetFileNameWithoutExtension(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.FullName);

                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // The order matches the saveFileDialog1 filter entries. FilterIndex
                            // starts at 1, so choosing *.xlsm (index 2) selects xlFormats[1].
                            Excel.XlFileFormat[] xlFormats = { Excel.XlFileFormat.xlOpenXMLWorkbook, Excel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled, Excel.XlFileFormat.xlExcel12 };

                            ((Excel._Workbook)AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook).SaveAs(
                                saveFileDialog1.FileName,
                                xlFormats[saveFileDialog1.FilterIndex - 1],
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        }
                    }
                    break;
            }

            // Also reached after a failed save.
            Close();
        }
    }
}

/*
 * Counts spreadsheet rows whose latitude and longitude fall inside the add-in's polygon, and
 * copies each matching row onto a fixed output sheet. countPinsInPoly clears the sheet returned by
 * getOutputSheet and resets the shared outputRow cursor. It then passes each enabled data table to
 * countPinsInPolyTable and sums their counts. Each table pass reads only visible cells, marks
 * matched coordinates red, and writes the row at outputRow. That cursor carries across tables, so
 * results stack without gaps. createSheet, clearSheet and getOutputSheet share one pattern: look a
 * sheet up by name and add it when the lookup throws.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Interop.Excel;

namespace PeldaRix
{
    public class myData
    {
        public static int countPinsInPoly(List<LatLong> poly)
        {
            // The containment test downstream uses AddInHost.ThisAddIn.Polygon.
            return countPinsInPolyImpl();
        }

        /// <summary>
        /// Next 1-based output-sheet row to write. It is static so it carries over between tables
        /// within one run, and it is reset to 1 at the start of each run.
        /// </summary>
        private static int outputRow = 1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static int countPinsInPolyImpl()
        {
            int count = 0;
            // Reset before the sheet is cleared, so the first match of this run lands on row 1 of
            // the emptied output sheet.
            outputRow = 1;
            Microsoft.Office.Tools.Excel.Worksheet outputSheet;

            outputSheet = getOutputSheet();
            outputSheet.Cells.Clear();

            var dataTables = new Data.DataTableCollection();
            foreach (EvrovoDataTable dataTable in dataTables)
            {
                // Rows of disabled tables are neither counted, coloured nor copied.
                if(dataTable.enabled)
                {
                    count += countPinsInPolyTable(dataTable, outputSheet);
                }
            }

            return (count);

        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static int countPinsInPolyTable(EvrovoDataTable dataTable, Microsoft.Office.Tools.Excel.Worksheet recordSheet)
        {
            int count = 0;
            Microsoft.Office.Tools.Excel.Worksheet worksheet;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            worksheet = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[dataTable.sheet]);
            // xlCellTypeVisible skips rows hidden by filtering. The result may hold several
            // disjoint Areas, hence the nested loops.
            Microsoft.Office.Interop.Excel.Range visibleRows = worksheet.Range[dataTable.dataRange, System.Reflection.Missing.Value].SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible, System.Reflection.Missing.Value);
            List<string> matchingRows = new List<string>();
            string matchingRowsList = "";
            int count1 = 0;
            foreach (Microsoft.Office.Interop.Excel.Range area in visibleRows.Areas)
            {
                foreach (Microsoft.Office.Interop.Excel.Range row in area.Rows)
                {
                    // Any failure while reading, converting or testing a row, such as a blank or
                    // non-numeric coordinate, lands in the empty catch, so that row is skipped and
                    // not counted.
                    try
                    {
                        // Field ids are zero-based offsets into the row while Cells is 1-based, so
                        // latFieldId 0 reads the row's first column.
                        string lat = Convert.ToString(row.Cells[dataTable.latFieldId + 1].Value2);
                        string lng = Convert.ToString(row.Cells[dataTable.lngFieldId + 1].Value2);
                        double d_lat = Convert.ToDouble(lat);
                        double d_lng = Convert.ToDouble(lng);
                        LatLong point = new LatLong { Lat = d_lat, Lon = d_lng };
                        if (InspectPoly.PointInPolygon(point, AddInHost.AddInHost.ThisAddIn.Polygon))
                        {
                            count++;
                            matchingRowsList += row.Address[System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value] + ";";
                            matchingRows.Add(row.Address[System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value]);
                            row.Cells[dataTable.latFieldId + 1].Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red);
                            row.Cells[dataTable.lngFieldId + 1].Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red);
                            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"\d+");
                            // Replaces every digit run in the row address with outputRow and keeps
                            // the columns. For example, $A$7:$F$7 with outputRow 3 becomes
                            // $A$3:$F$3.
                            string targetAddress = rgx.Replace(row.Address[System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value], outputRow.ToString());

                            Microsoft.Office.Interop.Excel.Range targetRange = recordSheet.Range[targetAddress, System.Reflection.Missing.Value];
                            // Advanced before the copy, so each matched row gets its own output
                            // row.
                            outputRow++;
                            // Copies the whole row's values in one assignment; the target has the
                            // same shape because only row numbers changed.
                            targetRange.Value2 = row.Value2;


                        }
                    }
                    catch
                    {
                    }
                    count1++;
                }
            }
            return (count);
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Tools.Excel.Worksheet createSheet(string name)
        {
            // Indexing Worksheets with an unknown name throws, so the catch is the not-found
            // branch that adds a new sheet.
            try
            {
                Microsoft.Office.Tools.Excel.Worksheet existing = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[name]);
            }
            catch
            {
                Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The name is cut to 20 characters before the new sheet is named. The lookup below
                // uses that shortened name, so it finds the sheet just created.
                if (name.Length > 20)
                {
                    name = name.Substring(0, 20);
                }
                worksheet.Name = name;
            }
            // Fetched after the try/catch, so one path returns the VSTO wrapper whether the sheet
            // existed or was just added.
            Microsoft.Office.Tools.Excel.Worksheet outputSheet = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[name]);
            return (outputSheet);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void clearSheet(string name)
        {
            // Makes sure a sheet called name exists, adding it when the lookup throws.
            try
            {
                Microsoft.Office.Tools.Excel.Worksheet existing = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[name]);
            }
            catch
            {
                Microsoft.Office.Interop.Excel.Worksheet worksheet1 = (Microsoft.Office.Interop.Excel.Worksheet)AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                worksheet1.Name = name;
            }

            Microsoft.Office.Tools.Excel.Worksheet w = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets["Pinii w polygonie"]);
            // Only cell A2 is emptied; all other cells keep their contents.
            w.Range["A2", System.Reflection.Missing.Value].Value2 = "";
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Microsoft.Office.Tools.Excel.Worksheet getOutputSheet()
        {
            Microsoft.Office.Tools.Excel.Worksheet outputSheet;
            try
            {
                // Same lookup-or-add pattern as createSheet, but with a fixed sheet name and no
                // truncation.
                Microsoft.Office.Tools.Excel.Worksheet existing = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets["Pinii w polygonie"]);
            }
            catch
            {
                Microsoft.Office.Interop.Excel.Worksheet worksheet1 = (Microsoft.Office.Interop.Excel.Worksheet)AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                worksheet1.Name = "Pinii w polygonie";
            }
            // Looked up again after the catch, so both branches return the wrapper for the same
            // named sheet.
            outputSheet = (Microsoft.Office.Tools.Excel.Worksheet)AddInHost.AddInHost.Factory.GetVstoObject(AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets["Pinii w polygonie"]);
            return (outputSheet);
        }
    }
}

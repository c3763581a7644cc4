/*
 * Holds the settings of one named worksheet data source and stores or removes them as a single row
 * of a worksheet, keyed by the name in column 1. Save and Delete both scan column 1 from row 1
 * down to the first empty cell, so a row is found only if no blank cell comes before it. Save
 * writes columns 1 to 17 plus a checksum in column 100. Both do nothing unless
 * Utility.ExcelEnabled is set.
 */
using System;
using Microsoft.Office.Interop.Excel;
using WorksheetTools;
namespace PeldaRix
{
    [Serializable()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EvrovoDataTable
    {
        public bool enabled = true;
        public string name = "";
        public string dataRange;
        public string sheet;
        public string workbook;
        public bool firstRowHeadings;
        public bool hasLatLngs;
        public int latFieldId = -1;
        public int lngFieldId = -1;
        public int NumericFieldId = -1;
        public int LabelFieldId = -1;
        public string PinIcon = "";
        public int datatype;
        private bool DisplayInfoboxV = true;
        private string InfoboxColumnsV;
        private bool ClickToDataRowV = true;
        private int ClickHyperlinkColumnV = -1;
        private bool AllowPinDragV = true;
        private string Checksum2;

        public bool DisplayInfobox { get => DisplayInfoboxV; set => DisplayInfoboxV = value; }
        public string InfoboxColumns { get => InfoboxColumnsV; set => InfoboxColumnsV = value; }
        public bool ClickToDataRow { get => ClickToDataRowV; set => ClickToDataRowV = value; }
        public int ClickHyperlinkColumn { get => ClickHyperlinkColumnV; set => ClickHyperlinkColumnV = value; }
        public bool AllowPinDrag { get => AllowPinDragV; set => AllowPinDragV = value; }
        public string Checksum { get => Checksum2; set => Checksum2 = value; }

        public string RealDataRange
        {
            get
            {
                // With a heading row, the start row of the range moves down by one: "$A$1:$D$20"
                // splits into "$A$1" and "$D$20", "$A$1" splits on '$' into "", "A" and "1", and
                // the result is "$A$2:$D$20". A null range, a range without '$' signs or a colon,
                // or a non-numeric row throws and is caught, returning dataRange unchanged.
                if (!firstRowHeadings) return dataRange;
                try
                {
                    string[] parts = dataRange.Split(':');
                    string[] mypart = parts[0].Split('$');
                    mypart[2] = (Convert.ToInt32(mypart[2]) + 1).ToString();
                    return "$" + mypart[1] + "$" + mypart[2] + ":" + parts[1];
                }
                catch
                {
                    return dataRange;
                }
            }
        }

        public void Save()
        {
            if (Utility.ExcelEnabled)
            {
                Worksheet sheetX = WorksheetLocator.GetOrCreateSheet();
                // The loop stops at the row whose column 1 matches name, or at the first empty row
                // after the list, which then becomes a new row.
                int i = 1;
                while (i <= sheetX.Cells.Rows.Count && sheetX.Cells[i, 1].Value != null)
                {
                    if (Convert.ToString(sheetX.Cells[i, 1].Value) == name)
                        break;
                    ++i;
                }
                // Concatenating with "" writes an empty string instead of null when name is null.
                sheetX.Cells[i, 1] = "" + name;
                sheetX.Cells[i, 2] = enabled;
                sheetX.Cells[i, 3] = sheet;
                sheetX.Cells[i, 4] = datatype;
                sheetX.Cells[i, 5] = dataRange;
                sheetX.Cells[i, 6] = firstRowHeadings;
                sheetX.Cells[i, 7] = hasLatLngs;
                sheetX.Cells[i, 8] = latFieldId;
                sheetX.Cells[i, 9] = lngFieldId;
                sheetX.Cells[i, 10] = NumericFieldId;
                sheetX.Cells[i, 11] = LabelFieldId;
                sheetX.Cells[i, 12] = PinIcon;
                sheetX.Cells[i, 13] = DisplayInfoboxV;
                sheetX.Cells[i, 14] = InfoboxColumnsV;
                sheetX.Cells[i, 15] = ClickToDataRowV;
                sheetX.Cells[i, 16] = ClickHyperlinkColumnV;
                sheetX.Cells[i, 17] = AllowPinDragV;
                // The checksum is computed from this object as it is at save time, not taken from
                // the Checksum property.
                sheetX.Cells[i, 100] = Utility.GetChecksum(this);
            }
        }

        public void Delete()
        {
            if (Utility.ExcelEnabled)
            {
                Worksheet sheetX = WorksheetLocator.FindSheet();
                int i = 1;
                while (i <= sheetX.Cells.Rows.Count && sheetX.Cells[i, 1].Value != null)
                {
                    if (Convert.ToString(sheetX.Cells[i, 1].Value) == name)
                    {
                        // Shifting the rows up leaves no gap in column 1, so the scans in Save and
                        // Delete still reach the rows below. Returning after the first match
                        // removes only one row with this name.
                        sheetX.Rows[i].Delete(XlDeleteShiftDirection.xlShiftUp);
                        return;
                    }
                    ++i;
                }
            }
        }
    }
}

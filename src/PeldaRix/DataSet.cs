/*
 * Wraps an EvrovoDataTable in a COM-visible object so Excel automation code can read and change
 * its name, sheet, range, column indices, pin icon and data type, then save or delete it. The
 * property setters only write to the wrapped table, and Save is what calls the table's own Save.
 * Save fills in a default pin, normalises the column indices and asks the add-in to reload its
 * ranges. ExtractSubset reads the visible rows of the table's range. It copies the heading row,
 * and each row whose latitude and longitude fall inside given bounds, to another sheet, then
 * returns the address of the copied block.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Excel = Microsoft.Office.Interop.Excel;
using PeldaRix;


namespace PeldaRix
{
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]

   
    public class DataSet
    {

        

        /// <summary>
        /// The wrapped table that every property and method reads or changes, so two DataSet
        /// objects built on the same table share its state.
        /// </summary>
        private EvrovoDataTable mdt;
        /// <summary>
        /// Stays null after the parameterless constructor, so on such an object every rename is
        /// checked against the existing names.
        /// </summary>
        private string originalName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DataSet()
        {
            // LicenseManager.Validate throws when no license is granted for DataSet, so no
            // instance is created without one.
            LicenseManager.Validate(typeof(DataSet));
            mdt = new EvrovoDataTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DataSet(EvrovoDataTable mdt)
        {
            LicenseManager.Validate(typeof(DataSet));
            this.mdt = mdt;
            originalName = mdt.name;
        }

        public string Name
        {
            get { return mdt.name; }
            set
            {
                // The uniqueness check is skipped when the value equals originalName, which is set
                // only when wrapping an existing table and is never updated after a rename.
                if (originalName != value)
                {
                    // A fresh collection is built for each rename and searched by name, and a
                    // non-null result means the name is already taken.
                    Data.DataTableCollection tables = new Data.DataTableCollection();
                    if (tables.FindByName(value) != null)
                    {
                        // A data set with this name already exists, so keep the current name
                        return;
                    }
                }
                mdt.name = value;
                
            }
        }

        
        public string Worksheet
        {
            get { return mdt.sheet; }
            set { mdt.sheet = value; }
        }

        public bool Enabled
        {
            get { return mdt.enabled; }
            set { mdt.enabled = value;  }
        }


        public string DataRange
        {
            get { return mdt.dataRange; }
            set
            {
                mdt.dataRange = value;
            }
        }



        public bool FirstRowHeadings
        {
            get { return mdt.firstRowHeadings; }
            set
            {
                mdt.firstRowHeadings = value;
            }
        }

        public int LatitudeColumn
        {
            get { return mdt.latFieldId; }
            set
            {
                mdt.latFieldId = value;
            }
        }

        public int LongitudeColumn
        {
            get { return mdt.lngFieldId; }
            set{ mdt.lngFieldId = value; }
        }

        public int NumericColumn
        {
            get { return mdt.NumericFieldId; }
            set { mdt.NumericFieldId = value; }
        }

        public int LabelColumn
        {
            get { return mdt.LabelFieldId; }
            set { mdt.LabelFieldId = value; }
        }

        

        public int PinIcon
        {
            // Callers see the pin as a number, while the table stores an icon name; Pins converts
            // between the two in each direction.
            get { return Pins.GetPinNo(mdt.PinIcon); }
            set { mdt.PinIcon = Pins.GetPinName(value); }
        }

       

        public int DataType
        {
            get { return mdt.datatype; }
            set {
                
                // Values outside 0 to 2 are ignored silently, leaving the previous data type in
                // place.
                if (value < 0 || value > 2)
                {
                    return;
                }
                mdt.datatype = value; 
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            // Without a license the call does nothing and reports no error.
            if (Licensing2.AddInLicenseProvider.IsLicensed())
            {
                // A table with a null or empty name is never saved.
                if (mdt.name == null || mdt.name == "")
                {
                    return;
                }
                if (mdt.PinIcon == null || mdt.PinIcon == "")
                {
                    // Data type 0 gets the circle pin, and any other type gets the fire icon.
                    mdt.PinIcon = mdt.datatype == 0 ? "modern/blu-circle.png" : "svgs/solid/fire.svg";
                }

                // Any negative column index is collapsed to -1, so for example -5 is stored as -1.
                mdt.latFieldId = (mdt.latFieldId < 0) ? -1 : mdt.latFieldId;
                mdt.lngFieldId = (mdt.lngFieldId < 0) ? -1 : mdt.lngFieldId;
                mdt.LabelFieldId = (mdt.LabelFieldId < 0) ? -1 : mdt.LabelFieldId;
                mdt.NumericFieldId = (mdt.NumericFieldId < 0) ? -1 : mdt.NumericFieldId;

                mdt.Save();
                // The reload runs after the write so that the add-in's ranges reflect the saved
                // table.
                AddInHost.AddInHost.ThisAddIn.loadRanges();
            }  
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete()
        {
            // Unlike Save, this performs no license check and no reload.
            mdt.Delete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExtractSubset(string latitudeRange, string longitudeRange, string worksheetName)
        {

            // Extract the latitude min/max
            string[] lrg = latitudeRange.Split(':');
            string[] orrg = longitudeRange.Split(':');
            // Each range must be in "min:max" form, such as "40.5:41.2". Text without a colon, or
            // with a part that does not parse, yields null, and any parts after the second are
            // ignored.
            if (lrg.Length < 2 || orrg.Length < 2)
            {
                return null;
            }
            float minLat, minLn, maxLat, maxLn;
            if (!float.TryParse(lrg[0], out  minLat))
            {
                return null;
            }
            if (!float.TryParse(lrg[1], out maxLat))
            {
                return null;
            }
            if (!float.TryParse(orrg[0], out minLn))
            {
                return null;
            }
            if (!float.TryParse(orrg[1], out maxLn))
            {
                return null;
            }

            // Cannot save into the current data sheet
            if (worksheetName.ToLower() == mdt.sheet.ToLower())
            {
                return null;
            }



            // Check if the worksheet already exits in the workbook. Will overwrite any
            // existing sheet with matching name
            Excel.Worksheet targetSheet = null;
            // Sheet names are compared without regard to case, both here and in the check above.
            foreach(Excel.Worksheet sheet in AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets)
            {
                if(sheet.Name.ToLower() == worksheetName.ToLower())
                {
                    targetSheet = sheet;
                    targetSheet.Cells.Clear();
                    break;
                }
            }
            if(targetSheet == null)
            {
                targetSheet = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add();
                targetSheet.Name = worksheetName;
            }


            

            Excel.Worksheet dataSheet = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[mdt.sheet];

            // Only visible cells are read, so rows hidden by filtering are skipped, and the
            // visible cells may form several separate areas.
            Excel.Range visibleRange = dataSheet.Range[mdt.dataRange]
                .SpecialCells(Excel.XlCellType.xlCellTypeVisible, System.Reflection.Missing.Value);

            
            // cnt counts the rows written so far; while it is 0 and FirstRowHeadings is set, the
            // current row is treated as the header.
            int cnt = 0;
            Excel.Range rr;
            float lat, lon;
                

            foreach (Excel.Range area in visibleRange.Areas)
            {
                   
                foreach(Excel.Range row in area.Rows)
                {

                    lat = lon = 0f;

                    // Column indices are zero-based, hence the +1 for the one-based Cells index. A
                    // row whose latitude or longitude does not parse is skipped, but the header
                    // row is not parsed at all.
                    if ((cnt != 0 || !mdt.firstRowHeadings) &&
                        !(float.TryParse("" + row.Cells[mdt.latFieldId + 1].Value, out lat) &&
                        float.TryParse("" + row.Cells[mdt.lngFieldId + 1].Value, out lon)))
                    {
                        continue;
                    }

                    // A row is copied when both coordinates lie inside the inclusive bounds, for
                    // example lat 40.7 within 40.5:41.2; the header is copied regardless. If a
                    // minimum exceeds its maximum, no data row can match.
                    if( (lat >= minLat && lat <= maxLat && lon >= minLn && lon <= maxLn) ||
                        (cnt == 0  && mdt.firstRowHeadings))
                    {
                        Regex rr1 = new Regex(@"\d+");
                        // Both row numbers of the source row's address are swapped for the running
                        // count, so the header and each matching row are written to rows 1, 2, 3…
                        // of the target sheet.
                        string range = rr1.Replace(row.Address[Excel.XlReferenceStyle.xlA1], (++cnt).ToString());
                        rr = targetSheet.Range[range];

                        rr.Value = row.Value;
                    }
                        
                       
                }
            }
            // Null is returned only when no row at all, not even a header, was written.
            if(cnt == 0)
            {
                return null;
            }
            // ilocc is the last index of the range text once its final row number is stripped, for
            // example "A5:F200" gives "A5:F" and ilocc 3.
            int ilocc = mdt.dataRange.TrimEnd("0123456789".ToCharArray()).Length - 1;

            // The result reuses the data range's columns from row 1, where the copied rows start,
            // with the copied row count as the end, e.g. "A5:F200" with 12 rows copied gives "A1:F12".
            return new Regex(@"\d+").Replace(mdt.dataRange.Substring(0, ilocc + 1), "1") + cnt.ToString();

        }
    }
}

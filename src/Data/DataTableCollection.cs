/*
 * Keeps the workbook's data-table definitions as a list that the constructor loads from a settings
 * worksheet, one table per row. If that sheet is missing and the workbook is saved, it instead
 * imports legacy .mdt XML files whose stored workbook name matches the active workbook, writes
 * each one to the sheet, and saves the workbook. SaveAll clears the sheet and calls each table's
 * Save in list order. Name lookups ignore case.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PeldaRix;
using WorksheetTools;

namespace Data
{
    /// <summary>
    /// Entries mirror rows of one worksheet, and each entry's own Save and Delete act on that
    /// storage.
    /// </summary>
    class DataTableCollection : List<EvrovoDataTable>
    {
        /// <summary>
        /// Stays null in standalone mode, or when no sheet was found, until SaveAll gets or creates
        /// one.
        /// </summary>
        Worksheet evrovoSheet;

        /// <summary>
        /// Reading happens at construction, so a new collection shows the workbook as it is at that
        /// moment.
        /// </summary>
        public DataTableCollection()
        {
            LoadFromSheet();
        }

        /// <summary>
        /// Sums the end row numbers of enabled tables only. Disabled tables add nothing, and an
        /// empty list gives 0.
        /// </summary>
        public int EnabledRangeTotal()
        {
            try
            {
                int total = 0;

                foreach (EvrovoDataTable m in this)
                {
                    if (m.enabled)
                    {
                        // The marker count is the row number at the end of the address, so "A1:F25"
                        // and "$A$1:$F$25" count as 25; this assumes each range starts on row 1.
                        total += Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(m.dataRange, @"\d+$").Value);
                    }
                }
                return total;
            }
            catch (Exception)
            {
                // Any range that does not end in a row number makes the whole total 0, not just
                // that one table's share.
                return 0;
            }
        }

        /// <summary>
        /// Both sides are lowered before comparing, so "Sales" matches "SALES".
        /// </summary>
        public bool ContainsTable(string name)
        {
            foreach (EvrovoDataTable m in this)
            {
                if (m.name.ToLower() == name.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        public void SaveAll()
        {
            // An empty list returns early, so the sheet is neither created nor cleared.
            if (this.Count == 0)
            {
                return;
            }

            if (evrovoSheet == null)
            {
                evrovoSheet = WorksheetLocator.GetOrCreateSheet();
            }
            // The sheet is cleared before any table's Save runs, so earlier contents do not remain
            // beside what those calls write.
            evrovoSheet.Cells.Clear();

            foreach (EvrovoDataTable m in this)
            {
                m.Save();
            }
        }

        /// <summary>
        /// Only the first case-insensitive match is removed. Delete runs while the entry is still
        /// in the list, and the break stops the loop right after RemoveAt shifts the later indexes.
        /// </summary>
        public void RemoveByName(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].name.ToLower() == name.ToLower())
                {
                    this[i].Delete();
                    this.RemoveAt(i);
                    break;
                }
            }
        }


        /// <summary>
        /// Each row holds a table's settings in columns 1 to 17, in the order they are assigned
        /// below, and its checksum in column 100.
        /// </summary>
        private void LoadFromSheet()
        {
            // In standalone mode nothing is loaded: the list stays empty and evrovoSheet stays
            // null.
            if (ThisAddIn.getIsStandaloneMode())
            {
                return;
            }

            evrovoSheet = WorksheetLocator.FindSheet();
            if (evrovoSheet != null)
            {
                // Reading stops at the first row with an empty column 1, so a blank name cell ends
                // the list even if rows follow it.
                for (int r = 1; r <= evrovoSheet.Cells.Rows.Count && evrovoSheet.Cells[r, 1].Value != null; r++)
                {
                    EvrovoDataTable thisMDT = new EvrovoDataTable();
                    try
                    {
                        thisMDT.name = Convert.ToString(evrovoSheet.Cells[r, 1].Value);
                        thisMDT.enabled = evrovoSheet.Cells[r, 2].Value;
                        thisMDT.sheet = evrovoSheet.Cells[r, 3].Value;
                        thisMDT.datatype = Convert.ToInt32(evrovoSheet.Cells[r, 4].Value);
                        thisMDT.dataRange = evrovoSheet.Cells[r, 5].Value;
                        thisMDT.firstRowHeadings = evrovoSheet.Cells[r, 6].Value;
                        thisMDT.hasLatLngs = evrovoSheet.Cells[r, 7].Value;
                        thisMDT.latFieldId = Convert.ToInt32(evrovoSheet.Cells[r, 8].Value);
                        thisMDT.lngFieldId = Convert.ToInt32(evrovoSheet.Cells[r, 9].Value);
                        thisMDT.NumericFieldId = Convert.ToInt32(evrovoSheet.Cells[r, 10].Value);
                        thisMDT.LabelFieldId = Convert.ToInt32(evrovoSheet.Cells[r, 11].Value);
                        thisMDT.PinIcon = evrovoSheet.Cells[r, 12].Value;
                        // Empty cells fall back to defaults here and below: columns 13, 15 and 17
                        // become true, column 14 an empty string and column 16 0. Rows without
                        // these cells still load.
                        thisMDT.DisplayInfobox = evrovoSheet.Cells[r, 13].Value != null ? evrovoSheet.Cells[r, 13].Value : true;
                        thisMDT.InfoboxColumns = evrovoSheet.Cells[r, 14].Value == null ? "" : evrovoSheet.Cells[r, 14].Value;
                        thisMDT.ClickToDataRow = evrovoSheet.Cells[r, 15].Value != null ? evrovoSheet.Cells[r, 15].Value : true;
                        thisMDT.ClickHyperlinkColumn = evrovoSheet.Cells[r, 16].Value == null ? 0 : Convert.ToInt32(evrovoSheet.Cells[r, 16].Value);
                        thisMDT.AllowPinDrag = evrovoSheet.Cells[r, 17].Value != null ? evrovoSheet.Cells[r, 17].Value : true;
                        thisMDT.Checksum = evrovoSheet.Cells[r, 100].Value;

                        this.Add(thisMDT);
                    }
                    catch
                    {
                        thisMDT.Delete();
                        r--;
                    }
                }
            }
            else if (AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Saved)//backwards compatibility only... if there is no Evrovo Sheet in a saved workbook, try loading from here
            {
                // The Viewer version skips the legacy import entirely.
                if (AddInHost.AddInHost.ThisAddIn.CurrentVersion != ThisAddIn.EvrovoVersion.Viewer)
                {
                    // The legacy files hold one serialized table each and are read from the
                    // application's data folder.
                    DirectoryInfo di = new DirectoryInfo(AppDataLocator.GetDataFolder()); //my settings path
                    foreach (FileInfo thisFile in di.GetFiles("*.mdt"))
                    {
                        // A file that fails to read or deserialize is skipped silently, and the
                        // loop moves on to the next file.
                        try
                        {
                            XmlSerializer ser = new XmlSerializer(typeof(EvrovoDataTable));
                            EvrovoDataTable thisMDT;
                            using (TextReader reader = new StreamReader(thisFile.FullName))
                            {
                                thisMDT = (EvrovoDataTable)ser.Deserialize(reader);
                            }
                            // A table is imported only if its stored workbook name equals the
                            // active workbook's name. It is written through Save before it joins
                            // the list.
                            if (thisMDT.workbook == AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Name)
                            {
                                thisMDT.Save();
                                this.Add(thisMDT);
                            }
                        }
                        catch
                        { }
                    }
                    // The workbook is saved only when at least one table was imported, which
                    // stores the new sheet rows in the file.
                    if (this.Count > 0)
                    {
                        AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same case-insensitive rule as ContainsTable and returns the first match, or
        /// null if there is none.
        /// </summary>
        public EvrovoDataTable FindByName(string name)
        {
            foreach (EvrovoDataTable m in this)
            {
                if (m.name.ToLower() == name.ToLower())
                {
                    return m;
                }
            }
            return null;
        }
    }

}

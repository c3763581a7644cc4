/*
 * Finds, shows, hides and creates a worksheet in the active workbook whose upper-cased name equals
 * StringLookup.GetString(106). Each method starts from FindSheet, which returns the first matching
 * sheet or null. GetOrCreateSheet adds the sheet only when none exists, then calls Save on stored
 * data tables from the add-in's data folder that belong to this workbook.
 */
namespace WorksheetTools {
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using Microsoft.Office.Interop.Excel;
    using AddInHost;
    using PeldaRix;
    using AppConstants;

    internal static class WorksheetLocator {

        public static bool HasSheet() {
            if (FindSheet() == null) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false both when the sheet is missing and when it is hidden or very hidden.
        /// </summary>
        public static bool IsSheetVisible() {
            Worksheet sheet = WorksheetLocator.FindSheet();
            if (sheet != null) {
                if (sheet.Visible != XlSheetVisibility.xlSheetVisible) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public static void SetSheetVisible(bool visible) {
            Worksheet sheet = WorksheetLocator.FindSheet();
            if (sheet != null) {
                // Hiding uses xlSheetHidden, which Excel's Unhide command can reverse, unlike the
                // xlSheetVeryHidden state set at creation.
                sheet.Visible = (visible ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetHidden);
            }
        }

        public static Worksheet FindSheet() {
            foreach (Worksheet sheet in AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets) {
                if ((sheet.Name.ToUpper() == StringLookup.GetString(106))) {
                    return sheet;
                }
            }
            return null;
        }

        public static Worksheet GetOrCreateSheet() {
            Worksheet worksheet = WorksheetLocator.FindSheet();
            if ((worksheet == null)) {
                Worksheet current = AddInHost.ThisAddIn.Application.ActiveWorkbook.ActiveSheet;
                // Passing the last sheet as the After argument appends the new sheet at the end of
                // the tab order.
                worksheet = AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add(Type.Missing, AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Count], Type.Missing, Type.Missing);
                worksheet.Name = StringLookup.GetString(106);
                worksheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
                // Adding a sheet makes it active, so the sheet that was active before is
                // reactivated.
                current.Activate();
                System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(AppDataLocator.GetDataFolder());
                foreach (System.IO.FileInfo fileInfo in directoryInfo.GetFiles()) {
                    // A file that cannot be read or deserialized, including one with a DTD, is
                    // skipped and the loop goes on.
                    try {
                        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(EvrovoDataTable));
                        EvrovoDataTable evrovoDataTable;
                        using (System.IO.StreamReader streamReader = new System.IO.StreamReader(fileInfo.FullName)) {
                            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(streamReader, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
                            evrovoDataTable = (EvrovoDataTable)xmlSerializer.Deserialize(xmlReader);
                        }
                        // Only tables whose workbook field matches the active workbook's name are
                        // saved; the others are left alone.
                        if ((evrovoDataTable.workbook.CompareTo(AddInHost.ThisAddIn.Application.ActiveWorkbook.Name) == 0)) {
                            evrovoDataTable.Save();
                        }
                    }
                    catch (Exception) {
                    }
                }
            }
            return worksheet;
        }
    }
}

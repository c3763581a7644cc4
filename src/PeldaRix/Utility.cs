/*
 * Static helpers for an Excel add-in, covering licensing, checksums, worksheet lookups and value
 * formatting. A product key goes through GetVersion to pick an edition. Activated stores that
 * edition on the shared add-in instance and writes encrypted settings. IsActionAllowedForVersion
 * later reads the stored edition to enforce row limits. Encrypt and Decrypt are keyed by the
 * hardware id, so their values only round-trip where that id is the same; the Shared pair uses
 * fixed inputs and gives the same result on every machine, which the checksums rely on. Worksheet
 * helpers work on the active workbook and match sheet names case-insensitively.
 */
using Data;
using Microsoft.Office.Interop.Excel;
using System;
using System.DirectoryServices;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PeldaRix
{
    public static class Utility
    {
        /// <summary>
        /// False whenever the add-in reports standalone mode, so callers must check this before
        /// touching the Excel object model.
        /// </summary>
        public static bool ExcelEnabled
        {
            get { return !ThisAddIn.getIsStandaloneMode(); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SharedDecrypt(string value)
        {
            // Reverses SharedEncrypt only; the fixed second and third arguments must match
            // exactly, and a null value throws at ToString.
            return CipherUtility.Decrypt<System.Security.Cryptography.AesManaged>(value.ToString(),
                  "Their brand boy",
                  "The World Needs Evrovo");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SharedEncrypt(string value)
        {
            return CipherUtility.Encrypt<System.Security.Cryptography.AesManaged>(value,
                "Their brand boy",
                "The World Needs Evrovo");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Decrypt(string value)
        {
            // The second argument is the hardware id with the first three flags set; Encrypt must
            // pass the same flags, or values saved by it will not decrypt here or on another
            // machine.
            return CipherUtility.Decrypt<System.Security.Cryptography.AesManaged>(value.ToString(),
                ActivationHelper.GetHardwareId(true, true, true, false),
                "Know the game and play it");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Encrypt(string value)
        {
            return CipherUtility.Encrypt<System.Security.Cryptography.AesManaged>(value,
                ActivationHelper.GetHardwareId(true, true, true, false),
                "Know the game and play it");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetIntValue(object value)
        {
            int val;
            // Any text that is not a whole Int32 gives 0, so "12" returns 12 while "12.5", "" or
            // an out-of-range number all return 0; a null value throws before parsing.
            if (int.TryParse(value.ToString(), out val))
            {
                return val;
            }

            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ThisAddIn.EvrovoVersion GetVersion(string productKey)
        {
            // Keys longer than 28 characters are classified by the sum of the character codes at
            // indexes 12 and 13; a sum matching none of the three values below falls through to
            // Viewer.
            if (productKey.Length > 28)
            {
                int character10_11 = (int)productKey[12] + (int)productKey[13];

                if (character10_11 == 160)
                {
                    return ThisAddIn.EvrovoVersion.Pro;
                }

                if (character10_11 == 148)
                {
                    return ThisAddIn.EvrovoVersion.Developer;
                }

                if (character10_11 == 150)
                {
                    return ThisAddIn.EvrovoVersion.Lite;
                }

            }
            else if (productKey == "FREEVERSION")
            {
                return ThisAddIn.EvrovoVersion.Free;
            }

            // Reached for unrecognised long keys and for every short key except the exact free
            // literal, including an empty string.
            return ThisAddIn.EvrovoVersion.Viewer;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Activated(string productKey)
        {

            // The edition is stored on the shared instance first because every branch below, and
            // later limit checks, read it back from there.
            AddInHost.AddInHost.ThisAddIn.version = GetVersion(productKey);

            if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Pro)
            {
                // The stored edition name is encrypted with the hardware-keyed Encrypt. Pro and
                // Developer also hide the ribbon's utility tab and free-version label.
                Properties.Settings.Default.version = Encrypt("Pro");         
                AddInHost.AddInHost.GetRibbons().EvrovoRibbon.tabUtility.Visible = false;
                AddInHost.AddInHost.GetRibbons().EvrovoRibbon.lblFreeVersionName.Visible = false;
            }
            else if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Lite)
            {
                Properties.Settings.Default.version = Encrypt("Lite");
            }
            else if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Developer)
            {
                Properties.Settings.Default.version = Encrypt("Developer");
                AddInHost.AddInHost.GetRibbons().EvrovoRibbon.tabUtility.Visible = false;
                AddInHost.AddInHost.GetRibbons().EvrovoRibbon.lblFreeVersionName.Visible = false;
            }
            else if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Viewer)
            {
                Properties.Settings.Default.version = Encrypt("Viewer");
            }

            string message = "Welcome to Evrovo Version";
            
            // Free matches none of the branches above, so it leaves the stored version setting as
            // it was.
            if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Free)
            {
                message += ", Viewer";
            }
            else if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Lite)
            {
                message += Environment.NewLine + Environment.NewLine +
                            "Limited to 100 locations per file " + Environment.NewLine +
                            "Only 1 map is allowed per file, no unique points";
            }

            MessageBox.Show(message, "Evrovo for Excel!", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The license date is reset only for paid editions activated with a key different from
            // the saved one, so re-entering the same key keeps the original date. This must run
            // before productKey is overwritten below.
            if (AddInHost.AddInHost.ThisAddIn.version != ThisAddIn.EvrovoVersion.Free && Properties.Settings.Default.productKey != productKey)
            {
                Properties.Settings.Default.LicenseDate = Utility.Encrypt(DateTime.Today.ToShortDateString());
            }

            // Pre-increments the instance counter before encrypting it, so every call counts,
            // including re-activation with the same key; a count of 2 is stored as encrypted "3".
            Properties.Settings.Default.Renewals = Encrypt((++AddInHost.AddInHost.ThisAddIn.renewals).ToString());
            Properties.Settings.Default.productKey = productKey;
            // Persists all the settings changed above in one save; nothing written earlier in this
            // method is kept if this line is not reached.
            Properties.Settings.Default.Save();

 
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ConnectionToEvrovoExists()
        {
            try
            {
                // Only proves a TCP connection to the fixed host on port 80 can be opened; any
                // failure, including name resolution or refusal, is caught and reported as false.
                TcpClient tcpClient = new TcpClient("db4.evrovo.com", 80);
                tcpClient.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsValidOfflineProductKey(string productKey)
        {
            // Requires more than 28 characters and that indexes 24 to 28 repeat the characters at
            // 8, 3, 14, 12 and 19 in that order; the short-circuit length test stops the indexing
            // from throwing on short keys.
            if (productKey.Length > 28 && productKey[24] == productKey[8] && productKey[25] == productKey[3] && productKey[26] == productKey[14] && productKey[27] == productKey[12] && productKey[28] == productKey[19])
            {
                return true;
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsActionAllowedForVersion(int existingRowCount, int selectedRowCount = 0)
        {
 
            // Only Lite and Viewer are limited; every other edition always gets true without a
            // prompt.
            if (AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Lite || AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Viewer)
            {
                int requestedTotal = existingRowCount + selectedRowCount;
                // The limit is checked against existing plus selected rows. For example, Viewer
                // with 80 existing and 30 selected totals 110, which exceeds 100, so the user is
                // prompted and false is returned.
                int maxAllowed = AddInHost.AddInHost.ThisAddIn.version == ThisAddIn.EvrovoVersion.Lite ? 300 : 100;

                if (requestedTotal > maxAllowed)
                {
                    string msg = "";
                    // The wording depends on which counts are nonzero; with 30 selected and 80
                    // existing it reads "Currently 30 row selected and 80 existing".
                    if (selectedRowCount > 0)
                    {
                        msg = "Currently " + System.Convert.ToString(selectedRowCount) + " row";
                        if (existingRowCount > 0)
                        {
                            msg = msg + " selected and " + existingRowCount + " existing";
                        }
                    }
                    else
                    {
                        msg = "Currently " + System.Convert.ToString(existingRowCount) + " row";
                    }
                    msg = msg  +
                        " exceeds the maximum allowed of " +
                        AddInHost.AddInHost.ThisAddIn.EvrovoVersionProductToString() + " version of " + maxAllowed.ToString("N0") + ". " + Environment.NewLine +
                        "Do you wish to upgrade for unlimited rows?";
                        
                    // The answer only decides whether the purchase page opens in the default
                    // browser; the action is refused either way.
                    if(MessageBox.Show(msg, "Evrovo for Excel!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("http://www.evrovo.com/buy-now");
                    }

                    return false;
                }
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetChecksum(EvrovoDataTable mdt)
        {
            Worksheet sheet = null;

            // Uses the first sheet in the active workbook whose name matches mdt.sheet, ignoring
            // case.
            for (int i = 1; i <= AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets.Count; i++)
            {
                if (AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[i].Name.ToUpper() == mdt.sheet.ToUpper())
                {
                    sheet = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[i];
                    break;
                }
            }

            StringBuilder sb = new StringBuilder();

            // The last row comes from the trailing digits of dataRange, so "A1:F250" gives 250. A
            // range not ending in digits yields an empty match, and Convert.ToInt32 then throws.
            int lastRow = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(mdt.dataRange, @"\d+$").Value);

            for (int row = 1; row <= lastRow; row++)
            {
                // latFieldId is zero-based while Excel columns are one-based, hence the +1. Empty
                // cells are skipped, so moving a value between blank rows leaves the checksum
                // unchanged.
                if (sheet.Cells[row, (mdt.latFieldId + 1)].Value != null)
                {
                    sb.Append(sheet.Cells[row, (mdt.latFieldId + 1)].Value.ToString());
                }
            }

            // SHA-512 over the UTF-16 bytes gives 64 bytes, printed as 128 hex characters without
            // dashes and then shared-encrypted, so any machine can produce and compare it.
            var bytes = (new SHA512Managed()).ComputeHash(System.Text.Encoding.Unicode.GetBytes(sb.ToString()));
            return SharedEncrypt(BitConverter.ToString(bytes).Replace("-", string.Empty));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetEvrovoChecksum()
        {
            StringBuilder sb = new StringBuilder();
            // Concatenates the settings of every table in enumeration order, including each
            // table's stored data Checksum. Reordering tables, or changing any listed field or
            // data checksum, changes the result.
            DataTableCollection tables = new DataTableCollection();

            foreach (EvrovoDataTable evrovoDataTable in tables)
            {
                sb.Append(evrovoDataTable.enabled);
                sb.Append(evrovoDataTable.name);
                sb.Append(evrovoDataTable.dataRange);
                sb.Append(evrovoDataTable.sheet);
                sb.Append(evrovoDataTable.workbook);
                sb.Append(evrovoDataTable.firstRowHeadings);
                sb.Append(evrovoDataTable.hasLatLngs);
                sb.Append(evrovoDataTable.latFieldId);
                sb.Append(evrovoDataTable.lngFieldId);
                sb.Append(evrovoDataTable.NumericFieldId);
                sb.Append(evrovoDataTable.LabelFieldId);
                sb.Append(evrovoDataTable.PinIcon);
                sb.Append(evrovoDataTable.datatype);
                sb.Append(evrovoDataTable.Checksum);
            }

            var bytes = (new SHA512Managed()).ComputeHash(System.Text.Encoding.Unicode.GetBytes(sb.ToString()));
            return SharedEncrypt(BitConverter.ToString(bytes).Replace("-", string.Empty));
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetHtmlFromExcelNumberFormat(object value, string format)
        {
            string rVal;

            try
            {

                // Dates and numbers are translated from Excel formats; every other type, including
                // decimal, is returned as plain text. Any exception also falls back to the plain
                // text.
                if (value.GetType() == typeof(System.DateTime))
                {

                    // Strips Excel-only markers and swaps the pound and euro signs for codes
                    // before the string is used as a .NET date format.
                    format = format.Replace("'", "").Replace("[$-409]", "").Replace("\\", "").Replace("\u00a3", "GBP").Replace("\u20ac", "EUR");

                    rVal = System.Convert.ToDateTime(value).ToString(format);

                }
                else if (value.GetType() == typeof(System.Int32) || value.GetType() == typeof(System.Double))
                {

                    // Each section has a format and a prefix template. The "@" in a template is
                    // later replaced by the formatted number, so a currency symbol found in a
                    // section is placed before it.
                    string Positive = "";
                    string Negative = Positive;
                    string Zero = Positive;

                    string cur = "@";
                    string Positive_prefix = cur;
                    string Negative_prefix = cur;
                    string Zero_prefix = cur;

                    // Excel sections are positive;negative;zero;text, so the array index decides
                    // which section each piece fills.
                    string[] arrFormat = format.Split(';');

                    format = "";

                    for (int i = 0; i <= arrFormat.GetUpperBound(0); i++)
                    {

                        // Only the first padding marker per section is removed; a later one stays
                        // in the .NET format.
                        int iPos = arrFormat[i].IndexOf("_");
                        if (iPos > -1)
                        {
                            // remove the underscore and the character after it
                            arrFormat[i] = arrFormat[i].Substring(0, iPos) + arrFormat[i].Substring(iPos + 2, arrFormat[i].Length - (iPos + 2));
                        }

                        iPos = arrFormat[i].IndexOf("[$");

                        if (iPos > -1)
                        {

                            // get currency up to ], e.g. "$" from "[$$-409]"

                            int iPos2 = arrFormat[i].IndexOf("]", iPos);

                            // The template for this section becomes "$@", and the whole bracketed
                            // tag is cut from the format.
                            string MoneyPrefix = arrFormat[i].Substring(iPos + 2, iPos2 - (iPos + 2)).Split('-')[0];
                            arrFormat[i] = arrFormat[i].Substring(0, iPos) + arrFormat[i].Substring(iPos2 + 1);

                            if (i == 0)
                            {
                                Positive_prefix = MoneyPrefix + "@";
                            } else if (i == 1)
                            {
                                Negative_prefix = MoneyPrefix + "@";
                            } else if (i == 2)
                            {
                                Zero_prefix = MoneyPrefix + "@";
                            } else
                            {
                                // A currency tag in a fourth section only changes the fallback
                                // template used for unformatted output.
                                cur = MoneyPrefix + "@";
                            }
                            
                        }

                        if (i == 0)
                        {
                            Positive = arrFormat[i];

                            // With exactly two sections, zero shares the positive format, as in
                            // Excel.
                            if (arrFormat.GetUpperBound(0) == 1)
                            {
                                Zero = Positive;
                            }
                        }
                        else if (i == 1)
                        {
                            Negative = arrFormat[i];
                        }
                        else if (i == 2)
                        {
                            Zero = arrFormat[i];
                        }
                        
                    }

                    // Zero uses the positive section unless a third section exists. Negatives use
                    // the second section and are formatted as absolute values, because that
                    // section carries its own sign. For example, "#,##0;(#,##0)" with -1234 yields
                    // "(1,234)".
                    if (System.Convert.ToDecimal(value) > 0 || (System.Convert.ToDecimal(value) == 0 && arrFormat.GetUpperBound(0) < 2))
                    {
                        rVal = Positive_prefix.Replace("@", System.Convert.ToDecimal(value).ToString(Positive));

                    } else if (arrFormat.GetUpperBound(0)>0  && System.Convert.ToDecimal(value) < 0)
                    {
                        rVal = Negative_prefix.Replace("@", (System.Convert.ToDecimal(value) * -1).ToString(Negative));
                    }
                    else if (System.Convert.ToDecimal(value) == 0)
                    {
                        rVal = Zero_prefix.Replace("@", System.Convert.ToDecimal(value).ToString(Zero));
                    }
                    else
                    {
                        // Reached for negatives when only one section exists; the value is printed
                        // unformatted inside the fallback template.
                        rVal = cur.Replace("@", Convert.ToString(value));
                    }
                }
                else
                {
                    rVal = value.ToString();
                }
            }
            catch (Exception)
            {
                rVal = value.ToString();
            }


            return rVal;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetHyperlink(string uri)
        {
            if (System.Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                return uri;
            }

            uri = "http://" + uri;
            if (System.Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                return uri;
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDocumentProperty(string propertyName, string value)
        {
            Microsoft.Office.Core.DocumentProperties properties = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.CustomDocumentProperties;

            // Existence is tested through GetDocumentProperty, so a property that cannot be read
            // is treated as missing and added. New properties are plain strings not linked to
            // content.
            if (GetDocumentProperty(propertyName) != null)
            {
                properties[propertyName].Value = value;
            }
            else
            {
                properties.Add(propertyName, false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDocumentProperty(string propertyName)
        {
            try
            {
                // A linear scan with an exact, case-sensitive name match. Any COM error is
                // swallowed and reported as null, the same as a missing property.
                Microsoft.Office.Core.DocumentProperties properties = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.CustomDocumentProperties;
                foreach (Microsoft.Office.Core.DocumentProperty property in properties)
                {    
                    if (property.Name == propertyName) return property.Value.ToString();
                }
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetLastColumnUsed(Worksheet worksheet)
        {

            // Searching backwards from A1 for any content wraps around to the last used cell.
            // Column order makes that the rightmost used column. Formulas are searched, so cells
            // holding a formula count even if they display nothing; an empty sheet gives 0.
            Range lastColumn = worksheet.Cells.Find(
                  "*"
                  , worksheet.Cells[1, 1]
                  , Microsoft.Office.Interop.Excel.XlFindLookIn.xlFormulas
                  , Microsoft.Office.Interop.Excel.XlLookAt.xlPart
                  , Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns
                  , Microsoft.Office.Interop.Excel.XlSearchDirection.xlPrevious, false);

            return lastColumn != null ? lastColumn.Column : 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetLastColumnUsed(String worksheetName)
        {
            Worksheet worksheet = GetWorksheet(worksheetName);
            // A missing sheet returns 0, the same value as an empty sheet.
            return worksheet != null ? GetLastColumnUsed(worksheet) : 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetLastRowUsed( Worksheet worksheet)
        {
            // Same wrap-around search as the column version, but row order finds the bottom-most
            // used row; 0 for an empty sheet.
            Range lastCell = worksheet.Cells.Find(
               "*"
               , worksheet.Cells[1, 1]
               , Microsoft.Office.Interop.Excel.XlFindLookIn.xlFormulas
               , Microsoft.Office.Interop.Excel.XlLookAt.xlPart
               , Microsoft.Office.Interop.Excel.XlSearchOrder.xlByRows
               , Microsoft.Office.Interop.Excel.XlSearchDirection.xlPrevious, false);

            return lastCell != null ? lastCell.Row : 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetLastRowUsed(string worksheetName)
        {
            Worksheet worksheet = GetWorksheet(worksheetName);
            // A missing sheet returns 0, the same value as an empty sheet.
            return worksheet != null ? GetLastRowUsed(worksheet) : 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Worksheet GetWorksheet(string name)
        {
            // The first case-insensitive match wins; null when no sheet of the active workbook
            // matches.
            name = name.ToUpper();
            foreach( Worksheet ws in AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets)
            {
                if (ws.Name.ToUpper() == name) return ws;
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ConvertToJS(string str)
        {
            // Group separators must go before the decimal swap. In German culture "1.234,5"
            // becomes "1234,5" and then "1234.5"; in the other order the new point would be
            // stripped.
            str = str.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
            str = str.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");

            return str;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ConvertFromJS(string str)
        {
            // Only the decimal point is localised and no group separators are added back, so
            // "1234.5" becomes "1234,5" in German culture.
            str = str.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            return str;
        }
    }
}

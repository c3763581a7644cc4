/*
 * Builds one text page as a string, line by line, from lookup strings, from map layers read out of
 * visible worksheet rows, and from location, key and heatmap settings. BuildPage writes the fixed
 * parts and calls BuildLayers in the middle. BuildLayers sends each enabled table to the point or
 * path builder, and both of those call BuildPinScript for each row unless the heatmap is on. The
 * instance field chunkCount is shared along that path: BuildPage zeroes it, each layer builder
 * raises it for every chunk it opens, and BuildLayers reads the total at the end. Cells are read
 * and painted through dynamic call sites held in static fields, each created on first use and then
 * reused.
 */
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace Reporting {
    /// <summary>
    /// Each instance is licence-checked when it is constructed, through the provider named in this
    /// attribute. Apart from chunkCount, all state is static: the call sites and the resolved
    /// conversion type are filled lazily and then shared by every instance.
    /// </summary>
    [System.ComponentModel.LicenseProviderAttribute(typeof(Licensing2.AddInLicenseProvider))]
    internal class ReportBuilder {
        
        /// <summary>
        /// Number of row chunks opened so far during one BuildPage run. Each layer builder adds one
        /// when it starts a table and one more after every 10000 rows. BuildLayers then writes one
        /// line per chunk, numbered 1 to this value. Example: two tables of 4000 and 12000 visible
        /// rows give 1 + 2 = 3 chunks.
        /// </summary>
        private int chunkCount;
        
        /// <summary>
        /// Delegate shape for the dynamic call in TryParseCellNumber. A System.Func type cannot
        /// carry an out parameter, so the call that fills a double through out needs its own
        /// delegate.
        /// </summary>
        private delegate object StaticCallWithOutDouble(CallSite site, System.Type type, object value, out double result);
        
        /// <summary>
        /// Type resolved once by GetValueConversionType. ReadCellText and ReadCellNumber call
        /// static members on it.
        /// </summary>
        private static System.Type valueConversionType;
        
        /// <summary>
        /// Call site used by GetWorksheet. It invokes one member on the application factory with a
        /// native sheet object and returns the wrapped sheet.
        /// </summary>
        private static CallSite<System.Func<CallSite, Microsoft.Office.Tools.Excel.ApplicationFactory, object, object>> worksheetSite;
        
        /// <summary>
        /// Call site that reads one member of a cell object. ReadCellText, ReadCellNumber and
        /// TryParseCellNumber all start from its result.
        /// </summary>
        private static CallSite<System.Func<CallSite, object, object>> cellValueSite;
        
        /// <summary>
        /// Static call on the conversion type that turns a cell value into text. Its dynamic result
        /// still passes through textResultSite.
        /// </summary>
        private static CallSite<System.Func<CallSite, System.Type, object, object>> textCallSite;
        
        /// <summary>
        /// Converts the dynamic result of textCallSite to string.
        /// </summary>
        private static CallSite<System.Func<CallSite, object, string>> textResultSite;
        
        /// <summary>
        /// Static call on the conversion type that turns a cell value into a number. Its dynamic
        /// result still passes through numberResultSite.
        /// </summary>
        private static CallSite<System.Func<CallSite, System.Type, object, object>> numberCallSite;
        
        /// <summary>
        /// Converts the dynamic result of numberCallSite to double. A result that cannot convert
        /// makes the binder throw here.
        /// </summary>
        private static CallSite<System.Func<CallSite, object, double>> numberResultSite;
        
        /// <summary>
        /// Instance call on a cell value that gives the text numberParseSite parses.
        /// </summary>
        private static CallSite<System.Func<CallSite, object, object>> valueTextSite;
        
        /// <summary>
        /// Static call on typeof(double) that takes text and an out double, and returns whether a
        /// number came out.
        /// </summary>
        private static CallSite<StaticCallWithOutDouble> numberParseSite;
        
        /// <summary>
        /// Reads the member of a cell whose colour member colorSite then sets.
        /// </summary>
        private static CallSite<System.Func<CallSite, object, object>> interiorSite;
        
        /// <summary>
        /// Sets one member on the object from interiorSite to an int colour value.
        /// </summary>
        private static CallSite<System.Func<CallSite, object, int, object>> colorSite;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportBuilder() {
            // Validate throws a LicenseException when the provider grants no valid licence, so no
            // ReportBuilder can be constructed without one.
            System.ComponentModel.LicenseManager.Validate(typeof(ReportBuilder));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string BuildPage(int rowCount) {
            // Resets the shared chunk counter before BuildLayers runs. This makes chunk numbers
            // start at 1 on every page, so chunk lines from an earlier build are not written
            // again.
            this.chunkCount = 0;
            System.Text.StringBuilder page = new System.Text.StringBuilder();
            // Any exception from here on goes on to the caller, which reports it, so no page is
            // shown half built.
            try {
                // The page is a fixed sequence of lookup strings, one per line, and some entries
                // are deliberately written more than once. Order matters here: the parts later
                // taken from tables and settings land between these lines in the positions chosen
                // below.
                page.AppendLine(AppConstants.StringLookup.GetString(40532));
                page.AppendLine(AppConstants.StringLookup.GetString(40780));
                page.AppendLine(AppConstants.StringLookup.GetString(40796));
                page.AppendLine(AppConstants.StringLookup.GetString(40812));
                page.AppendLine(AppConstants.StringLookup.GetString(40846));
                page.AppendLine(AppConstants.StringLookup.GetString(47548));
                page.AppendLine(AppConstants.StringLookup.GetString(47654));
                page.AppendLine(AppConstants.StringLookup.GetString(40984));
                page.AppendLine(AppConstants.StringLookup.GetString(47848));
                page.AppendLine(AppConstants.StringLookup.GetString(48068));
                page.AppendLine(AppConstants.StringLookup.GetString(48118));
                page.AppendLine(AppConstants.StringLookup.GetString(48336));
                // The row count passed in picks one of two lines. For example, 19999 rows gives
                // the first and 20000 or more gives the second. BuildPage does not count rows
                // itself; the caller supplies the figure.
                if ((rowCount < 20000)) {
                    page.AppendLine(AppConstants.StringLookup.GetString(48356));
                }
                else {
                    page.AppendLine(AppConstants.StringLookup.GetString(48556));
                }
                page.AppendLine(AppConstants.StringLookup.GetString(48774));
                page.AppendLine(AppConstants.StringLookup.GetString(41210));
                page.AppendLine(AppConstants.StringLookup.GetString(41276));
                page.AppendLine(AppConstants.StringLookup.GetString(49112));
                page.AppendLine(AppConstants.StringLookup.GetString(49172));
                page.AppendLine(AppConstants.StringLookup.GetString(49210));
                page.AppendLine(AppConstants.StringLookup.GetString(49266));
                page.AppendLine(AppConstants.StringLookup.GetString(49318));
                page.AppendLine(AppConstants.StringLookup.GetString(49352));
                page.AppendLine(AppConstants.StringLookup.GetString(49430));
                page.AppendLine(AppConstants.StringLookup.GetString(49492));
                page.AppendLine(AppConstants.StringLookup.GetString(49534));
                page.AppendLine(AppConstants.StringLookup.GetString(49586));
                page.AppendLine(AppConstants.StringLookup.GetString(49674));
                page.AppendLine(AppConstants.StringLookup.GetString(49766));
                page.AppendLine(AppConstants.StringLookup.GetString(49868));
                page.AppendLine(AppConstants.StringLookup.GetString(49884));
                page.AppendLine(AppConstants.StringLookup.GetString(49958));
                page.AppendLine(AppConstants.StringLookup.GetString(49970));
                page.AppendLine(AppConstants.StringLookup.GetString(50026));
                page.AppendLine(AppConstants.StringLookup.GetString(50048));
                page.AppendLine(AppConstants.StringLookup.GetString(50134));
                page.AppendLine(AppConstants.StringLookup.GetString(50156));
                page.AppendLine(AppConstants.StringLookup.GetString(50206));
                page.AppendLine(AppConstants.StringLookup.GetString(50272));
                page.AppendLine(AppConstants.StringLookup.GetString(50368));
                page.AppendLine(AppConstants.StringLookup.GetString(50134));
                page.AppendLine(AppConstants.StringLookup.GetString(50484));
                page.AppendLine(AppConstants.StringLookup.GetString(50592));
                page.AppendLine(AppConstants.StringLookup.GetString(50674));
                page.AppendLine(AppConstants.StringLookup.GetString(51052));
                page.AppendLine(AppConstants.StringLookup.GetString(51134));
                page.AppendLine(AppConstants.StringLookup.GetString(51202));
                page.AppendLine(AppConstants.StringLookup.GetString(51290));
                page.AppendLine(AppConstants.StringLookup.GetString(51448));
                page.AppendLine(AppConstants.StringLookup.GetString(51482));
                page.AppendLine(AppConstants.StringLookup.GetString(51588));
                page.AppendLine(AppConstants.StringLookup.GetString(49958));
                page.AppendLine(AppConstants.StringLookup.GetString(51610));
                page.AppendLine(AppConstants.StringLookup.GetString(51648));
                page.AppendLine(AppConstants.StringLookup.GetString(41378));
                page.AppendLine(AppConstants.StringLookup.GetString(51742));
                page.AppendLine(AppConstants.StringLookup.GetString(51864));
                page.AppendLine(AppConstants.StringLookup.GetString(51982));
                page.AppendLine(AppConstants.StringLookup.GetString(52100));
                page.AppendLine(AppConstants.StringLookup.GetString(52270));
                page.AppendLine(AppConstants.StringLookup.GetString(49958));
                page.AppendLine(AppConstants.StringLookup.GetString(41332));
                page.AppendLine(AppConstants.StringLookup.GetString(41378));
                page.AppendLine(AppConstants.StringLookup.GetString(41390));
                page.AppendLine(AppConstants.StringLookup.GetString(52368));
                // When the current location string equals the empty string, the saved default
                // setting is used instead. Either value is split on the single separator character
                // from lookup entry 3602. Its first three parts fill two lines: parts 0 and 1
                // joined by that same separator, then part 2 alone. Example: parts "a", "b", "c"
                // give prefix + "a" + sep + "b" + suffix, then prefix + "c" + suffix.
                if ((AddInHost.AddInHost.ThisAddIn.CurLatLng.CompareTo("") == 0)) {
                    string[] defaultParts;
                    // If the default splits into fewer than three parts, the index access throws
                    // IndexOutOfRangeException. The catch below takes it, the build carries on,
                    // and the page then lacks the location lines this branch had not yet written.
                    try {
                        defaultParts = PeldaRix.Properties.Settings.Default.defaultLocation.Split(new char[] {
                                    System.Convert.ToChar(AppConstants.StringLookup.GetString(3602))});
                        page.AppendLine(string.Concat(new string[] {
                                    AppConstants.StringLookup.GetString(52408),
                                    defaultParts[0],
                                    AppConstants.StringLookup.GetString(3602),
                                    defaultParts[1],
                                    AppConstants.StringLookup.GetString(42232)}));
                        page.AppendLine(string.Concat(AppConstants.StringLookup.GetString(52496), 
                                defaultParts[2], AppConstants.StringLookup.GetString(52524)));
                    }
                    catch (System.Exception ex) {
                        // Only the message is read. The error is not rethrown and nothing else is
                        // done with it.
                        ex.Message.ToString();
                    }
                }
                else {
                    // The current location must split into at least three parts. Otherwise the
                    // index access throws and, through the outer catch, the exception reaches the
                    // caller.
                    string[] currentParts;
                    currentParts = AddInHost.AddInHost.ThisAddIn.CurLatLng.Split(new char[] {
                                System.Convert.ToChar(AppConstants.StringLookup.GetString(3602))});
                    page.AppendLine(string.Concat(new string[] {
                                AppConstants.StringLookup.GetString(52408),
                                currentParts[0],
                                AppConstants.StringLookup.GetString(3602),
                                currentParts[1],
                                AppConstants.StringLookup.GetString(42232)}));
                    page.AppendLine(string.Concat(AppConstants.StringLookup.GetString(52496), 
                            currentParts[2], AppConstants.StringLookup.GetString(52524)));
                }
                page.AppendLine(AppConstants.StringLookup.GetString(41528));
                // The BMKey setting is inserted verbatim between two lookup strings.
                page.AppendLine(string.Concat(AppConstants.StringLookup.GetString(52532), 
                        PeldaRix.Properties.Settings.Default.BMKey, AppConstants.StringLookup.GetString(52698)));
                page.AppendLine(AppConstants.StringLookup.GetString(52850));
                page.AppendLine(AppConstants.StringLookup.GetString(53028));
                page.AppendLine(AppConstants.StringLookup.GetString(53200));
                page.AppendLine(AppConstants.StringLookup.GetString(53290));
                page.AppendLine(AppConstants.StringLookup.GetString(53384));
                page.AppendLine(AppConstants.StringLookup.GetString(53534));
                page.AppendLine(AppConstants.StringLookup.GetString(53606));
                page.AppendLine(AppConstants.StringLookup.GetString(53670));
                page.AppendLine(AppConstants.StringLookup.GetString(53766));
                page.AppendLine(AppConstants.StringLookup.GetString(53932));
                page.AppendLine(AppConstants.StringLookup.GetString(53944));
                page.AppendLine(AppConstants.StringLookup.GetString(54072));
                page.AppendLine(AppConstants.StringLookup.GetString(54124));
                page.AppendLine(AppConstants.StringLookup.GetString(54260));
                page.AppendLine(AppConstants.StringLookup.GetString(54372));
                page.AppendLine(AppConstants.StringLookup.GetString(54788));
                page.AppendLine(AppConstants.StringLookup.GetString(54862));
                page.AppendLine(AppConstants.StringLookup.GetString(54942));
                page.AppendLine(AppConstants.StringLookup.GetString(54992));
                page.AppendLine(AppConstants.StringLookup.GetString(55144));
                page.AppendLine(AppConstants.StringLookup.GetString(55196));
                page.AppendLine(AppConstants.StringLookup.GetString(55224));
                page.AppendLine(AppConstants.StringLookup.GetString(55380));
                page.AppendLine(AppConstants.StringLookup.GetString(55196));
                page.AppendLine(AppConstants.StringLookup.GetString(55496));
                page.AppendLine(AppConstants.StringLookup.GetString(55650));
                page.AppendLine(AppConstants.StringLookup.GetString(55196));
                page.AppendLine(AppConstants.StringLookup.GetString(55902));
                page.AppendLine(AppConstants.StringLookup.GetString(56062));
                page.AppendLine(AppConstants.StringLookup.GetString(56148));
                page.AppendLine(AppConstants.StringLookup.GetString(55144));
                page.AppendLine(AppConstants.StringLookup.GetString(55196));
                page.AppendLine(AppConstants.StringLookup.GetString(49868));
                page.AppendLine(AppConstants.StringLookup.GetString(53932));
                page.AppendLine(AppConstants.StringLookup.GetString(56228));
                page.AppendLine(AppConstants.StringLookup.GetString(56334));
                page.AppendLine(AppConstants.StringLookup.GetString(56414));
                page.AppendLine(AppConstants.StringLookup.GetString(56518));
                page.AppendLine(AppConstants.StringLookup.GetString(56568));
                page.AppendLine(AppConstants.StringLookup.GetString(56588));
                page.AppendLine(AppConstants.StringLookup.GetString(56906));
                page.AppendLine(AppConstants.StringLookup.GetString(56954));
                page.AppendLine(AppConstants.StringLookup.GetString(57018));
                page.AppendLine(AppConstants.StringLookup.GetString(57086));
                page.AppendLine(AppConstants.StringLookup.GetString(57146));
                page.AppendLine(AppConstants.StringLookup.GetString(57206));
                page.AppendLine(AppConstants.StringLookup.GetString(57262));
                page.AppendLine(AppConstants.StringLookup.GetString(57330));
                page.AppendLine(AppConstants.StringLookup.GetString(57418));
                page.AppendLine(AppConstants.StringLookup.GetString(57506));
                page.AppendLine(AppConstants.StringLookup.GetString(57594));
                page.AppendLine(AppConstants.StringLookup.GetString(57706));
                // All table layers go here, after the fixed head and before the heatmap settings.
                // BuildLayers ends its output with one line per chunk, which relies on chunkCount
                // having been reset at the start of this method.
                page.Append(this.BuildLayers());
                // With the heatmap on, two ribbon drop-downs supply a radius and an intensity
                // string for a single line. Otherwise one fixed line is written in their place.
                if (AddInHost.AddInHost.ThisAddIn.Heatmap) {
                    string intensity = "";
                    int radius;
                    // Drop-down positions 0 to 6 map to radius 1 to 7, that is position plus one.
                    // Any other index, such as -1 when nothing is selected, falls back to 4.
                    // Example: position 2 gives radius 3, written through int.ToString.
                    switch (AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon.Heatmapsize.SelectedItemIndex) {
                        case 0:
                            radius = 1;
                            break;
                        case 1:
                            radius = 2;
                            break;
                        case 2:
                            radius = 3;
                            break;
                        case 3:
                            radius = 4;
                            break;
                        case 4:
                            radius = 5;
                            break;
                        case 5:
                            radius = 6;
                            break;
                        case 6:
                            radius = 7;
                            break;
                        default:
                            radius = 4;
                            break;
                    }
                    // Each intensity position picks a lookup string, and positions 3 and 4 pick
                    // the same one. An index outside 0 to 6 gets the same string as position 1.
                    switch (AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon.HeatmapIntensity.SelectedItemIndex) {
                        case 0:
                            intensity = AppConstants.StringLookup.GetString(45360);
                            break;
                        case 1:
                            intensity = AppConstants.StringLookup.GetString(45372);
                            break;
                        case 2:
                            intensity = AppConstants.StringLookup.GetString(45384);
                            break;
                        case 3:
                            intensity = AppConstants.StringLookup.GetString(45396);
                            break;
                        case 4:
                            intensity = AppConstants.StringLookup.GetString(45396);
                            break;
                        case 5:
                            intensity = AppConstants.StringLookup.GetString(45408);
                            break;
                        case 6:
                            intensity = AppConstants.StringLookup.GetString(45420);
                            break;
                        default:
                            intensity = AppConstants.StringLookup.GetString(45372);
                            break;
                    }
                    // Radius and intensity are placed between three fixed lookup strings on one
                    // line.
                    page.AppendLine(string.Concat(new string[] {
                                AppConstants.StringLookup.GetString(57720),
                                radius.ToString(),
                                AppConstants.StringLookup.GetString(57800),
                                intensity,
                                AppConstants.StringLookup.GetString(57828)}));
                }
                else {
                    page.AppendLine(AppConstants.StringLookup.GetString(57838));
                }
                // The rest of the page is fixed text again, with no values from tables or
                // settings.
                page.AppendLine(AppConstants.StringLookup.GetString(41934));
                page.AppendLine(AppConstants.StringLookup.GetString(57894));
                page.AppendLine(AppConstants.StringLookup.GetString(57958));
                page.AppendLine(AppConstants.StringLookup.GetString(58666));
                page.AppendLine(AppConstants.StringLookup.GetString(58726));
                page.AppendLine(AppConstants.StringLookup.GetString(58804));
                page.AppendLine(AppConstants.StringLookup.GetString(58864));
                page.AppendLine(AppConstants.StringLookup.GetString(58922));
                page.AppendLine(AppConstants.StringLookup.GetString(59018));
                page.AppendLine(AppConstants.StringLookup.GetString(59114));
                page.AppendLine(AppConstants.StringLookup.GetString(59210));
                page.AppendLine(AppConstants.StringLookup.GetString(59330));
                page.AppendLine(AppConstants.StringLookup.GetString(59474));
                page.AppendLine(AppConstants.StringLookup.GetString(59614));
                page.AppendLine(AppConstants.StringLookup.GetString(59702));
                page.AppendLine(AppConstants.StringLookup.GetString(59878));
                page.AppendLine(AppConstants.StringLookup.GetString(59900));
                page.AppendLine(AppConstants.StringLookup.GetString(59936));
                page.AppendLine(AppConstants.StringLookup.GetString(59950));
                page.AppendLine(AppConstants.StringLookup.GetString(60026));
                page.AppendLine(AppConstants.StringLookup.GetString(60040));
                page.AppendLine(AppConstants.StringLookup.GetString(60176));
                page.AppendLine(AppConstants.StringLookup.GetString(60266));
                page.AppendLine(AppConstants.StringLookup.GetString(59878));
                page.AppendLine(AppConstants.StringLookup.GetString(59936));
                page.AppendLine(AppConstants.StringLookup.GetString(60444));
                page.AppendLine(AppConstants.StringLookup.GetString(60516));
                page.AppendLine(AppConstants.StringLookup.GetString(60658));
                page.AppendLine(AppConstants.StringLookup.GetString(60750));
                page.AppendLine(AppConstants.StringLookup.GetString(60836));
                page.AppendLine(AppConstants.StringLookup.GetString(60920));
                page.AppendLine(AppConstants.StringLookup.GetString(61016));
                page.AppendLine(AppConstants.StringLookup.GetString(59936));
                page.AppendLine(AppConstants.StringLookup.GetString(61096));
                page.AppendLine(AppConstants.StringLookup.GetString(61202));
                page.AppendLine(AppConstants.StringLookup.GetString(61292));
                page.AppendLine(AppConstants.StringLookup.GetString(59330));
                page.AppendLine(AppConstants.StringLookup.GetString(59900));
                page.AppendLine(AppConstants.StringLookup.GetString(59936));
                page.AppendLine(AppConstants.StringLookup.GetString(61716));
                page.AppendLine(AppConstants.StringLookup.GetString(61788));
                page.AppendLine(AppConstants.StringLookup.GetString(61864));
                page.AppendLine(AppConstants.StringLookup.GetString(61958));
                page.AppendLine(AppConstants.StringLookup.GetString(61978));
                page.AppendLine(AppConstants.StringLookup.GetString(62174));
                page.AppendLine(AppConstants.StringLookup.GetString(62380));
                page.AppendLine(AppConstants.StringLookup.GetString(62510));
                page.AppendLine(AppConstants.StringLookup.GetString(62632));
                page.AppendLine(AppConstants.StringLookup.GetString(62842));
                page.AppendLine(AppConstants.StringLookup.GetString(62868));
                page.AppendLine(AppConstants.StringLookup.GetString(62886));
                page.AppendLine(AppConstants.StringLookup.GetString(63114));
                page.AppendLine(AppConstants.StringLookup.GetString(59936));
                page.AppendLine(AppConstants.StringLookup.GetString(63134));
                page.AppendLine(AppConstants.StringLookup.GetString(63196));
                page.AppendLine(AppConstants.StringLookup.GetString(63318));
                page.AppendLine(AppConstants.StringLookup.GetString(62868));
                page.AppendLine(AppConstants.StringLookup.GetString(41942));
                page.AppendLine(AppConstants.StringLookup.GetString(41966));
                page.AppendLine(AppConstants.StringLookup.GetString(41986));
                page.AppendLine(AppConstants.StringLookup.GetString(42042));
                page.AppendLine(AppConstants.StringLookup.GetString(63414));
                page.AppendLine(AppConstants.StringLookup.GetString(63724));
                page.AppendLine(AppConstants.StringLookup.GetString(64172));
                page.AppendLine(AppConstants.StringLookup.GetString(64364));
                page.AppendLine(AppConstants.StringLookup.GetString(64724));
                page.AppendLine(AppConstants.StringLookup.GetString(64930));
                page.AppendLine(AppConstants.StringLookup.GetString(64930));
                page.AppendLine(AppConstants.StringLookup.GetString(42100));
                page.AppendLine(AppConstants.StringLookup.GetString(42120));
            }
            catch (System.Exception) {
                // A bare throw keeps the original stack trace, so the caller sees where in the
                // long build the failure arose.
                throw;
            }
            return page.ToString();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string CleanLabel(string label) {
            return System.Text.RegularExpressions.Regex.Replace(label, AppConstants.StringLookup.GetString(64954), 
                    AppConstants.StringLookup.GetString(64974));
        }
        
        /// <summary>
        /// Returns the script for one pin. With clustering on, all pin data go into a single line
        /// as a list separated by one lookup string. Otherwise the pin is created in one line and
        /// its settings are written in further lines, each tied to pinId. Pins from the path
        /// builder arrive with isPathPin true and an empty label; pins from the point builder
        /// arrive with false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildPinScript(string latitude, string longitude, string pinId, string pinIcon, string label, string cellAddress, bool 
                isPathPin, PeldaRix.EvrovoDataTable table) {
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            // When the show-labels toggle is off, the label is blanked here, so every branch below
            // writes an empty label in its place.
            if ((AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon.ToggleShowLabels.Checked 
                        == false)) {
                label = "";
            }
            if (AddInHost.AddInHost.ThisAddIn.Clustering) {
                // The clustered line carries id, latitude, longitude, icon, label, cell address
                // and the table's drag, infobox, column, data-row and hyperlink settings, in this
                // order. Anything reading the list depends on that order. AllowPinDrag is a bool
                // here and goes through object ToString, so it appears as "True" or "False".
                script.AppendLine(string.Concat(new object[] {
                            AppConstants.StringLookup.GetString(64984),
                            pinId,
                            AppConstants.StringLookup.GetString(42224),
                            latitude,
                            AppConstants.StringLookup.GetString(42224),
                            longitude,
                            AppConstants.StringLookup.GetString(65056),
                            pinIcon,
                            AppConstants.StringLookup.GetString(65064),
                            label,
                            AppConstants.StringLookup.GetString(65064),
                            cellAddress,
                            AppConstants.StringLookup.GetString(65064),
                            table.AllowPinDrag,
                            AppConstants.StringLookup.GetString(65064),
                            table.DisplayInfobox,
                            AppConstants.StringLookup.GetString(65064),
                            table.InfoboxColumns,
                            AppConstants.StringLookup.GetString(65064),
                            table.ClickToDataRow,
                            AppConstants.StringLookup.GetString(65064),
                            table.ClickHyperlinkColumn,
                            AppConstants.StringLookup.GetString(65074)}));
            }
            else {
                // Path and point pins share the same lead-in and differ in one fixed lookup string
                // and in the last label. A path pin writes the label raw twice; a point pin writes
                // it raw, then HTML-decoded, so "&amp;" becomes "&". In both, the drag setting
                // becomes one of two lookup strings rather than its bool text.
                if (isPathPin) {
                    script.AppendLine(string.Concat(new string[] {
                                AppConstants.StringLookup.GetString(65084),
                                pinId,
                                AppConstants.StringLookup.GetString(65112),
                                latitude,
                                AppConstants.StringLookup.GetString(3602),
                                longitude,
                                AppConstants.StringLookup.GetString(65232),
                                pinIcon,
                                AppConstants.StringLookup.GetString(65320),
                                table.AllowPinDrag ? AppConstants.StringLookup.GetString(65366) : 
                                    AppConstants.StringLookup.GetString(65352), 
                                AppConstants.StringLookup.GetString(65378), label, AppConstants.StringLookup.GetString(65536), 
                        label, AppConstants.StringLookup.GetString(65560)}));
                }
                else {
                    script.AppendLine(string.Concat(new string[] {
                                AppConstants.StringLookup.GetString(65084),
                                pinId,
                                AppConstants.StringLookup.GetString(65112),
                                latitude,
                                AppConstants.StringLookup.GetString(3602),
                                longitude,
                                AppConstants.StringLookup.GetString(65232),
                                pinIcon,
                                AppConstants.StringLookup.GetString(65320),
                                table.AllowPinDrag ? AppConstants.StringLookup.GetString(65366) : 
                                    AppConstants.StringLookup.GetString(65352), 
                                AppConstants.StringLookup.GetString(65710), 
                        label, AppConstants.StringLookup.GetString(65536), System.Net.WebUtility.HtmlDecode(label), AppConstants.StringLookup.GetString(65560)}));
                }
                // Each settings line starts with the same lookup prefix followed by pinId, then
                // sets one value. Values passed through the object array are written with their
                // ToString form.
                script.AppendLine(string.Concat(new object[] {
                            AppConstants.StringLookup.GetString(65876),
                            pinId,
                            AppConstants.StringLookup.GetString(65896),
                            table.DisplayInfobox,
                            AppConstants.StringLookup.GetString(65938)}));
                script.AppendLine(string.Concat(new string[] {
                            AppConstants.StringLookup.GetString(65876),
                            pinId,
                            AppConstants.StringLookup.GetString(65946),
                            table.InfoboxColumns,
                            AppConstants.StringLookup.GetString(65938)}));
                script.AppendLine(string.Concat(new object[] {
                            AppConstants.StringLookup.GetString(65876),
                            pinId,
                            AppConstants.StringLookup.GetString(65988),
                            table.ClickToDataRow,
                            AppConstants.StringLookup.GetString(65938)}));
                script.AppendLine(string.Concat(new object[] {
                            AppConstants.StringLookup.GetString(65876),
                            pinId,
                            AppConstants.StringLookup.GetString(66030),
                            table.ClickHyperlinkColumn,
                            AppConstants.StringLookup.GetString(65938)}));
                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(65876), 
                        pinId, AppConstants.StringLookup.GetString(66084)));
                // The cell address built by the caller goes into the script as one setting, so a
                // pin carries the sheet and cell references of its row.
                script.AppendLine(string.Concat(new string[] {
                            AppConstants.StringLookup.GetString(65876),
                            pinId,
                            AppConstants.StringLookup.GetString(66128),
                            cellAddress,
                            AppConstants.StringLookup.GetString(65938)}));
                // pinId appears twice in this line, once as the prefix and once inside the value.
                script.AppendLine(string.Concat(new string[] {
                            AppConstants.StringLookup.GetString(65876),
                            pinId,
                            AppConstants.StringLookup.GetString(66150),
                            pinId,
                            AppConstants.StringLookup.GetString(66186)}));
                // Four lines each embed pinId between two fixed lookup strings. They are followed
                // by one fixed line and a final line with pinId, and their order is kept as
                // written.
                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66196), 
                        pinId, AppConstants.StringLookup.GetString(66282)));
                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66344), 
                        pinId, AppConstants.StringLookup.GetString(66432)));
                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66488), 
                        pinId, AppConstants.StringLookup.GetString(66546)));
                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66580), 
                        pinId, AppConstants.StringLookup.GetString(66656)));
                script.AppendLine(AppConstants.StringLookup.GetString(59878));
                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66760), 
                        pinId, AppConstants.StringLookup.GetString(42232)));
            }
            // Never empty: each branch appends at least one line.
            return script.ToString();
        }
        
        /// <summary>
        /// Writes one table's path layer. It opens a chunk, then writes for each visible row either
        /// a bare point (heatmap on) or a pin plus a coordinate line. Finally it closes the chunk
        /// and writes closing lines named after the table. A row whose latitude or longitude text
        /// does not convert to double has both cells painted red and adds nothing, yet still counts
        /// toward pinIndex and the 10000-row chunk limit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildPathLayer(PeldaRix.EvrovoDataTable table) {
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            Microsoft.Office.Tools.Excel.Worksheet worksheet = GetWorksheet(table.sheet);
            // SpecialCells raises a COM exception when the range has no visible cells, as when a
            // filter hides every data row; the table then adds no layer.
            Microsoft.Office.Interop.Excel.Range visibleCells;
            try {
                visibleCells = worksheet.Range[table.RealDataRange, System.Reflection.Missing.Value].SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible, System.Reflection.Missing.Value);
            }
            catch (System.Runtime.InteropServices.COMException) {
                return script.ToString();
            }
            try {
                // A worksheet control named by a lookup string is removed before the layer is
                // built. Any error from the removal, for example when no such control is present,
                // is ignored.
                worksheet.Controls.Remove(AppConstants.StringLookup.GetString(66818));
            }
            catch {
            }
            int pinIndex = 0;
            int chunkRows = 0;
            // Each table opens its own chunk, so chunk numbers keep rising across tables within
            // one page.
            this.chunkCount = (this.chunkCount + 1);
            // The table name with every occurrence of one lookup string removed is used here and
            // in the closing lines. Two tables whose names match after that removal produce
            // identical names in the script.
            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66850), table.name.Replace(AppConstants.StringLookup.GetString(23244), ""), AppConstants.StringLookup.GetString(66870)));
            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66904), 
                    this.chunkCount, AppConstants.StringLookup.GetString(66934)));
            // Visible cells form several areas when a filter hides rows between them. Each area is
            // walked row by row, and the rows of all areas share one pinIndex sequence.
            System.Collections.IEnumerator areas = visibleCells.Areas.GetEnumerator();
            try {
                while (areas.MoveNext()) {
                    Microsoft.Office.Interop.Excel.Range area = ((Microsoft.Office.Interop.Excel.Range)(areas.Current));
                    foreach (Microsoft.Office.Interop.Excel.Range row in area.Rows) {
                        try {
                            // Field ids are zero-based while Range.Cells is one-based, hence the
                            // +1. For example, latFieldId 0 reads the row's first cell.
                            string latitude = ReadCellText((object)row.Cells[table.latFieldId + 1]);
                            string longitude = ReadCellText((object)row.Cells[table.lngFieldId + 1]);
                            // These conversions only check the text. A value that does not parse
                            // as a number in the current culture throws FormatException and sends
                            // the row to the catch below. The parsed doubles are discarded; the
                            // text is what goes on through ConvertToJS.
                            System.Convert.ToDouble(latitude);
                            System.Convert.ToDouble(longitude);
                            if (((latitude != null) 
                                        && (longitude != null))) {
                                latitude = PeldaRix.Utility.ConvertToJS(latitude);
                                longitude = PeldaRix.Utility.ConvertToJS(longitude);
                                // With the heatmap on, a path row adds only a bare coordinate
                                // line: no pin, no cell address and no table-named line.
                                if (AddInHost.AddInHost.ThisAddIn.Heatmap) {
                                    script.AppendLine(string.Concat(new string[] {
                                                AppConstants.StringLookup.GetString(67364),
                                                latitude,
                                                AppConstants.StringLookup.GetString(42224),
                                                longitude,
                                                AppConstants.StringLookup.GetString(42232)}));
                                }
                                else {
                                    Microsoft.Office.Interop.Excel.Range latitudeCell = (Microsoft.Office.Interop.Excel.Range)row.Cells[table.latFieldId + 1];
                                    Microsoft.Office.Interop.Excel.Range longitudeCell = (Microsoft.Office.Interop.Excel.Range)row.Cells[table.lngFieldId + 1];
                                    // The address is the sheet name, the latitude cell address and
                                    // the longitude cell address joined by the separator. Missing
                                    // for the absolute flags gives the default absolute A1 form.
                                    // Example: sheet "Data", columns B and C on row 7 give "Data"
                                    // + sep + "$B$7" + sep + "$C$7".
                                    string cellAddress = string.Concat(new string[] {
                                                table.sheet,
                                                AppConstants.StringLookup.GetString(3602),
                                                latitudeCell.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value),
                                                AppConstants.StringLookup.GetString(3602),
                                                longitudeCell.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value)});
                                    // Path pins take pinIndex as their id and an empty label, and
                                    // pass true so BuildPinScript writes the path variant.
                                    script.Append(this.BuildPinScript(latitude, longitude, pinIndex.ToString(), table.PinIcon, "", cellAddress, true, table));
                                    // A line that names the cleaned table name twice and carries
                                    // the same latitude and longitude as the pin just written.
                                    script.AppendLine(string.Concat(new string[] {
                                                AppConstants.StringLookup.GetString(66944),
                                                table.name.Replace(AppConstants.StringLookup.GetString(23244), ""),
                                                AppConstants.StringLookup.GetString(66956),
                                                table.name.Replace(AppConstants.StringLookup.GetString(23244), ""),
                                                AppConstants.StringLookup.GetString(66970),
                                                latitude,
                                                AppConstants.StringLookup.GetString(42224),
                                                longitude,
                                                AppConstants.StringLookup.GetString(42232)}));
                                }
                            }
                        }
                        catch {
                            // Any exception in the row, such as a failed number conversion or a
                            // COM error, paints both coordinate cells red through MarkCellInvalid.
                            // If the painting itself throws, that exception leaves the loop and
                            // the method.
                            MarkCellInvalid((object)row.Cells[table.latFieldId + 1]);
                            MarkCellInvalid((object)row.Cells[table.lngFieldId + 1]);
                        }
                        // The counters rise for every row, bad ones included. Pin ids therefore
                        // follow the row position within the visible data, not the count of pins
                        // written.
                        pinIndex = (pinIndex + 1);
                        chunkRows = (chunkRows + 1);
                        // Once chunkRows reaches 10000, the current chunk is closed and a new one
                        // opened. Example: 25000 rows give chunks starting at rows 1, 10001 and
                        // 20001.
                        if ((chunkRows > 9999)) {
                            chunkRows = 0;
                            this.chunkCount = (this.chunkCount + 1);
                            script.AppendLine(AppConstants.StringLookup.GetString(67052));
                            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66904), 
                                    this.chunkCount.ToString(), AppConstants.StringLookup.GetString(66934)));
                        }
                    }
                }
            }
            finally {
                // Disposes the areas enumerator when it supports IDisposable, as foreach would,
                // even when the loop throws.
                System.IDisposable disposable = areas as System.IDisposable;
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            // Closes the last chunk. It then writes a line with the latest chunk number, which
            // uses the same lead-in as the lines BuildLayers writes but a different ending,
            // followed by two table-named lines.
            script.AppendLine(AppConstants.StringLookup.GetString(67052));
            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(67468), 
                    this.chunkCount.ToString(), AppConstants.StringLookup.GetString(67480)));
            script.AppendLine(string.Concat(new string[] {
                        AppConstants.StringLookup.GetString(67058),
                        table.name.Replace(AppConstants.StringLookup.GetString(23244), ""),
                        AppConstants.StringLookup.GetString(67082),
                        table.name.Replace(AppConstants.StringLookup.GetString(23244), ""),
                        AppConstants.StringLookup.GetString(67156)}));
            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(67314), 
                    table.name.Replace(AppConstants.StringLookup.GetString(23244), ""), AppConstants.StringLookup.GetString(42232)));
            return script.ToString();
        }
        
        /// <summary>
        /// Writes one table's point layer in up to two passes over the visible rows. When the
        /// heatmap is on and a numeric column is set, a first pass finds the largest positive
        /// number in that column, which scales each point's weight in the second pass. Otherwise
        /// the second pass writes an unweighted point per row (heatmap on) or a pin per row through
        /// BuildPinScript. Chunking, the +1 column offset and red marking of bad coordinates follow
        /// the same rules as in BuildPathLayer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildPointLayer(PeldaRix.EvrovoDataTable table) {
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            Microsoft.Office.Tools.Excel.Worksheet worksheet = GetWorksheet(table.sheet);
            Microsoft.Office.Interop.Excel.Range visibleCells;
            try {
                visibleCells = worksheet.Range[table.RealDataRange, System.Reflection.Missing.Value].SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible, System.Reflection.Missing.Value);
            }
            catch (System.Runtime.InteropServices.COMException) {
                // A filter that hides every data row leaves no cells, and the table adds no layer.
                return script.ToString();
            }
            try {
                // Same control removal as in the path layer, with failures ignored.
                worksheet.Controls.Remove(AppConstants.StringLookup.GetString(66818));
            }
            catch {
            }
            int pinIndex = 0;
            int chunkRows = 0;
            this.chunkCount = (this.chunkCount + 1);
            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66904), 
                    this.chunkCount, AppConstants.StringLookup.GetString(66934)));
            // maximum starts at 0, so only numbers above 0 can raise it. If the column holds only
            // zero or negative numbers, it stays 0.
            double maximum = 0;
            if ((table.NumericFieldId > -1 
                        && AddInHost.AddInHost.ThisAddIn.Heatmap)) {
                // This scan pass uses its own enumerator over the same visible areas and writes
                // nothing to the script.
                System.Collections.IEnumerator scanAreas = visibleCells.Areas.GetEnumerator();
                try {
                    while (scanAreas.MoveNext()) {
                        Microsoft.Office.Interop.Excel.Range area = ((Microsoft.Office.Interop.Excel.Range)(scanAreas.Current));
                        foreach (Microsoft.Office.Interop.Excel.Range row in area.Rows) {
                            try {
                                // Cells that give a null value, fail to parse or throw while being
                                // read are skipped by the empty catch. TryParseCellNumber returns
                                // false for text that is not a number instead of throwing.
                                double number = 0;
                                if (((ReadCellValue((object)row.Cells[table.NumericFieldId + 1]) != null) 
                                            && (TryParseCellNumber((object)row.Cells[table.NumericFieldId + 1], out number) 
                                            && (number > maximum)))) {
                                    maximum = number;
                                }
                            }
                            catch {
                            }
                        }
                    }
                }
                finally {
                    System.IDisposable scanDisposable = scanAreas as System.IDisposable;
                    if ((scanDisposable != null)) {
                        scanDisposable.Dispose();
                    }
                }
            }
            System.Collections.IEnumerator areas = visibleCells.Areas.GetEnumerator();
            try {
                while (areas.MoveNext()) {
                    Microsoft.Office.Interop.Excel.Range area = ((Microsoft.Office.Interop.Excel.Range)(areas.Current));
                    foreach (Microsoft.Office.Interop.Excel.Range row in area.Rows) {
                        try {
                            // A row is used only when both coordinate cells give a non-null value.
                            // A row where either is null is skipped silently, with no red marking,
                            // but still advances pinIndex and chunkRows.
                            if (((ReadCellValue((object)row.Cells[table.latFieldId + 1]) != null) 
                                        && (ReadCellValue((object)row.Cells[table.lngFieldId + 1]) != null))) {
                                string latitude = ReadCellText((object)row.Cells[table.latFieldId + 1]);
                                string longitude = ReadCellText((object)row.Cells[table.lngFieldId + 1]);
                                System.Convert.ToDouble(latitude);
                                System.Convert.ToDouble(longitude);
                                if (((latitude != null) 
                                            && (longitude != null))) {
                                    latitude = PeldaRix.Utility.ConvertToJS(latitude);
                                    longitude = PeldaRix.Utility.ConvertToJS(longitude);
                                    if (AddInHost.AddInHost.ThisAddIn.Heatmap) {
                                        // Weighted heatmap point: the weight comes from
                                        // ReadCellNumber and stays 0 if that call throws.
                                        if ((table.NumericFieldId > -1)) {
                                            double weight = 0;
                                            try {
                                                weight = ReadCellNumber((object)row.Cells[table.NumericFieldId + 1]);
                                            }
                                            catch {
                                            }
                                            script.AppendLine(string.Concat(new string[] {
                                                        AppConstants.StringLookup.GetString(67508),
                                                        latitude,
                                                        AppConstants.StringLookup.GetString(42224),
                                                        longitude,
                                                        AppConstants.StringLookup.GetString(42232)}));
                                            // The weight is scaled against the column maximum as
                                            // (int)(weight / maximum * 100 / 3.7 + 3), truncated.
                                            // Example: weight 50 with maximum 200 gives 25 / 3.7 +
                                            // 3 = 9.76, written as 9; a weight equal to the
                                            // maximum gives 30. Zero or negative weights get a
                                            // fixed line instead.
                                            if ((weight > 0)) {
                                                script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(67588), 
                                                        ((int)(weight / maximum * 100 / 3.7 + 3)), AppConstants.StringLookup.GetString(67612)));
                                            }
                                            else {
                                                script.AppendLine(AppConstants.StringLookup.GetString(67618));
                                            }
                                            // Every weighted point ends with this fixed line,
                                            // whichever weight line came before it.
                                            script.AppendLine(AppConstants.StringLookup.GetString(67646));
                                        }
                                        else {
                                            // Heatmap without a numeric column writes a bare point
                                            // line, the same form the path layer writes.
                                            script.AppendLine(string.Concat(new string[] {
                                                        AppConstants.StringLookup.GetString(67364),
                                                        latitude,
                                                        AppConstants.StringLookup.GetString(42224),
                                                        longitude,
                                                        AppConstants.StringLookup.GetString(42232)}));
                                        }
                                    }
                                    else {
                                        Microsoft.Office.Interop.Excel.Range latitudeCell = (Microsoft.Office.Interop.Excel.Range)row.Cells[table.latFieldId + 1];
                                        Microsoft.Office.Interop.Excel.Range longitudeCell = (Microsoft.Office.Interop.Excel.Range)row.Cells[table.lngFieldId + 1];
                                        // The label stays empty when LabelFieldId is -1. Otherwise
                                        // the cell's text goes through CleanLabel before
                                        // BuildPinScript, which may still blank it when labels are
                                        // hidden.
                                        string label = "";
                                        if ((table.LabelFieldId != -1)) {
                                            label = ReadCellText((object)row.Cells[table.LabelFieldId + 1]);
                                            label = CleanLabel(label);
                                        }
                                        string cellAddress = string.Concat(new string[] {
                                                    table.sheet,
                                                    AppConstants.StringLookup.GetString(3602),
                                                    latitudeCell.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value),
                                                    AppConstants.StringLookup.GetString(3602),
                                                    longitudeCell.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value)});
                                        // Passing false selects the point-pin form in
                                        // BuildPinScript, where the label is also written
                                        // HTML-decoded.
                                        script.Append(this.BuildPinScript(latitude, longitude, pinIndex.ToString(), table.PinIcon, label, cellAddress, false, table));
                                    }
                                }
                            }
                        }
                        catch (System.Exception) {
                            // A row that throws anywhere above, including inside CleanLabel or
                            // BuildPinScript, has both coordinate cells painted red.
                            MarkCellInvalid((object)row.Cells[table.latFieldId + 1]);
                            MarkCellInvalid((object)row.Cells[table.lngFieldId + 1]);
                        }
                        pinIndex = (pinIndex + 1);
                        chunkRows = (chunkRows + 1);
                        if ((chunkRows > 9999)) {
                            chunkRows = 0;
                            this.chunkCount = (this.chunkCount + 1);
                            script.AppendLine(AppConstants.StringLookup.GetString(67052));
                            script.AppendLine(string.Concat(AppConstants.StringLookup.GetString(66904), 
                                    this.chunkCount.ToString(), AppConstants.StringLookup.GetString(66934)));
                        }
                    }
                }
            }
            finally {
                System.IDisposable disposable = areas as System.IDisposable;
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            // Closes the last open chunk. Unlike the path layer, no table-named closing lines
            // follow.
            script.AppendLine(AppConstants.StringLookup.GetString(67052));
            return script.ToString();
        }
        
        /// <summary>
        /// Creates a table collection and builds a layer for each enabled table in enumeration
        /// order. datatype 1 and 2 go to the path builder; 0 and any other value go to the point
        /// builder. It then appends one line per chunk numbered 1 to chunkCount. With no enabled
        /// tables, or only tables whose visible range is empty, chunkCount stays 0 and no chunk
        /// lines are written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildLayers() {
            System.Text.StringBuilder layers = new System.Text.StringBuilder();
            Data.DataTableCollection tables = new Data.DataTableCollection();
            foreach (PeldaRix.EvrovoDataTable table in tables) {
                if (table.enabled) {
                    switch (table.datatype) {
                        case 0:
                            layers.Append(this.BuildPointLayer(table));
                            break;
                        case 1:
                            layers.Append(this.BuildPathLayer(table));
                            break;
                        case 2:
                            layers.Append(this.BuildPathLayer(table));
                            break;
                        default:
                            layers.Append(this.BuildPointLayer(table));
                            break;
                    }
                }
            }
            int chunk;
            // Runs only after all tables, so every chunk opened by any table on the page gets its
            // line. Example: chunkCount 3 writes lines for chunks 1, 2 and 3.
            for (chunk = 1; (chunk <= this.chunkCount); chunk = (chunk + 1)) {
                layers.AppendLine(string.Concat(AppConstants.StringLookup.GetString(67468), chunk.ToString(), 
                        AppConstants.StringLookup.GetString(67702)));
            }
            return layers.ToString();
        }
        
        /// <summary>
        /// Counts visible rows over all enabled tables, adding one for each row of each visible
        /// area. It reads the dataRange property, whereas the layer builders read RealDataRange, so
        /// the two can cover different cells. No cell values are read and chunkCount is left
        /// unchanged. Example: a range of 99 rows with 10 hidden by a filter gives 89.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CountEnabledRows() {
            int count = 0;
            Data.DataTableCollection tables = new Data.DataTableCollection();
            foreach (PeldaRix.EvrovoDataTable table in tables) {
                if (table.enabled) {
                    Microsoft.Office.Tools.Excel.Worksheet worksheet = GetWorksheet(table.sheet);
                    Microsoft.Office.Interop.Excel.Range visibleCells = worksheet.Range[table.dataRange, System.Reflection.Missing.Value].SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible, System.Reflection.Missing.Value);
                    System.Collections.IEnumerator areas = visibleCells.Areas.GetEnumerator();
                    try {
                        while (areas.MoveNext()) {
                            Microsoft.Office.Interop.Excel.Range area = ((Microsoft.Office.Interop.Excel.Range)(areas.Current));
                            foreach (Microsoft.Office.Interop.Excel.Range row in area.Rows) {
                                count = (count + 1);
                            }
                        }
                    }
                    finally {
                        System.IDisposable disposable = areas as System.IDisposable;
                        if ((disposable != null)) {
                            disposable.Dispose();
                        }
                    }
                }
            }
            return count;
        }
        
        /// <summary>
        /// Looks the sheet up by name in the active workbook's Worksheets. It then wraps the sheet
        /// by invoking a member of the application factory through a dynamic call site, and casts
        /// the wrapper to the tools Worksheet type that exposes Controls. The sheet always comes
        /// from the workbook active at the time of the call. A name not present there makes the
        /// Worksheets indexer throw.
        /// </summary>
        private static Microsoft.Office.Tools.Excel.Worksheet GetWorksheet(string sheetName) {
            // The site is created on the first call and kept for all later ones. The factory
            // argument is bound with its compile-time type.
            if (worksheetSite == null) {
                worksheetSite = CallSite<System.Func<CallSite, Microsoft.Office.Tools.Excel.ApplicationFactory, object, object>>.Create(
                        Binder.InvokeMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(15892), null, typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)}));
            }
            Microsoft.Office.Tools.Excel.ApplicationFactory factory = AddInHost.AddInHost.Factory;
            object nativeSheet = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[sheetName];
            return (Microsoft.Office.Tools.Excel.Worksheet)worksheetSite.Target(worksheetSite, factory, nativeSheet);
        }
        
        /// <summary>
        /// Resolves a type from a fixed metadata token on first use and caches it. ReadCellText and
        /// ReadCellNumber pass it as the static receiver of their calls.
        /// </summary>
        private static System.Type GetValueConversionType() {
            if (valueConversionType == null) {
                valueConversionType = System.Type.GetTypeFromHandle(Properties.MetadataTokenResolver.GetTypeHandleFromToken(16777291));
            }
            return valueConversionType;
        }
        
        /// <summary>
        /// Reads one member, named by a lookup string, from a cell through a dynamic get and
        /// returns whatever the cell object gives. BuildPointLayer treats a null result as a
        /// missing coordinate or number.
        /// </summary>
        private static object ReadCellValue(object cell) {
            if (cellValueSite == null) {
                cellValueSite = CallSite<System.Func<CallSite, object, object>>.Create(
                        Binder.GetMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(16076), typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)}));
            }
            return cellValueSite.Target(cellValueSite, cell);
        }
        
        /// <summary>
        /// Works in two steps: a static member of the conversion type takes the cell's value, then
        /// a second site converts the result to string. Both sites are created lazily and
        /// independently of each other.
        /// </summary>
        private static string ReadCellText(object cell) {
            if (textResultSite == null) {
                textResultSite = CallSite<System.Func<CallSite, object, string>>.Create(
                        Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(ReportBuilder)));
            }
            if (textCallSite == null) {
                textCallSite = CallSite<System.Func<CallSite, System.Type, object, object>>.Create(
                        Binder.InvokeMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(11996), null, typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)}));
            }
            object text = textCallSite.Target(textCallSite, GetValueConversionType(), ReadCellValue(cell));
            return textResultSite.Target(textResultSite, text);
        }
        
        /// <summary>
        /// Follows the same pattern as ReadCellText, using another static member and a conversion
        /// to double. If the member fails or its result does not convert to double, the runtime
        /// binder throws; BuildPointLayer catches this and leaves the weight at 0.
        /// </summary>
        private static double ReadCellNumber(object cell) {
            if (numberResultSite == null) {
                numberResultSite = CallSite<System.Func<CallSite, object, double>>.Create(
                        Binder.Convert(CSharpBinderFlags.None, typeof(double), typeof(ReportBuilder)));
            }
            if (numberCallSite == null) {
                numberCallSite = CallSite<System.Func<CallSite, System.Type, object, object>>.Create(
                        Binder.InvokeMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(67488), null, typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)}));
            }
            object number = numberCallSite.Target(numberCallSite, GetValueConversionType(), ReadCellValue(cell));
            return numberResultSite.Target(numberResultSite, number);
        }
        
        /// <summary>
        /// Turns the cell value into text with an instance call, then invokes a static member on
        /// typeof(double) that takes the text and an out double. The bool it returns is the result,
        /// and number holds what the out argument received. The type argument is bound as a static
        /// type, so the call targets double itself rather than a Type object.
        /// </summary>
        private static bool TryParseCellNumber(object cell, out double number) {
            if (numberParseSite == null) {
                numberParseSite = CallSite<StaticCallWithOutDouble>.Create(
                        Binder.InvokeMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(16056), null, typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsOut, null)}));
            }
            if (valueTextSite == null) {
                valueTextSite = CallSite<System.Func<CallSite, object, object>>.Create(
                        Binder.InvokeMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(11996), null, typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)}));
            }
            object text = valueTextSite.Target(valueTextSite, ReadCellValue(cell));
            return (bool)numberParseSite.Target(numberParseSite, typeof(double), text, out number);
        }
        
        /// <summary>
        /// Gets one member of the cell, then sets one member on that object to Color.Red in OLE
        /// form, which is 255, red in the low byte. The layer builders call it for both coordinate
        /// cells of each row that threw.
        /// </summary>
        private static void MarkCellInvalid(object cell) {
            if (colorSite == null) {
                colorSite = CallSite<System.Func<CallSite, object, int, object>>.Create(
                        Binder.SetMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(29218), typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)}));
            }
            if (interiorSite == null) {
                interiorSite = CallSite<System.Func<CallSite, object, object>>.Create(
                        Binder.GetMember(CSharpBinderFlags.None, AppConstants.StringLookup.GetString(29232), typeof(ReportBuilder), new CSharpArgumentInfo[] {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)}));
            }
            object interior = interiorSite.Target(interiorSite, cell);
            colorSite.Target(colorSite, interior, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red));
        }
    }
}

/*
 * Drives GeoForm, its geocodeMethod1 to geocodeMethod5 request methods and the ribbon toggles
 * against a live Excel workbook, with web requests sent to a local BingMapsStandIn.Server. Open
 * writes address rows from A1 and selects them. Row turns one row into an addressData whose
 * fourteen result cells sit just right of the selection, and Results reads those cells back. Chain
 * repeats the retry order the form's Geocode follows. Global state the tests change (licence
 * context, default proxy, ribbon toggles and thread-pool limits) is saved by field initializers
 * and restored in Dispose.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix.Tests
{
    /// <summary>
    /// Geocoding against the Bing Maps stand-in, started here on a free port as the proxy. The jobs
    /// behind the licence gate are begun behind it, in a design-time licence context. Past the map
    /// key's hidden settings name, rows go through the form's own request methods.
    /// </summary>
    public class GeocodingTests : IDisposable
    {
        /// <summary>
        /// Key ends every expected URL through Url; Head is both the first sheet row and the column
        /// names the header-mode preview must show.
        /// </summary>
        private const string Key = "stand-in-key", Head = "Street|Town|Region|Postcode|Country";
        /// <summary>
        /// Expected URLs end with the test process's current culture name, so they match whatever
        /// culture the runner uses.
        /// </summary>
        private static readonly string Culture = "&culture=" + CultureInfo.CurrentCulture.Name;
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the context before
        /// the constructor replaces it.
        /// </summary>
        private readonly LicenseContext runTime = LicenseManager.CurrentContext;
        /// <summary>
        /// Captured before the constructor swaps in the local proxy.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts its own server and stops
        /// it in Dispose.
        /// </summary>
        private readonly BingMapsStandIn.Server bing = new BingMapsStandIn.Server().Start();
        /// <summary>
        /// Ribbon toggle states before the test, so tests that click them leave the ribbon as they
        /// found it.
        /// </summary>
        private readonly bool legend = Office.Ribbon.ToggleSearchBox.Checked, search = Office.Ribbon.ToggleBingSearch.Checked, map = Office.Ribbon.ToggleMapVisible.Checked;
        /// <summary>
        /// A new workbook for each test; its active sheet is where Open writes.
        /// </summary>
        private readonly Excel.Worksheet sheet = Office.Excel.Workbooks.Add().ActiveSheet;
        private readonly int workers, ports;

        public GeocodingTests()
        {
            // Recorded so Dispose can reset the pool limits whatever the code under test does to
            // them.
            System.Threading.ThreadPool.GetMaxThreads(out workers, out ports);
            // Tests of the licence gate switch back to runTime themselves; all other tests run
            // under this design-time context.
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            // WebClient uses WebRequest.DefaultWebProxy unless it is given its own, so downloads
            // made by the code under test reach the local server's port.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", bing.Port);
        }

        public void Dispose()
        {
            LicenseManager.CurrentContext = runTime;
            WebRequest.DefaultWebProxy = proxy;
            Office.Ribbon.ToggleSearchBox.Checked = legend;
            Office.Ribbon.ToggleBingSearch.Checked = search;
            Office.Ribbon.ToggleMapVisible.Checked = map;
            System.Threading.ThreadPool.SetMaxThreads(workers, ports);
            // The server stops last, after every setting that points at it has been restored.
            bing.Stop();
        }

        [Fact]
        public void GeocodeFormPreviewsTheSelectionWithOrWithoutHeadersAndOffersItsColumns()
        {
            // Three sheet rows, so Open selects A1:E3.
            GeoForm form = Open(Head, "10 Downing St|London|England|SW1A 2AA|United Kingdom", "Platz der Republik 1|Berlin||11011|DE");
            DataTable headed = null, plain = null;
            string[][] offered = null;

            var seen = Dialogs.Answer(() => form.ShowDialog(), f =>
            {
                headed = (DataTable)form.dataGridView1.DataSource;
                offered = new[] { form.cmbStreetAdd1, form.cmbStreetAdd2, form.cmbStreetAdd3, form.cmbLocality, form.cmbAdminRegion, form.cmbPostcode, form.cmbCountry }
                    .Select(c => c.Items.Cast<string>().ToArray()).ToArray();
                // The header checkbox is the only one checked by default, so this finds it.
                // Unchecking it fires RefreshGrid, which replaces the DataSource read next.
                Dialogs.Find<CheckBox>(f, c => c.Checked).Checked = false;
                plain = (DataTable)form.dataGridView1.DataSource;
                ((Button)f.CancelButton).PerformClick();
            });

            Assert.Equal(new[] { "GeoForm" }, seen);
            Assert.Equal(Head.Split('|'), headed.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Rows[1] is the Berlin row; its empty region cell comes through as DBNull.
            Assert.Equal(new object[] { "Platz der Republik 1", "Berlin", DBNull.Value, "11011", "DE" }, headed.Rows[1].ItemArray);
            Assert.All(offered, names => Assert.Equal(Head.Split('|'), names));
            // Without headers the columns get generic names and the header row becomes data, hence
            // three rows.
            Assert.Equal(new[] { "col1", "col2", "col3", "col4", "col5" }, plain.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(3, plain.Rows.Count);
            Assert.Equal("Street", plain.Rows[0][0]);
            // Cancelling after the preview writes nothing to columns F to S.
            Assert.All(Enumerable.Range(1, 3).SelectMany(r => Results(r)), Assert.Null);
        }

        [Fact]
        public void WholeColumnsOrRowsAreCutToTheUsedRangeEndingBelowOrRightOfTheFirstCell()
        {
            // With only C3 and D4 filled, the used range ends at D4.
            sheet.Cells[3, 3].Value2 = "Oslo";
            sheet.Cells[4, 4].Value2 = "Norway";
            foreach (string selected in new[] { "A:D", "1:4" })
            {
                var form = new GeoForm { GeoSelectedData = sheet.Range[selected], Geosheet = sheet.Name, Geoworkbook = sheet.Parent.Name };
                Dialogs.Answer(() => form.ShowDialog(), f => ((Button)f.CancelButton).PerformClick());
                // Whole-column and whole-row selections both keep their first cell, A1, and end at
                // D4.
                Assert.Equal("$A$1:$D$4", (string)form.GeoSelectedData.Address);
            }
        }

        [Fact]
        public void GeocodeOnTheHeaderRowAloneWritesTheFourteenResultHeadersBesideIt()
        {
            GeoForm form = Open(Head);
            ProgressBar bar = null;

            Dialogs.Answer(() => form.ShowDialog(), f =>
            {
                ((Button)f.AcceptButton).PerformClick();
                bar = Dialogs.Find<ProgressBar>(f, b => b.Visible);
                ((Button)f.CancelButton).PerformClick();
            });

            int[] headers = { 24102, 24122, 24352, 23518, 24378, 24402, 24442, 23822, 23842, 24470, 24502, 24536, 24556, 24574 };
            Assert.Equal(headers.Select(AppConstants.StringLookup.GetString), Results(1));
            // A header-only selection has no data rows, so the bar's range is 0.
            Assert.Equal(0, bar.Maximum);
        }

        [Fact]
        public void ARowStopsAtTheHiddenKeySettingButAfterCancelReturnsBeforeIt()
        {
            GeoForm form = Open(Head, "10 Downing St|London|England|SW1A 2AA|United Kingdom");
            // A row reads the map key from settings under a hidden name before any request; on the
            // pool thread Geocode runs on, this exception would end the process.
            Assert.Throws<SettingsPropertyNotFoundException>(() => form.Geocode(Row(form.GeoSelectedData, 2)));

            // Cancel sets the form's cancelled flag; afterwards Geocode returns before it reads
            // the hidden setting.
            Dialogs.Answer(() => form.ShowDialog(), f => ((Button)f.CancelButton).PerformClick());
            form.Geocode(Row(form.GeoSelectedData, 2));

            Assert.All(Results(2), Assert.Null);
        }

        [Fact]
        public void RequestMethodsGeocodeAnAddressListIntoTheFourteenColumnsBesideIt()
        {
            GeoForm form = Open(Head, "10 Downing St|London||SW1A 2AA|United Kingdom", "Rynek Główny 1|Kraków||31-042|PL", "1 Nowhere Lane|Atlantis|||Atlantis");

            // The selection starts at A1, so a selection row index equals the sheet row; row 1 is
            // the header.
            for (int row = 2; row <= 4; row++)
            {
                Chain(form, Row(form.GeoSelectedData, row));
            }

            // Index 5 of a row's results is CalculationMethodCell, which holds the request URL of
            // the answer that was kept.
            string london = Url("&addressLine=10%20Downing%20St&locality=London&postalCode=SW1A%202AA&countryRegion=GB" + Culture);
            Assert.Equal(new object[] { 51.5033635, -0.1276248, "Display", "High", "Good", london, "10 Downing St", "London", "Westminster",
                "England", "Greater London", "SW1A 2AA", "United Kingdom", "10 Downing St, London SW1A 2AA" }, Results(2));
            Assert.Equal(new object[] { 50.0616945, 19.9373473, "Display", "High", "Good" }, Results(3).Take(5));
            Assert.Equal(new object[] { "Rynek Główny 1", "Kraków", "Stare Miasto", "Małopolskie", "Kraków", "31-042", "Poland", "Rynek Główny 1, 31-042 Kraków" }, Results(3).Skip(6));
            // Nothing is found for Atlantis, so every result cell stays empty.
            Assert.All(Results(4), Assert.Null);
        }

        [Fact]
        public void EachRequestMethodSendsItsOwnFields()
        {
            GeoForm form = Open(Head, "10 Downing St|London|England|SW1A 2AA|United Kingdom", "1 Microsoft Way|Redmond|WA||US",
                "10 Downing St|London|England|SW1A 2AA|United Kingdom", "|Paris|IdF|75001|France", "Marienplatz 8|München|Bayern|10115|Germany", "|Berlin|Berlin|11011|DE");

            // Each method gets its own row, so each CalculationMethodCell shows only that method's
            // request.
            form.geocodeMethod1(Row(form.GeoSelectedData, 2), Key);
            form.geocodeMethod1(Row(form.GeoSelectedData, 3), Key);
            form.geocodeMethod2(Row(form.GeoSelectedData, 4), Key);
            form.geocodeMethod3(Row(form.GeoSelectedData, 5), Key);
            form.geocodeMethod4(Row(form.GeoSelectedData, 6), Key);
            form.geocodeMethod5(Row(form.GeoSelectedData, 7), Key);

            // Method 1 drops locality and region when postcode and country are given; method 2
            // sends every field given; 3 sends street, town, postcode and country, empty or not, the
            // country as written; 4 the postcode and country; 5 the town.
            Assert.Equal(new[]
            {
                Url("&addressLine=10%20Downing%20St&postalCode=SW1A%202AA&countryRegion=GB" + Culture),
                Url("&addressLine=1%20Microsoft%20Way&locality=Redmond&adminDistrict=WA&countryRegion=US" + Culture),
                Url("&addressLine=10%20Downing%20St&locality=London&adminDistrict=England&postalCode=SW1A%202AA&countryRegion=GB" + Culture),
                Url("&addressLine=&locality=Paris&postalCode=75001&countryRegion=France" + Culture),
                Url("&postalCode=10115&countryRegion=Germany" + Culture),
                Url("&locality=Berlin" + Culture),
            }, Enumerable.Range(2, 6).Select(r => Results(r)[5]));
        }

        [Fact]
        public void CountriesGoAsTwoLetterCodesOrByEnglishNameElseNotAtAll()
        {
            GeoForm form = Open(Head, "Platz der Republik 1|Berlin||11011|de", "Platz der Republik 1|Berlin||11011|Germany", "Platz der Republik 1|Berlin||11011|Deutschland");

            // geocodeMethod2 returns the row it was given, so its CalculationMethodCell shows the
            // URL sent. "de" and "Germany" both go as DE, while "Deutschland" sends no country at
            // all.
            string[] sent = Enumerable.Range(2, 3).Select(r => (string)form.geocodeMethod2(Row(form.GeoSelectedData, r), Key).CalculationMethodCell.Value).ToArray();

            string fields = "&addressLine=Platz%20der%20Republik%201&locality=Berlin&postalCode=11011";
            Assert.Equal(new[] { Url(fields + "&countryRegion=DE" + Culture), Url(fields + "&countryRegion=DE" + Culture), Url(fields + Culture) }, sent);
        }

        [Fact]
        public void AWeakerAnswerNeverOverwritesABetterOneAndAnEqualOneDoes()
        {
            GeoForm form = Open(Head, "Marienplatz 8|München|Bayern|80331|Germany");
            addressData row = form.geocodeMethod2(Row(form.GeoSelectedData, 2), Key);
            object[] street = Results(2);

            // Method 5 sends only the town and gets a weaker answer than method 2's street match,
            // so the cells and the rating of 2 stay.
            form.geocodeMethod5(row, Key);
            Assert.Equal(street, Results(2));
            Assert.Equal(2, row.geocodeRating);

            // Method 3 rates equal, so its answer replaces the earlier one and its own URL now
            // shows.
            form.geocodeMethod3(row, Key);
            Assert.Equal(Url("&addressLine=Marienplatz%208&locality=M%C3%BCnchen&postalCode=80331&countryRegion=Germany" + Culture), Results(2)[5]);
        }

        [Fact]
        public void AMissingAddressPartLeavesOnlyItsOwnCellEmptyAndNoLocationChangesNothing()
        {
            GeoForm form = Open(Head, "Parliament Dr|Canberra|ACT|2600|Australia", "1 Nowhere Lane|Atlantis|||Atlantis");
            addressData nowhere = Row(form.GeoSelectedData, 3);
            // A value already in the address-line cell shows that a miss does not clear cells.
            nowhere.AddressLinecell.Value = "kept";

            form.geocodeMethod2(Row(form.GeoSelectedData, 2), Key);
            Chain(form, nowhere);

            object[] canberra = Results(2);
            // Index 10 is AdminDistrict2Cell, the only part missing from Canberra's answer.
            Assert.Null(canberra[10]);
            Assert.All(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, 13 }, i => Assert.NotNull(canberra[i]));
            Assert.Equal(new object[] { null, null, null, null, null, null, "kept", null, null, null, null, null, null, null }, Results(3));
            // Rating and lat keep the values that the field defaults and addressData's constructor
            // gave them.
            Assert.Equal(0, nowhere.geocodeRating);
            Assert.Equal("", nowhere.lat);
        }

        [Fact]
        public void BingSearchTurnsTheMapOnAndStopsAtTheMapKeysHiddenSettingsName()
        {
            // Back to the runtime licence context, so the ribbon goes through the real licence
            // check.
            LicenseManager.CurrentContext = runTime;

            // Whatever the map's loading shows is closed; the map pane then reads the key.
            Dialogs.Answer(Office.Ribbon.ToggleBingSearch.PerformClick);

            Assert.True(Office.Ribbon.ToggleMapVisible.Checked);
            Assert.Null(sheet.UsedRange.Value2);
        }

        [Fact]
        public void BingSearchBoxAddsItsHiddenNamedSheetOnceAndStopsAtItsHiddenCellAddress()
        {
            LicenseManager.CurrentContext = runTime;

            Office.Ribbon.ToggleSearchBox.PerformClick();
            // The second click adds no further sheet.
            Office.Ribbon.ToggleSearchBox.PerformClick();

            Excel.Worksheet[] sheets = sheet.Parent.Worksheets.Cast<Excel.Worksheet>().ToArray();
            // The original sheet plus the one sheet added.
            Assert.Equal(2, sheets.Length);
            Assert.Equal("6jmWo60SWzyRR5B6405DmA==", sheets[0].Name);
            Assert.All(sheets, s => Assert.Null(s.UsedRange.Value2));
        }

        [Fact]
        public void MapKeyCheckStopsAtItsHiddenUrlAndAcceptsAnyKey()
        {
            LicenseManager.CurrentContext = runTime;

            // CheckKey returns true even for text that is not a key.
            Assert.True(bingstuff.CheckKey("not a Bing Maps key"));
        }

        /// <summary>Fills the sheet from A1, one row a string of '|'-separated cells, selects it, and makes the form as Geocode_Click does past its checks.</summary>
        private GeoForm Open(params string[] rows)
        {
            // Row strings are written from A1 down: cell c of row r goes to sheet row r+1, column
            // c+1.
            for (int r = 0; r < rows.Length; r++)
            {
                string[] cells = rows[r].Split('|');
                for (int c = 0; c < cells.Length; c++)
                {
                    sheet.Cells[r + 1, c + 1].Value2 = cells[c];
                }
            }
            // The selection is always five columns wide, whatever each row holds; Open(Head, one
            // row) selects A1:E2.
            Office.Excel.Selection = sheet.Range["A1:E" + rows.Length];
            return new GeoForm { GeoSelectedData = Office.Excel.Selection, Geosheet = sheet.Name, Geoworkbook = sheet.Parent.Name };
        }

        /// <summary>One row's address and its 14 result cells, as StartGeocoding gives them to Geocode, with every combo chosen in order.</summary>
        private static addressData Row(Excel.Range selection, int i)
        {
            // Empty cells become "" rather than null.
            Func<int, string> part = c => Convert.ToString(selection.Cells[i, c].Value) ?? "";
            // Offsets from the row's first cell by the selection width plus k. With five columns,
            // at(0) is column F and at(13) is column S, the same columns Results reads.
            Func<int, Excel.Range> at = k => selection.Cells[i, 1].Offset[0, selection.Columns.Count + k];
            return new addressData
            {
                StreetAddress = part(1), Locality = part(2), AdminDistrict = part(3), Postalcode = part(4), Country = part(5),
                latcell = at(0), lngcell = at(1), diagcell = at(2), ConfidenceCell = at(3), MatchTypeCell = at(4), CalculationMethodCell = at(5),
                AddressLinecell = at(6), localitycell = at(7), Neighborhoodcell = at(8), AdminDistrictCell = at(9), AdminDistrict2Cell = at(10), PostalCodecell = at(11),
                Countrycell = at(12), FormattedAddresscell = at(13),
            };
        }

        /// <summary>Geocode's chain past the key: method 1, then 2, 3, 4, 5 and 2 again while the result is weak.</summary>
        private static void Chain(GeoForm form, addressData row)
        {
            // Method 1 always runs first, whatever the row's starting state.
            row = form.geocodeMethod1(row, Key);
            foreach (var next in new Func<addressData, string, addressData>[] { form.geocodeMethod2, form.geocodeMethod3, form.geocodeMethod4, form.geocodeMethod5, form.geocodeMethod2 })
            {
                // A row counts as settled once its rating is at least 3 and its accuracy at most
                // 10.0. Accuracy starts at 10000, so method 2 runs unless method 1 lowered it.
                if (row.geocodeRating < 3 || row.geocodeAccuracy > 10.0)
                {
                    next(row, Key);
                }
            }
        }

        /// <summary>
        /// Columns 6 to 19 (F to S) as raw Value2 values; an empty cell gives null.
        /// </summary>
        private object[] Results(int row) => Enumerable.Range(6, 14).Select(c => (object)sheet.Cells[row, c].Value2).ToArray();

        /// <summary>
        /// The form every expected request URL takes, with Key last.
        /// </summary>
        private static string Url(string query) => "http://dev.virtualearth.net/REST/v1/Locations?" + query + "&key=" + Key;
    }
}

/*
 * Drives the automation object that the add-in returns from RequestComAddInAutomationService,
 * against a fresh workbook built by Capitals.NewBook. The tests cover which editions get the map
 * and data sets, finding, enabling, disabling and deleting saved sets, Create's rules, pin lookups
 * and ExtractSubset. xUnit makes a new instance for each test, so the constructor switches the
 * licence context to design time and the edition to Developer, and Dispose puts back the earlier
 * context and Viewer, the state AddInStartTests expects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix.Tests
{
    /// <summary>The COM API as a script gets it: the automation object the add-in hands Excel.</summary>
    public class ComApiTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can restore whatever licence context was current before the constructor
        /// replaced it.
        /// </summary>
        private readonly LicenseContext runTime = LicenseManager.CurrentContext;
        private readonly Excel.Worksheet sheet = Capitals.NewBook();
        /// <summary>
        /// Fetched once per test through the call the runtime makes; the same object is read again
        /// after the edition changes, so Map and DataSets are judged afresh on each access.
        /// </summary>
        private readonly API api = (API)((IEntryPoint)Office.AddIn).RequestComAddInAutomationService();

        public ComApiTests()
        {
            // LicenseManager.CurrentContext is process-wide, which is why it is swapped only for
            // the length of one test and restored in Dispose.
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            Office.AddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Developer;
        }

        public void Dispose()
        {
            LicenseManager.CurrentContext = runTime;
            Office.AddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Viewer;
        }

        /// <summary>
        /// Capitals over A1:C6 of Sheet1, with pin 0, latitude column 1 and longitude column 2, the
        /// same values the Find test reads back.
        /// </summary>
        private DataSet CapitalsSet() => api.DataSets.Create("Capitals", "Sheet1", 0, "$A$1:$C$6", 1, 2);

        [Fact]
        public void ApiHandsTheMapAndDataSetsToTheDeveloperEditionOnly()
        {
            Assert.NotNull(api.Map);
            Assert.NotNull(api.DataSets);
            // Every edition other than Developer is tried, and each one hides both members.
            foreach (var edition in new[] { ThisAddIn.EvrovoVersion.Free, ThisAddIn.EvrovoVersion.Viewer, ThisAddIn.EvrovoVersion.Lite, ThisAddIn.EvrovoVersion.Pro })
            {
                Office.AddIn.CurrentVersion = edition;
                Assert.Null(api.Map);
                Assert.Null(api.DataSets);
            }
        }

        [Fact]
        public void DataSetsFindSwitchAndDeleteTheWorkbooksSets()
        {
            Capitals.Set("Capitals").Save();
            Capitals.Set("Rivers").Save();
            // The lower-case name still finds Capitals, so Find ignores case.
            var found = api.DataSets.Find("capitals");

            Assert.Equal(("Capitals", "Sheet1", "$A$1:$C$6", 1, 2), (found.Name, found.Worksheet, found.DataRange, found.LatitudeColumn, found.LongitudeColumn));
            api.DataSets.DisableAll();
            // Both saved sets flip together, so DisableAll and EnableAll act on every set in the
            // workbook, not only the one found.
            Assert.Equal(new object[] { false, false }, Capitals.Saved(2));
            api.DataSets.EnableAll();
            Assert.Equal(new object[] { true, true }, Capitals.Saved(2));
            // Delete by name also ignores case: RIVERS removes Rivers and leaves Capitals.
            api.DataSets.Delete("RIVERS");
            Assert.Equal(new object[] { "Capitals" }, Capitals.Saved());
            // Deleting through the object Find returned removes the last saved set.
            found.Delete();
            Assert.Empty(Capitals.Saved());
        }

        [Fact]
        public void CreateRefusesANameInUseClampsColumnsAndIgnoresDataTypesOutsideZeroToTwo()
        {
            Capitals.Set("Capitals").Save();

            // A name already saved, in any case, makes Create return null instead of a set.
            Assert.Null(api.DataSets.Create("CAPITALS"));
            // Label column -5 and numeric column -2 come back as -1, and data type 7, outside 0 to
            // 2, leaves the type at 0.
            var lakes = api.DataSets.Create("Lakes", "Sheet1", 21, "$A$1:$C$6", 1, 2, -5, -2, 7);
            Assert.Equal((-1, -1, 0, 21), (lakes.LabelColumn, lakes.NumericColumn, lakes.DataType, lakes.PinIcon));
            lakes.DataType = 2;
            // 3 and -1 are both ignored, so the 2 set just before stays.
            lakes.DataType = 3;
            lakes.DataType = -1;
            Assert.Equal(2, lakes.DataType);
            // Saving needs a licence, which no key can give here: nothing is written.
            lakes.Save();
            Assert.Equal(new object[] { "Capitals" }, Capitals.Saved());
        }

        [Theory]
        [InlineData(0, "Yellow Pin")]
        [InlineData(21, "Fire Pin")]
        [InlineData(51, "Gas Cylinder Pin")]
        [InlineData(1, null)]
        public void PinNumbersAndNamesMapBothWaysWithTheNameCaseKept(int number, string name)
        {
            // Number 1 has no pin, so its name is null, and the null name then gives -1.
            Assert.Equal(name, Pins.GetPinName(number));
            Assert.Equal(name == null ? -1 : number, Pins.GetPinNo(name));
            // An upper-cased name is not found; a null name stays null through ?. and gives -1 as
            // well.
            Assert.Equal(-1, Pins.GetPinNo(name?.ToUpper()));
        }

        [Fact]
        public void ExtractSubsetCopiesTheHeadingsAndTheRowsInsideTheBoxToAnotherSheet()
        {
            // Latitudes 40 to 55 and longitudes 0 to 15 keep Paris, Rome and Berlin; with the
            // heading row they fill A1:C4 of a new sheet named Central, and that address is
            // returned.
            Assert.Equal("$A$1:$C$4", CapitalsSet().ExtractSubset("40:55", "0:15", "Central"));

            Excel.Worksheet central = sheet.Parent.Worksheets["Central"];
            Assert.Equal("$A$1:$C$4", (string)central.UsedRange.Address);
            Assert.Equal(new object[] { "Name", "Paris", "Rome", "Berlin" }, new object[] { central.Cells[1, 1].Value, central.Cells[2, 1].Value, central.Cells[3, 1].Value, central.Cells[4, 1].Value });
            // The cell's value is copied as a number, not as text: Berlin's third column still
            // reads 13.405.
            Assert.Equal(13.405, (double)central.Cells[4, 3].Value);
            // A range below row 1 without headings: the copied rows still start at row 1.
            Assert.Equal("$A$1:$C$3", api.DataSets.Create("Below", "Sheet1", 0, "$A$2:$C$6", 1, 2, firstRowHeadings: false).ExtractSubset("40:55", "0:15", "Central"));
        }

        [Theory]
        [InlineData("40:55", "0:15", "sheet1")]
        [InlineData("40", "0:15", "Central")]
        [InlineData("40:north", "0:15", "Central")]
        [InlineData("40:55", "east:15", "Central")]
        public void ExtractSubsetRefusesTheDataSheetItselfAndBoundsThatAreNotMinColonMax(string latitudes, string longitudes, string target)
        {
            // Each case gives null: the target is the data sheet itself, matched whatever its
            // case, a bound has no colon, or one side of a bound is not a number.
            Assert.Null(CapitalsSet().ExtractSubset(latitudes, longitudes, target));
            // A refused extraction adds no sheet, so the workbook keeps only its data sheet.
            Assert.Equal(1, sheet.Parent.Worksheets.Count);
        }
    }
}

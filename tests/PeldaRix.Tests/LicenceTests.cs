/*
 * Drives the add-in's licensing through its ribbon buttons and dialogs. Each test records, through
 * Dialogs.Answer, every form or message box that opens, and checks that sequence. The tests share
 * state through the licence ini file in the app data folder and through Office.AddIn's
 * LicenseStatus and CurrentVersion, which several tests set before they click. Dispose deletes the
 * file and resets both values after every test, so one test's licence never carries into the next.
 * A single key that fails validation reaches every refusal path.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

namespace PeldaRix.Tests
{
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// Shaped like a product key in five-letter groups, but it fails the offline check, as the
        /// test at 107 proves. It therefore reaches the refusal paths and never licenses.
        /// </summary>
        private const string KeyThatDoesNotLicense = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-Z";

        public void Dispose()
        {
            // xUnit builds a new instance for each test and disposes it afterwards, so this runs
            // after every test. File.Delete does nothing when the file is absent.
            File.Delete(AppDataLocator.GetEvrovoIni());
            // Status 0 is the state in which clicks show the welcome form; the test at 37 sets 1,
            // which makes the same button offer the upgrade instead.
            Office.AddIn.LicenseStatus = 0;
            Office.AddIn.CurrentVersion = ThisAddIn.EvrovoVersion.Viewer;
        }

        [Fact]
        public void LicenseButtonWelcomesANewUserAndRefusesAKeyThatDoesNotPass()
        {
            // Answer runs the click and answers each dialog in turn: Register on the welcome form,
            // then typing the key and pressing OK on the licence form. It returns the names of
            // what opened, with message boxes prefixed "MessageBox: ".
            var seen = Dialogs.Answer(Office.Ribbon.ButtonShowMap.PerformClick,
                Dialogs.Click("Register"), Dialogs.Type(KeyThatDoesNotLicense, "OK"));

            Assert.Equal(new[] { "frmWelcomeToEvrovo", "frmLicenceMe", "MessageBox: The product key is not valid." }, seen);
            // A refused key must never be written to disk.
            Assert.False(File.Exists(AppDataLocator.GetEvrovoIni()));
        }

        [Fact]
        public void LicenseButtonOffersTheUpgradeOnceALicenceFileExists()
        {
            Office.AddIn.LicenseStatus = 1;

            Assert.Equal(new[] { "frmGetProVersion" }, Dialogs.Answer(Office.Ribbon.ButtonShowMap.PerformClick));
        }

        [Fact]
        public void GatedJobsWelcomeANewUserAndStop()
        {
            // Each gated command is clicked in turn, and with status 0 every one must stop at the
            // welcome form with nothing after it.
            foreach (var button in new[] { Office.Ribbon.ButtonMapPoints, Office.Ribbon.ButtonOpenData, Office.Ribbon.cmdGeocodeData })
            {
                Assert.Equal(new[] { "frmWelcomeToEvrovo" }, Dialogs.Answer(button.PerformClick));
            }
        }

        [Fact]
        public void GatedJobsShowTheExpiredFormWhenTheLicenceFileDoesNotLicense()
        {
            // A licence file holding a non-licensing key, together with status 1, selects the
            // expired form instead of the welcome form.
            File.WriteAllText(AppDataLocator.GetEvrovoIni(), KeyThatDoesNotLicense + Environment.NewLine);
            Office.AddIn.LicenseStatus = 1;

            Assert.False(EvrovoLicensing.isLicensed());
            Assert.Equal(new[] { "frmDemoExpired" }, Dialogs.Answer(Office.Ribbon.ButtonMapPoints.PerformClick));
        }

        [Fact]
        public void LicenseDialogShowsTheStatusProductAndTheEditionsRowLimit()
        {
            string status = null, product = null, conditions = null;
            Exception stopped = null;
            // Record.Exception captures what the click throws after the dialog closes, so the
            // handler can still read the labels before closing the form.
            var seen = Dialogs.Answer(() => stopped = Record.Exception(Office.Ribbon.ButtonGeocodeKey.PerformClick), form =>
            {
                status = Dialogs.Find<Label>(form, l => l.Name == "lblLicenseStatus").Text;
                product = Dialogs.Find<Label>(form, l => l.Name == "lblAssemblyProduct").Text;
                conditions = Dialogs.Find<RichTextBox>(form, r => true).Text;
                form.Close();
            });

            // Checking the map key afterwards reads the settings under a hidden name, where the job stops.
            Assert.IsType<SettingsPropertyNotFoundException>(stopped);
            Assert.Equal(new[] { "LicenseDialog" }, seen);
            Assert.Equal("Not licensed", status);
            Assert.Contains("Viewer", product);
            // The Viewer edition restored by Dispose is the one whose 100-row limit the conditions
            // text states.
            Assert.Contains("up to 100 rows", conditions);
        }

        [Fact]
        public void LicenseDialogVerifiesLocksAndShowsTheDataSheet()
        {
            // The stored key fails verification, so Verify and save deletes the file (checked at
            // 99), and the welcome form follows.
            File.WriteAllText(AppDataLocator.GetEvrovoIni(), KeyThatDoesNotLicense + Environment.NewLine);
            // The data sheet must exist before the developer button can show it.
            WorksheetTools.WorksheetLocator.GetOrCreateSheet();
            var seen = Dialogs.Answer(() => new LicensingUi.LicenseDialog().ShowDialog(), form =>
            {
                Dialogs.Click("Verify and save")(form);
                // What Ctrl+Shift held at opening reveals.
                var admin = Dialogs.Find<Button>(form, b => b.Name == "btnAdmin");
                var sheet = Dialogs.Find<Button>(form, b => b.Name == "btnDeveloper");
                // Both buttons start hidden, and PerformClick does nothing on a button that cannot
                // be selected, so they are forced visible first.
                admin.Visible = sheet.Visible = true;
                admin.PerformClick();
                sheet.PerformClick();
            });

            Assert.Equal(new[] { "LicenseDialog", "frmWelcomeToEvrovo", "MessageBox: Locked" }, seen);
            Assert.False(File.Exists(AppDataLocator.GetEvrovoIni()));
            Assert.True(WorksheetTools.WorksheetLocator.IsSheetVisible());
        }

        [Fact]
        public void OfflineKeyCheckRefusesShortKeysAndDifferingCheckCharacters()
        {
            Assert.False(Utility.IsValidOfflineProductKey("SHORT"));
            // The key is long enough to pass the length check, so this refusal comes from the
            // check characters.
            Assert.False(Utility.IsValidOfflineProductKey(KeyThatDoesNotLicense));
        }

        [Fact]
        public void FreeKeyGivesTheFreeEditionAndAnyOtherKeyTheViewer()
        {
            Assert.Equal(ThisAddIn.EvrovoVersion.Free, Utility.GetVersion("FREEVERSION"));
            Assert.Equal(ThisAddIn.EvrovoVersion.Viewer, Utility.GetVersion("SOMETHING"));
            Assert.Equal(ThisAddIn.EvrovoVersion.Viewer, Utility.GetVersion(KeyThatDoesNotLicense));
        }

        /// <summary>
        /// Existing and selected rows are added and compared with the edition's limit. Lite passes
        /// 250+50=300 and refuses 301, Viewer passes 60+40=100 and refuses 101, and Pro and Free
        /// pass 105000.
        /// </summary>
        [Theory]
        [InlineData(ThisAddIn.EvrovoVersion.Lite, 250, 50, true)]
        [InlineData(ThisAddIn.EvrovoVersion.Lite, 250, 51, false)]
        [InlineData(ThisAddIn.EvrovoVersion.Viewer, 60, 40, true)]
        [InlineData(ThisAddIn.EvrovoVersion.Viewer, 101, 0, false)]
        [InlineData(ThisAddIn.EvrovoVersion.Pro, 100000, 5000, true)]
        [InlineData(ThisAddIn.EvrovoVersion.Free, 100000, 5000, true)]
        public void EditionsLimitSelectedAndExistingRowsTogether(ThisAddIn.EvrovoVersion edition, int existing, int selected, bool allowed)
        {
            Office.AddIn.CurrentVersion = edition;

            // A refused action asks one question, answered No, and an allowed one asks nothing,
            // which is what the count asserts.
            var seen = Dialogs.Answer(() => Assert.Equal(allowed, Utility.IsActionAllowedForVersion(existing, selected)), Dialogs.Click("No"));

            Assert.Equal(allowed ? 0 : 1, seen.Count);
        }

        [Fact]
        public void ProviderRefusesAtRunTimeAndGrantsAtDesignTime()
        {
            // Saved so that the run-time context is restored even if the design-time construction
            // throws.
            var runTime = LicenseManager.CurrentContext;
            Assert.Throws<LicenseException>(() => new bingstuff());
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            try
            {
                new bingstuff();
            }
            finally
            {
                LicenseManager.CurrentContext = runTime;
            }
        }

        [Fact]
        public void CipherRoundTripsAndGivesEmptyTextForAWrongPassword()
        {
            // Encrypting with a password and salt gives text that differs from the input, and
            // decrypting with the same pair restores it. A wrong password yields an empty string
            // rather than an exception.
            string stored = CipherUtility.Encrypt<AesManaged>("13/12/2026", "password", "salt of the earth");

            Assert.NotEqual("13/12/2026", stored);
            Assert.Equal("13/12/2026", CipherUtility.Decrypt<AesManaged>(stored, "password", "salt of the earth"));
            Assert.Equal("", CipherUtility.Decrypt<AesManaged>(stored, "wrong password", "salt of the earth"));
        }
    }
}

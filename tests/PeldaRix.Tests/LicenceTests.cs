using System.IO;
using Xunit;

namespace PeldaRix.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void LicenseButtonWelcomesANewUserAndRefusesAKeyThatDoesNotPass()
        {
            var seen = Dialogs.Answer(Office.Ribbon.ButtonShowMap.PerformClick,
                Dialogs.Click("Register"), Dialogs.Type("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-Z", "OK"));

            Assert.Equal(new[] { "frmWelcomeToEvrovo", "frmLicenceMe", "MessageBox: The product key is not valid." }, seen);
            Assert.False(File.Exists(AppDataLocator.GetEvrovoIni()));
        }
    }
}

/*
 * Checks what the host leaves after starting the add-in: the add-in shared as one instance, its
 * ribbon first, both heatmap drop-downs at index 2, licence status 0 and the Viewer edition.
 */
using Xunit;

namespace PeldaRix.Tests
{
    public class AddInStartTests
    {
        [Fact]
        public void HostStartsTheAddInAsItsOneInstanceWithTheRibbonLoaded()
        {
            Assert.Same(Office.AddIn, AddInHost.AddInHost.ThisAddIn);
            Assert.Same(Office.Ribbon, Office.Ribbons[0]);
            Assert.Equal(2, Office.Ribbon.Heatmapsize.SelectedItemIndex);
            Assert.Equal(2, Office.Ribbon.HeatmapIntensity.SelectedItemIndex);
            Assert.Equal(0, Office.AddIn.LicenseStatus);
            Assert.Equal(ThisAddIn.EvrovoVersion.Viewer, Office.AddIn.CurrentVersion);
        }
    }
}

using System;
using System.IO;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix.Tests
{
    /// <summary>
    /// The one add-in of the test run, started by the host's own code on a new workbook, with the
    /// add-in's data folder in a fresh temporary folder (AddInHost keeps a single add-in per process).
    /// </summary>
    public static class Office
    {
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "peldarix-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly Excel.Application Excel;
        public static readonly ThisAddIn AddIn;
        public static readonly IRibbonExtension[] Ribbons;

        static Office()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(DataHome, "Desktop"));
            Excel = new Excel.Application();
            Excel.Workbooks.Add();
            AddIn = ExcelHost.OfficeHost.StartAddIn(Excel, out Ribbons);
        }

        public static EvrovoRibbon Ribbon => AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon;
    }
}

using System;
using System.Collections.Generic;
using Microsoft.Office.Tools;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaRix
{
    /// <summary>
    /// The add-in's entry class, which the host constructs and starts: it takes the Excel
    /// application, reads the licence at startup, and keeps each workbook's map state and pane.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        public enum EvrovoVersion { Free, Viewer, Lite, Pro, Developer }

        public static bool connected;
        public static bool processingGeo;

        internal Excel.Application Application;

        public int renewals;
        public int mapPackage;

        private readonly Microsoft.Office.Tools.Excel.ApplicationFactory factory;
        private readonly WorkbookDataList workbookDataList = new WorkbookDataList();

        public ThisAddIn(Microsoft.Office.Tools.Excel.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            this.factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddInHost.AddInHost.SetApplicationFactory(factory);
            this.Application = this.GetHostItem<Excel.Application>(typeof(Excel.Application), "Application");
            AddInHost.AddInHost.ThisAddIn = this;
        }

        protected override void FinishInitialization()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.OnStartup();
        }

        protected override Microsoft.Office.Tools.Ribbon.IRibbonExtension[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.IRibbonExtension[] { AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon };
        }

        protected override object RequestComAddInAutomationService()
        {
            return new API();
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // A licence file makes the status 1 and its key sets the edition; without one the
            // status is 0 (a new user) and the edition is Viewer.
            LicenseStatus = EvrovoLicensing.loadLicense() ? 1 : 0;
            CurrentVersion = LicenseStatus == 1 ? Utility.GetVersion(ActivationHelper.ReadLicenseKey(AppDataLocator.GetEvrovoIni())) : EvrovoVersion.Viewer;
            AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon.lblFreeVersionName.Label = GetVersionName();
        }

        public EvrovoVersion CurrentVersion { get; set; }

        public EvrovoVersion version { get => CurrentVersion; set => CurrentVersion = value; }

        public EvrovoVersion evrovoVersion { get => CurrentVersion; set => CurrentVersion = value; }

        public EvrovoVersion gvVersion { get => CurrentVersion; set => CurrentVersion = value; }

        public int LicenseStatus { get; set; }

        public int LicenseLevel { get => LicenseStatus; set => LicenseStatus = value; }

        public string GetVersionName()
        {
            return CurrentVersion.ToString();
        }

        public string EvrovoVersionProductToString()
        {
            return GetVersionName();
        }

        public string GetBuildTag()
        {
            return GetVersionName();
        }

        /// <summary>The stored product key.</summary>
        public string CheckKey()
        {
            return Properties.Settings.Default.productKey;
        }

        public void monitize()
        {
            // The call into the ad service, which is not rebuilt here.
        }

        /// <summary>True with no add-in or no open workbook, as for the COM API or a test without Excel.</summary>
        public static bool getIsStandaloneMode()
        {
            return AddInHost.AddInHost.ThisAddIn == null || AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook == null;
        }

        /// <summary>Reloads the workbook's data sets and redraws the map when it is shown.</summary>
        public void loadRanges()
        {
            new Data.DataTableCollection();
            if (CurrentData.TaskPaneValue != null && CurrentData.TaskPaneValue.Visible)
            {
                AddInHost.AddInHost.GetRibbonHost().EvrovoRibbon.RefreshMap();
            }
        }

        /// <summary>The active workbook's entry, created on first use.</summary>
        private WorkbookData CurrentData
        {
            get
            {
                WorkbookData data = workbookDataList.Find(Application.ActiveWorkbook);
                if (data == null)
                {
                    data = new WorkbookData();
                    workbookDataList.Add(data);
                }
                return data;
            }
        }

        public bool Clustering { get => CurrentData.Clustering; set => CurrentData.Clustering = value; }

        public bool Heatmap { get => CurrentData.Heatmap; set => CurrentData.Heatmap = value; }

        public string CurLatLng { get => CurrentData.CurLatLng; set => CurrentData.CurLatLng = value; }

        public List<LatLong> Polygon { get => CurrentData.Polygon; set => CurrentData.Polygon = value; }

        /// <summary>The active workbook's map pane, built on first use after its entry.</summary>
        public Evrovo TaskPaneControl1
        {
            get
            {
                WorkbookData data = CurrentData;
                if (data.TaskPaneControl1 == null)
                {
                    data.TaskPaneControl1 = new Evrovo();
                    data.TaskPaneValue = CustomTaskPanes.Add(data.TaskPaneControl1, "Evrovo");
                }
                return data.TaskPaneControl1;
            }
        }

        public CustomTaskPane TaskPaneValue
        {
            get
            {
                // The CustomTaskPane is made with the pane, on first use.
                return TaskPaneControl1 == null ? null : CurrentData.TaskPaneValue;
            }
        }

        public Evrovo MyMapTaskPane => TaskPaneControl1;

        public CustomTaskPane TaskPane => TaskPaneValue;
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}

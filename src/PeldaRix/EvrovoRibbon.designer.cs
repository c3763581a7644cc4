namespace PeldaRix
{
    using AddInHost = global::AddInHost.AddInHost;
    partial class EvrovoRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public EvrovoRibbon()
            : base(AddInHost.GetApplicationFactory().GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabEvrovo = this.Factory.CreateRibbonTab();
            this.GroupMap = this.Factory.CreateRibbonGroup();
            this.GroupLayers = this.Factory.CreateRibbonGroup();
            this.ButtonShowMap = this.Factory.CreateRibbonButton();
            this.GroupSettings = this.Factory.CreateRibbonGroup();
            this.ButtonMapPoints = this.Factory.CreateRibbonButton();
            this.ButtonOpenData = this.Factory.CreateRibbonButton();
            this.ButtonRefreshMap = this.Factory.CreateRibbonButton();
            this.ToggleMapVisible = this.Factory.CreateRibbonToggleButton();
            this.cmdGeocodeData = this.Factory.CreateRibbonButton();
            this.ButtonGeocodeKey = this.Factory.CreateRibbonButton();
            this.cmdToggleCluster = this.Factory.CreateRibbonToggleButton();
            this.GroupClusters = this.Factory.CreateRibbonGroup();
            this.EditBoxBingKey = this.Factory.CreateRibbonEditBox();
            this.ButtonRunSearch = this.Factory.CreateRibbonButton();
            this.LabelStatus = this.Factory.CreateRibbonLabel();
            this.ToggleHeatmap = this.Factory.CreateRibbonToggleButton();
            this.Heatmapsize = this.Factory.CreateRibbonDropDown();
            this.HeatmapIntensity = this.Factory.CreateRibbonDropDown();
            this.GroupHeatmap = this.Factory.CreateRibbonGroup();
            this.GroupPins = this.Factory.CreateRibbonGroup();
            this.TogglePins = this.Factory.CreateRibbonToggleButton();
            this.GroupDataTables = this.Factory.CreateRibbonGroup();
            this.ButtonPredictionSend = this.Factory.CreateRibbonButton();
            this.ButtonFilterData = this.Factory.CreateRibbonButton();
            this.ButtonMapSettings = this.Factory.CreateRibbonButton();
            this.GroupExport = this.Factory.CreateRibbonGroup();
            this.ButtonPrintMap = this.Factory.CreateRibbonButton();
            this.ButtonExportWord = this.Factory.CreateRibbonButton();
            this.ButtonExportImage = this.Factory.CreateRibbonButton();
            this.ButtonExportOutlook = this.Factory.CreateRibbonButton();
            this.ButtonExportPowerPoint = this.Factory.CreateRibbonButton();
            this.ButtonExportPdf = this.Factory.CreateRibbonButton();
            this.ButtonPrint = this.Factory.CreateRibbonButton();
            this.SeparatorExport = this.Factory.CreateRibbonSeparator();
            this.GroupOptions = this.Factory.CreateRibbonGroup();
            this.ToggleShowLabels = this.Factory.CreateRibbonToggleButton();
            this.ToggleBingSearch = this.Factory.CreateRibbonToggleButton();
            this.ToggleSearchBox = this.Factory.CreateRibbonToggleButton();
            this.ToggleTour = this.Factory.CreateRibbonToggleButton();
            this.ToggleAutoLoad = this.Factory.CreateRibbonToggleButton();
            this.BoxHeatmapOptions = this.Factory.CreateRibbonBox();
            this.BoxIntensity = this.Factory.CreateRibbonBox();
            this.BoxSize = this.Factory.CreateRibbonBox();
            this.ToggleShowBorders = this.Factory.CreateRibbonToggleButton();
            this.ToggleShowRoutes = this.Factory.CreateRibbonToggleButton();
            this.ToggleShowZones = this.Factory.CreateRibbonToggleButton();
            this.ToggleShowHeatOverlay = this.Factory.CreateRibbonToggleButton();
            this.ToggleHeatOverlay = this.Factory.CreateRibbonToggleButton();
            this.ToggleLegend = this.Factory.CreateRibbonToggleButton();
            this.GroupPrediction = this.Factory.CreateRibbonGroup();
            this.cmdPrediction = this.Factory.CreateRibbonButton();
            this.tabUtility = this.Factory.CreateRibbonTab();
            this.lblFreeVersionName = this.Factory.CreateRibbonLabel();
            this.ButtonImportGpx = this.Factory.CreateRibbonButton();
            this.ButtonShowSheetMap = this.Factory.CreateRibbonButton();
            this.ButtonSavedMaps = this.Factory.CreateRibbonButton();
            this.ButtonSaveSettings = this.Factory.CreateRibbonButton();
            this.TabEvrovo.SuspendLayout();
            this.GroupMap.SuspendLayout();
            this.GroupLayers.SuspendLayout();
            this.GroupSettings.SuspendLayout();
            this.GroupClusters.SuspendLayout();
            this.GroupPins.SuspendLayout();
            this.GroupDataTables.SuspendLayout();
            this.GroupExport.SuspendLayout();
            this.GroupOptions.SuspendLayout();
            this.BoxHeatmapOptions.SuspendLayout();
            this.BoxIntensity.SuspendLayout();
            this.BoxSize.SuspendLayout();
            this.GroupPrediction.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabEvrovo
            // 
            this.TabEvrovo.Groups.Add(this.GroupSettings);
            this.TabEvrovo.Groups.Add(this.GroupClusters);
            this.TabEvrovo.Groups.Add(this.GroupPins);
            this.TabEvrovo.Groups.Add(this.GroupExport);
            this.TabEvrovo.Groups.Add(this.GroupOptions);
            this.TabEvrovo.Groups.Add(this.GroupPrediction);
            this.TabEvrovo.Groups.Add(this.GroupLayers);
            this.TabEvrovo.Label = "Evrovo";
            this.TabEvrovo.Name = "TabEvrovo";
            // 
            // GroupMap
            // 
            this.GroupMap.Label = "Evrovo";
            this.GroupMap.Name = "GroupMap";
            // 
            // GroupLayers
            // 
            this.GroupLayers.Items.Add(this.ButtonShowMap);
            this.GroupLayers.Items.Add(this.lblFreeVersionName);
            this.GroupLayers.Label = "License";
            this.GroupLayers.Name = "GroupLayers";
            // 
            // ButtonShowMap
            // 
            this.ButtonShowMap.Label = "License Maps \r\nOf All Possibilities!";
            this.ButtonShowMap.Name = "ButtonShowMap";
            this.ButtonShowMap.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.License_Click);
            // 
            // GroupSettings
            // 
            this.GroupSettings.Items.Add(this.ButtonMapPoints);
            this.GroupSettings.Items.Add(this.ButtonOpenData);
            this.GroupSettings.Items.Add(this.ButtonRefreshMap);
            this.GroupSettings.Items.Add(this.ToggleMapVisible);
            this.GroupSettings.Items.Add(this.cmdGeocodeData);
            this.GroupSettings.Items.Add(this.ButtonGeocodeKey);
            this.GroupSettings.Items.Add(this.cmdToggleCluster);
            this.GroupSettings.Label = "Get Data";
            this.GroupSettings.Name = "GroupSettings";
            // 
            // ButtonMapPoints
            // 
            this.ButtonMapPoints.Image = global::PeldaRix.Properties.Resources.addpoint;
            this.ButtonMapPoints.Label = "Map Points";
            this.ButtonMapPoints.Name = "ButtonSaveMap";
            this.ButtonMapPoints.ShowImage = true;
            this.ButtonMapPoints.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AddData_Click);
            // 
            // ButtonOpenData
            // 
            this.ButtonOpenData.Image = global::PeldaRix.Properties.Resources.opendata;
            this.ButtonOpenData.Label = "Open Data";
            this.ButtonOpenData.Name = "ButtonLoadMap";
            this.ButtonOpenData.ShowImage = true;
            this.ButtonOpenData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OpenData_Click);
            // 
            // ButtonRefreshMap
            // 
            this.ButtonRefreshMap.Image = global::PeldaRix.Properties.Resources.refresh;
            this.ButtonRefreshMap.Label = "Refresh";
            this.ButtonRefreshMap.Name = "ButtonOpenSavedMaps";
            this.ButtonRefreshMap.ShowImage = true;
            this.ButtonRefreshMap.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Refresh_Click);
            // 
            // ToggleMapVisible
            // 
            this.ToggleMapVisible.Image = global::PeldaRix.Properties.Resources.globe;
            this.ToggleMapVisible.Label = "Toggle Map";
            this.ToggleMapVisible.Name = "ToggleMapVisible";
            this.ToggleMapVisible.ShowImage = true;
            this.ToggleMapVisible.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cmdToggleMap_Click);
            // 
            // cmdGeocodeData
            // 
            this.cmdGeocodeData.Image = global::PeldaRix.Properties.Resources.geocode;
            this.cmdGeocodeData.Label = "Geocode";
            this.cmdGeocodeData.Name = "cmdGeocodeData";
            this.cmdGeocodeData.ScreenTip = "Geocode or create sublocations";
            this.cmdGeocodeData.ShowImage = true;
            this.cmdGeocodeData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Geocode_Click);
            // 
            // ButtonGeocodeKey
            // 
            this.ButtonGeocodeKey.Image = global::PeldaRix.Properties.Resources.geocodekey;
            this.ButtonGeocodeKey.Label = "Geocode Key";
            this.ButtonGeocodeKey.Name = "ButtonAddData";
            this.ButtonGeocodeKey.ShowImage = true;
            this.ButtonGeocodeKey.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.GeocodeKey_Click);
            // 
            // cmdToggleCluster
            // 
            this.cmdToggleCluster.Image = global::PeldaRix.Properties.Resources.pushpin;
            this.cmdToggleCluster.Label = "Disable Clustering";
            this.cmdToggleCluster.Name = "cmdToggleCluster";
            this.cmdToggleCluster.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ToggleCluster_Click);
            // 
            // GroupClusters
            // 
            this.GroupClusters.Items.Add(this.EditBoxBingKey);
            this.GroupClusters.Items.Add(this.ButtonRunSearch);
            this.GroupClusters.Items.Add(this.LabelStatus);
            this.GroupClusters.Label = "Географски код на";
            this.GroupClusters.Name = "GroupClusters";
            // 
            // EditBoxBingKey
            // 
            this.EditBoxBingKey.Label = "اطار";
            this.EditBoxBingKey.ShowLabel = false;
            this.EditBoxBingKey.Text = null;
            // 
            // ButtonRunSearch
            // 
            this.ButtonRunSearch.Label = "Провери ключ";
            this.ButtonRunSearch.Name = "ButtonRunPrediction";
            this.ButtonRunSearch.Visible = false;
            this.ButtonRunSearch.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RunSearch_Click);
            // 
            // LabelStatus
            // 
            this.LabelStatus.Label = " ";
            this.LabelStatus.Name = "LabelStatus";
            // 
            // ToggleHeatmap
            // 
            this.ToggleHeatmap.Image = global::PeldaRix.Properties.Resources.heatmap;
            this.ToggleHeatmap.Name = "ToggleHeatmap";
            this.ToggleHeatmap.ScreenTip = "Heatmap";
            this.ToggleHeatmap.ShowImage = true;
            this.ToggleHeatmap.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Heatmap_Click);
            // 
            // Heatmapsize
            // 
            this.Heatmapsize.Label = "";
            this.Heatmapsize.Name = "Heatmapsize";
            this.Heatmapsize.ShowLabel = false;
            this.Heatmapsize.SizeString = "14777777";
            this.Heatmapsize.Visible = false;
            this.Heatmapsize.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.HeatmapSize_SelectionChanged);
            // 
            // HeatmapIntensity
            // 
            this.HeatmapIntensity.Label = "";
            this.HeatmapIntensity.Name = "HeatmapIntensity";
            this.HeatmapIntensity.ShowLabel = false;
            this.HeatmapIntensity.SizeString = "14777777";
            this.HeatmapIntensity.Visible = false;
            this.HeatmapIntensity.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.HeatmapIntensity_SelectionChanged);
            for (int level = 1; level <= 7; level++)
            {
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem sizeItem = this.Factory.CreateRibbonDropDownItem();
                sizeItem.Label = level.ToString();
                this.Heatmapsize.Items.Add(sizeItem);
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem intensityItem = this.Factory.CreateRibbonDropDownItem();
                intensityItem.Label = level.ToString();
                this.HeatmapIntensity.Items.Add(intensityItem);
            }
            // 
            // GroupHeatmap
            // 
            this.GroupHeatmap.Label = "Геокодирай";
            this.GroupHeatmap.Name = "GroupHeatmap";
            // 
            // GroupPins
            // 
            this.GroupPins.Items.Add(this.TogglePins);
            this.GroupPins.Items.Add(this.ButtonFilterData);
            this.GroupPins.Items.Add(this.ButtonMapSettings);
            this.GroupPins.Items.Add(this.ToggleHeatOverlay);
            this.GroupPins.Items.Add(this.ToggleHeatmap);
            this.GroupPins.Items.Add(this.Heatmapsize);
            this.GroupPins.Items.Add(this.HeatmapIntensity);
            this.GroupPins.Label = "Manage";
            this.GroupPins.Name = "GroupPins";
            // 
            // TogglePins
            // 
            this.TogglePins.Checked = true;
            this.TogglePins.Image = global::PeldaRix.Properties.Resources.pushpin;
            this.TogglePins.Label = "Map Pins View";
            this.TogglePins.Name = "TogglePins";
            this.TogglePins.ShowImage = true;
            this.TogglePins.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Pins_Click);
            // 
            // GroupDataTables
            // 
            this.GroupDataTables.Items.Add(this.ButtonPredictionSend);
            this.GroupDataTables.Items.Add(this.cmdPrediction);
            this.GroupDataTables.Label = "φίλτρο";
            this.GroupDataTables.Name = "GroupDataTables";
            // 
            // ButtonPredictionSend
            // 
            this.ButtonPredictionSend.Label = "Надежда одноставно";
            this.ButtonPredictionSend.Name = "ButtonPredictionSend";
            this.ButtonPredictionSend.Visible = false;
            this.ButtonPredictionSend.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PredictionSend_Click);
            // 
            // cmdPrediction
            // 
            this.cmdPrediction.Label = "Prediction";
            this.cmdPrediction.Name = "cmdPrediction";
            this.cmdPrediction.Visible = false;
            // 
            // tabUtility
            // 
            this.tabUtility.Label = "Utility";
            this.tabUtility.Name = "tabUtility";
            // 
            // lblFreeVersionName
            // 
            this.lblFreeVersionName.Label = " ";
            this.lblFreeVersionName.Name = "lblFreeVersionName";
            // 
            // ButtonFilterData
            // 
            this.ButtonFilterData.Image = global::PeldaRix.Properties.Resources.filter;
            this.ButtonFilterData.Label = "Filter Data";
            this.ButtonFilterData.Name = "ButtonDataTables";
            this.ButtonFilterData.ScreenTip = "Query data using filter builder";
            this.ButtonFilterData.ShowImage = true;
            this.ButtonFilterData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FilterData_Click);
            // 
            // ButtonMapSettings
            // 
            this.ButtonMapSettings.Image = global::PeldaRix.Properties.Resources.map_edit;
            this.ButtonMapSettings.Label = "MapSettings";
            this.ButtonMapSettings.Name = "ButtonClearPins";
            this.ButtonMapSettings.ShowImage = true;
            this.ButtonMapSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MapSettings_Click);
            // 
            // GroupExport
            // 
            this.GroupExport.Items.Add(this.ButtonPrintMap);
            this.GroupExport.Items.Add(this.ButtonExportWord);
            this.GroupExport.Items.Add(this.ButtonExportImage);
            this.GroupExport.Items.Add(this.ButtonExportOutlook);
            this.GroupExport.Items.Add(this.ButtonExportPowerPoint);
            this.GroupExport.Items.Add(this.ButtonExportPdf);
            this.GroupExport.Items.Add(this.ButtonPrint);
            this.GroupExport.Items.Add(this.SeparatorExport);
            this.GroupExport.Label = "Share";
            this.GroupExport.Name = "GroupExport";
            // 
            // ButtonPrintMap
            // 
            this.ButtonPrintMap.Image = global::PeldaRix.Properties.Resources.printmap;
            this.ButtonPrintMap.Label = "Print Map";
            this.ButtonPrintMap.Name = "ButtonExportPdf";
            this.ButtonPrintMap.ShowImage = true;
            this.ButtonPrintMap.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PrintMap_Click);
            // 
            // ButtonExportWord
            // 
            this.ButtonExportWord.Image = global::PeldaRix.Properties.Resources.word;
            this.ButtonExportWord.Label = "MS-Word";
            this.ButtonExportWord.Name = "ButtonExportWord";
            this.ButtonExportWord.ShowImage = true;
            this.ButtonExportWord.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ExportWord_Click);
            // 
            // ButtonExportImage
            // 
            this.ButtonExportImage.Image = global::PeldaRix.Properties.Resources.imageexport;
            this.ButtonExportImage.Label = "Image Export";
            this.ButtonExportImage.Name = "ButtonExportPowerPoint";
            this.ButtonExportImage.ShowImage = true;
            this.ButtonExportImage.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImageExport_Click);
            // 
            // ButtonExportOutlook
            // 
            this.ButtonExportOutlook.Image = global::PeldaRix.Properties.Resources.outlook;
            this.ButtonExportOutlook.Label = "Outlook";
            this.ButtonExportOutlook.Name = "ButtonExportImage";
            this.ButtonExportOutlook.ShowImage = true;
            this.ButtonExportOutlook.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ExportOutlook_Click);
            // 
            // ButtonExportPowerPoint
            // 
            this.ButtonExportPowerPoint.Image = global::PeldaRix.Properties.Resources.ppt;
            this.ButtonExportPowerPoint.Label = "PowerPoint";
            this.ButtonExportPowerPoint.Name = "ButtonEmailMap";
            this.ButtonExportPowerPoint.ShowImage = true;
            this.ButtonExportPowerPoint.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ExportPowerPoint_Click);
            // 
            // ButtonExportPdf
            // 
            this.ButtonExportPdf.Image = global::PeldaRix.Properties.Resources.pdf;
            this.ButtonExportPdf.Label = "PDF";
            this.ButtonExportPdf.Name = "ButtonRefreshMap";
            this.ButtonExportPdf.ShowImage = true;
            this.ButtonExportPdf.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ExportPdf_Click);
            // 
            // ButtonPrint
            // 
            this.ButtonPrint.Image = global::PeldaRix.Properties.Resources.export;
            this.ButtonPrint.Label = "Export";
            this.ButtonPrint.Name = "ButtonPrint";
            this.ButtonPrint.ShowImage = true;
            this.ButtonPrint.Visible = false;
            // 
            // SeparatorExport
            // 
            this.SeparatorExport.Name = "SeparatorExport";
            this.SeparatorExport.Visible = false;
            // 
            // GroupOptions
            // 
            this.GroupOptions.Items.Add(this.ToggleShowLabels);
            this.GroupOptions.Items.Add(this.ToggleBingSearch);
            this.GroupOptions.Items.Add(this.ToggleSearchBox);
            this.GroupOptions.Items.Add(this.ToggleTour);
            this.GroupOptions.Items.Add(this.ToggleAutoLoad);
            this.GroupOptions.Items.Add(this.ButtonImportGpx);
            this.GroupOptions.Items.Add(this.ButtonShowSheetMap);
            this.GroupOptions.Items.Add(this.ButtonSavedMaps);
            this.GroupOptions.Items.Add(this.ButtonSaveSettings);
            this.GroupOptions.Label = "Tools";
            this.GroupOptions.Name = "GroupOptions";
            // 
            // ToggleShowLabels
            // 
            this.ToggleShowLabels.Image = global::PeldaRix.Properties.Resources._20161222_143221;
            this.ToggleShowLabels.Label = "World View";
            this.ToggleShowLabels.Name = "ToggleShowLabels";
            this.ToggleShowLabels.ShowImage = true;
            // 
            // ToggleBingSearch
            // 
            this.ToggleBingSearch.Image = global::PeldaRix.Properties.Resources.bingsearch;
            this.ToggleBingSearch.Label = "Bing Search";
            this.ToggleBingSearch.Name = "ToggleShowTraffic";
            this.ToggleBingSearch.ShowImage = true;
            this.ToggleBingSearch.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BingSearch_Click);
            // 
            // ToggleSearchBox
            // 
            this.ToggleSearchBox.Image = global::PeldaRix.Properties.Resources.bingsbox;
            this.ToggleSearchBox.Label = "Bing Search Box";
            this.ToggleSearchBox.Name = "ToggleShowLegend";
            this.ToggleSearchBox.ShowImage = true;
            this.ToggleSearchBox.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ShowSearchBox_Click);
            // 
            // ToggleTour
            // 
            this.ToggleTour.Image = global::PeldaRix.Properties.Resources.tour;
            this.ToggleTour.Label = "Б®«ҐўӘ·  бҐ аҐ­жҐ";
            this.ToggleTour.Name = "ToggleShowGrid";
            this.ToggleTour.ShowImage = true;
            this.ToggleTour.Visible = false;
            this.ToggleTour.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.StartTour_Click);
            // 
            // ToggleAutoLoad
            // 
            this.ToggleAutoLoad.Image = global::PeldaRix.Properties.Resources.bingcalc;
            this.ToggleAutoLoad.Label = "Distance";
            this.ToggleAutoLoad.Name = "ToggleAutoLoad";
            this.ToggleAutoLoad.ShowImage = true;
            this.ToggleAutoLoad.Visible = false;
            // 
            // ButtonImportGpx
            // 
            this.ButtonImportGpx.Label = "Import GPX";
            this.ButtonImportGpx.Name = "ButtonImportGpx";
            this.ButtonImportGpx.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImportGpx_Click);
            // 
            // ButtonShowSheetMap
            // 
            this.ButtonShowSheetMap.Label = "Show Sheet Map";
            this.ButtonShowSheetMap.Name = "ButtonShowSheetMap";
            this.ButtonShowSheetMap.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ShowSheetMap_Click);
            // 
            // ButtonSavedMaps
            // 
            this.ButtonSavedMaps.Label = "Open Saved Maps";
            this.ButtonSavedMaps.Name = "ButtonSavedMaps";
            this.ButtonSavedMaps.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OpenSavedMaps_Click);
            // 
            // ButtonSaveSettings
            // 
            this.ButtonSaveSettings.Label = "Save Settings";
            this.ButtonSaveSettings.Name = "ButtonSaveSettings";
            this.ButtonSaveSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveSettings_Click);
            // 
            // BoxHeatmapOptions
            // 
            this.BoxHeatmapOptions.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.BoxHeatmapOptions.Items.Add(this.BoxIntensity);
            this.BoxHeatmapOptions.Items.Add(this.BoxSize);
            this.BoxHeatmapOptions.Name = "BoxHeatmapOptions";
            // 
            // BoxIntensity
            // 
            this.BoxIntensity.Items.Add(this.ToggleShowBorders);
            this.BoxIntensity.Items.Add(this.ToggleShowRoutes);
            this.BoxIntensity.Items.Add(this.ToggleShowZones);
            this.BoxIntensity.Items.Add(this.ToggleShowHeatOverlay);
            this.BoxIntensity.Name = "BoxIntensity";
            // 
            // BoxSize
            // 
            this.BoxSize.Items.Add(this.ToggleLegend);
            this.BoxSize.Name = "BoxSize";
            // 
            // GroupPrediction
            // 
            this.GroupPrediction.Items.Add(this.BoxHeatmapOptions);
            this.GroupPrediction.Label = "Region";
            this.GroupPrediction.Name = "GroupPrediction";
            // 
            // EvrovoRibbon
            // 
            this.Name = "EvrovoRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.TabEvrovo);
            this.Tabs.Add(this.tabUtility);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.EvrovoRibbon_Load);
            this.TabEvrovo.ResumeLayout(false);
            this.TabEvrovo.PerformLayout();
            this.GroupMap.ResumeLayout(false);
            this.GroupMap.PerformLayout();
            this.GroupLayers.ResumeLayout(false);
            this.GroupLayers.PerformLayout();
            this.GroupSettings.ResumeLayout(false);
            this.GroupSettings.PerformLayout();
            this.GroupClusters.ResumeLayout(false);
            this.GroupClusters.PerformLayout();
            this.GroupPins.ResumeLayout(false);
            this.GroupPins.PerformLayout();
            this.GroupDataTables.ResumeLayout(false);
            this.GroupDataTables.PerformLayout();
            this.GroupExport.ResumeLayout(false);
            this.GroupExport.PerformLayout();
            this.GroupOptions.ResumeLayout(false);
            this.GroupOptions.PerformLayout();
            this.BoxHeatmapOptions.ResumeLayout(false);
            this.BoxHeatmapOptions.PerformLayout();
            this.BoxIntensity.ResumeLayout(false);
            this.BoxIntensity.PerformLayout();
            this.BoxSize.ResumeLayout(false);
            this.BoxSize.PerformLayout();
            this.GroupPrediction.ResumeLayout(false);
            this.GroupPrediction.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab TabEvrovo;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupMap;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupLayers;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonShowMap;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupSettings;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonMapPoints;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonOpenData;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonRefreshMap;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleMapVisible;
        public Microsoft.Office.Tools.Ribbon.RibbonButton cmdGeocodeData;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonGeocodeKey;
        public Microsoft.Office.Tools.Ribbon.RibbonToggleButton cmdToggleCluster;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupClusters;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox EditBoxBingKey;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonRunSearch;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel LabelStatus;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleHeatmap;
        public Microsoft.Office.Tools.Ribbon.RibbonDropDown Heatmapsize;
        public Microsoft.Office.Tools.Ribbon.RibbonDropDown HeatmapIntensity;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupHeatmap;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupPins;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton TogglePins;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupDataTables;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonFilterData;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonMapSettings;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonPrint;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupExport;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonPrintMap;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonExportWord;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonExportImage;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonExportOutlook;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonExportPowerPoint;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonExportPdf;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator SeparatorExport;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleShowLabels;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleBingSearch;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleSearchBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleTour;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleAutoLoad;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox BoxHeatmapOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox BoxIntensity;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox BoxSize;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleShowBorders;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleShowRoutes;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleShowZones;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleShowHeatOverlay;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleHeatOverlay;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToggleLegend;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GroupPrediction;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonPredictionSend;
        public Microsoft.Office.Tools.Ribbon.RibbonButton cmdPrediction;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabUtility;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel lblFreeVersionName;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonImportGpx;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonShowSheetMap;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonSavedMaps;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonSaveSettings;
    }

    partial class ThisRibbonCollection
    {
        internal EvrovoRibbon EvrovoRibbon
        {
            get { return this.GetRibbon<EvrovoRibbon>(); }
        }
    }
}

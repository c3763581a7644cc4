/*
 * Keeps per-workbook map and ribbon state: the task pane and its control, the current location
 * string, clustering and heatmap flags, polygon points, and ribbon toggles. A list subclass looks
 * entries up by their Excel workbook.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;

namespace PeldaRix
{
    public class WorkbookData
    {
        public Excel.Workbook Workbook;
        public Evrovo TaskPaneControl1;
        public CustomTaskPane TaskPaneValue;
        public String CurLatLng;

        public bool Clustering;
        public bool Heatmap;

        public List<LatLong> Polygon;

        //Ribbon Options
        public string RibbonFindLocation;
        public bool RibbonShowMap;
        public bool RibbonDockLeft, RibbonDockRight, RibbonDockTop, RibbonDockBottom;
        public bool RibbonUndock;

        public int RibbonHeatmapSize;
        public int RibbonHeatmapIntensity;

        public bool RibbonShowPins;
        public bool RibbonPinLabels;
        public bool RibbonPinClustering;
        public bool RibbonAutoRefreshMap;

        public WorkbookData()
        {
            CurLatLng = "";
            Clustering = true;

            Polygon = new List<LatLong>();

            // Binds to whichever workbook is active at construction time, so each instance must be
            // created while its target workbook is active.
            Workbook = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook;
        }
    }

    public class WorkbookDataList : List<WorkbookData>
    {
        /// <summary>
        /// Compares with ==, so a match means the same workbook object. If entries are duplicated,
        /// the first one wins, and an empty or unmatched list returns null.
        /// </summary>
        public WorkbookData Find(Excel.Workbook workbook)
        {
            foreach (WorkbookData temp in this)
            {
                if (temp.Workbook == workbook)
                {
                    return temp;
                }
            }

            return null;
        }

        /// <summary>
        /// Works the same way as Find but returns only whether a match exists, giving false on an
        /// empty list.
        /// </summary>
        public bool Exists(Excel.Workbook workbook)
        {
            foreach (WorkbookData temp in this)
            {
                if (temp.Workbook == workbook)
                {
                    return true;
                }
            }

            return false;
        }
    }
}

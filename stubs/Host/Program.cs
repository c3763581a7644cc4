// Stand-in host: plays Excel's and the VSTO runtime's part, since neither can be had here. It opens a
// workbook, creates and starts the add-in as the VSTO runtime does, and shows one window with the
// ribbon, the active sheet, the add-in's task panes and Open / Save / Save As.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public static class OfficeHost
    {
        /// <summary>What the VSTO runtime does: construct the add-in, initialise it, take its ribbons and show them (Load), then Startup.</summary>
        public static PeldaRix.ThisAddIn StartAddIn(Excel.Application application, out IRibbonExtension[] ribbons)
        {
            var addIn = new PeldaRix.ThisAddIn(new Microsoft.Office.Tools.Excel.ApplicationFactory(application), null);
            IEntryPoint entryPoint = addIn;
            entryPoint.Initialize(null);
            ribbons = entryPoint.CreateRibbonObjects();
            foreach (var ribbon in ribbons)
            {
                ribbon.PerformLoad();
            }
            entryPoint.FinishInitialization();
            return addIn;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var excel = new Excel.Application();
            if (args.Length > 0)
            {
                excel.Workbooks.Open(args[0]);
            }
            else
            {
                excel.Workbooks.Add();
            }
            var addIn = StartAddIn(excel, out var ribbons);
            Application.Run(new HostWindow(excel, addIn, ribbons));
            ((IEntryPoint)addIn).OnShutdown();
        }
    }

    public class HostWindow : Form
    {
        private readonly Excel.Application excel;
        private readonly PeldaRix.ThisAddIn addIn;
        private readonly IRibbonExtension[] ribbons;
        private readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 330 };
        private readonly ComboBox sheets = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly Panel panes = new Panel { Dock = DockStyle.Right, Width = 420 };
        private readonly StatusStrip status = new StatusStrip();
        private readonly ToolStripStatusLabel statusLine = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private bool filling;

        public HostWindow(Excel.Application excel, PeldaRix.ThisAddIn addIn, IRibbonExtension[] ribbons)
        {
            this.excel = excel;
            this.addIn = addIn;
            this.ribbons = ribbons;
            Size = new Size(1260, 900);
            var files = new ToolStrip();
            files.Items.Add("Open", null, (s, e) => OpenWorkbook());
            files.Items.Add("Save", null, (s, e) => SaveWorkbook(false));
            files.Items.Add("Save As", null, (s, e) => SaveWorkbook(true));
            files.Items.Add(new ToolStripControlHost(sheets));
            sheets.SelectedIndexChanged += (s, e) => { if (!filling) { ((Excel.Worksheet)sheets.SelectedItem).Activate(); ShowSheet(); } };
            grid.CellEndEdit += (s, e) => ActiveSheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1].Value = grid[e.ColumnIndex, e.RowIndex].Value;
            grid.SelectionChanged += (s, e) => SelectCells();
            status.Items.Add(statusLine);
            Controls.Add(grid);
            Controls.Add(panes);
            Controls.Add(ribbonTabs);
            Controls.Add(files);
            Controls.Add(status);
            addIn.CustomTaskPanes.Changed += (s, e) => ShowPanes();
            // An exception out of one of the add-in's own forms goes to the status line too.
            Application.ThreadException += (s, e) => statusLine.Text = e.Exception.GetType().Name + ": " + e.Exception.Message;
            Refresh(null);
        }

        private Excel.Worksheet ActiveSheet => excel.ActiveWorkbook.ActiveSheet;

        /// <summary>Runs a ribbon event as Office does; an exception out of the add-in goes to the status line.</summary>
        private void Raise(Action ribbonEvent)
        {
            try
            {
                ribbonEvent();
                Refresh("");
            }
            catch (Exception ex)
            {
                Refresh(ex.GetType().Name + ": " + ex.Message);
            }
        }

        private void Refresh(string message)
        {
            if (message != null)
            {
                statusLine.Text = message;
            }
            ShowRibbons();
            ShowSheet();
            ShowPanes();
        }

        private void ShowRibbons()
        {
            int selected = ribbonTabs.SelectedIndex;
            ribbonTabs.TabPages.Clear();
            foreach (var tab in ribbons.OfType<RibbonBase>().SelectMany(r => r.Tabs).Where(t => t.Visible && t.Groups.Any(g => g.Visible)))
            {
                var page = new TabPage(tab.Label);
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
                foreach (var group in tab.Groups.Where(g => g.Visible))
                {
                    var box = new GroupBox { Text = group.Label, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    var items = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, MaximumSize = new Size(0, 140) };
                    AddControls(items, group.Items);
                    box.Controls.Add(items);
                    row.Controls.Add(box);
                }
                page.Controls.Add(row);
                ribbonTabs.TabPages.Add(page);
            }
            if (selected >= 0 && selected < ribbonTabs.TabCount)
            {
                ribbonTabs.SelectedIndex = selected;
            }
        }

        private void AddControls(Control parent, System.Collections.Generic.IEnumerable<RibbonControl> controls)
        {
            foreach (var control in controls.Where(c => c.Visible))
            {
                Control shown;
                switch (control)
                {
                    case RibbonToggleButton toggle:
                        var check = new CheckBox { Appearance = Appearance.Button, Checked = toggle.Checked, AutoCheck = false };
                        check.Click += (s, e) => Raise(toggle.PerformClick);
                        shown = check;
                        break;
                    case RibbonButton button:
                        // Ribbon buttons show only their label here, while Office's ribbon also
                        // draws each control's image at its ControlSize.
                        var push = new Button();
                        push.Click += (s, e) => Raise(button.PerformClick);
                        shown = push;
                        break;
                    case RibbonDropDown dropDown:
                        var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
                        combo.Items.AddRange(dropDown.Items.Select(i => (object)i.Label).ToArray());
                        combo.SelectedIndex = dropDown.Items.Count == 0 ? -1 : dropDown.SelectedItemIndex;
                        combo.SelectionChangeCommitted += (s, e) => Raise(() => dropDown.PerformSelect(combo.SelectedIndex));
                        shown = combo;
                        break;
                    case RibbonEditBox editBox:
                        var text = new TextBox { Text = editBox.Text, Width = 120 };
                        text.Leave += (s, e) => { if (text.Text != (editBox.Text ?? "")) Raise(() => editBox.PerformTextChanged(text.Text)); };
                        shown = text;
                        break;
                    case RibbonBox box:
                        shown = new FlowLayoutPanel { FlowDirection = box.BoxStyle == RibbonBoxStyle.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight, AutoSize = true };
                        AddControls(shown, box.Items);
                        break;
                    case RibbonLabel _:
                        shown = new Label();
                        break;
                    default:
                        continue;
                }
                if (!(control is RibbonBox))
                {
                    shown.Text = shown is ComboBox || shown is TextBox ? shown.Text : control.Label;
                    shown.Enabled = control.Enabled;
                    shown.AutoSize = !(shown is ComboBox || shown is TextBox);
                }
                parent.Controls.Add(shown);
            }
        }

        private void ShowSheet()
        {
            if (excel.ActiveWorkbook == null)
            {
                return;
            }
            filling = true;
            Text = excel.ActiveWorkbook.Name + " - Excel (stand-in host)";
            sheets.Items.Clear();
            foreach (Excel.Worksheet sheet in excel.ActiveWorkbook.Worksheets)
            {
                if (sheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                {
                    sheets.Items.Add(sheet);
                }
            }
            sheets.DisplayMember = "Name";
            sheets.SelectedItem = ActiveSheet;
            var used = ActiveSheet.UsedRange;
            // Excel shows every row and column of a sheet, but this grid covers only the used
            // range plus its own extent, and at least 100 rows and 26 columns (A to Z); a used
            // range of B2:D5 gives 2 + 4 = 6 rows and 2 + 3 = 5 columns, so the grid stays at 100
            // by 26.
            int rows = Math.Max(used.Row + used.Rows.Count, 100), columns = Math.Max(used.Column + used.Columns.Count, 26);
            grid.ColumnCount = columns;
            grid.RowCount = rows;
            for (int c = 1; c <= columns; c++)
            {
                grid.Columns[c - 1].HeaderText = ActiveSheet.Cells[1, c].Address[false, false].TrimEnd('1');
                grid.Columns[c - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int r = 1; r <= rows; r++)
            {
                grid.Rows[r - 1].HeaderCell.Value = r.ToString();
                for (int c = 1; c <= columns; c++)
                {
                    Excel.Range cell = ActiveSheet.Cells[r, c];
                    grid[c - 1, r - 1].Value = cell.Value;
                    grid[c - 1, r - 1].Style.BackColor = cell.Interior.Color is Color color ? color : Color.Empty;
                }
            }
            filling = false;
            SelectCells();
        }

        /// <summary>The grid's selection, as the rectangle spanning the selected cells, is Excel's Selection.</summary>
        private void SelectCells()
        {
            if (filling || grid.SelectedCells.Count == 0)
            {
                return;
            }
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            excel.Selection = ActiveSheet.Range[
                ActiveSheet.Cells[cells.Min(c => c.RowIndex) + 1, cells.Min(c => c.ColumnIndex) + 1],
                ActiveSheet.Cells[cells.Max(c => c.RowIndex) + 1, cells.Max(c => c.ColumnIndex) + 1]];
        }

        private void ShowPanes()
        {
            panes.Controls.Clear();
            // Each visible pane goes into the single panel on the right, whatever its DockPosition
            // or Width, whereas Office docks each pane where its DockPosition says.
            foreach (var pane in addIn.CustomTaskPanes.Where(p => p.Visible))
            {
                var frame = new GroupBox { Text = pane.Title, Dock = DockStyle.Fill };
                pane.Control.Dock = DockStyle.Fill;
                frame.Controls.Add(pane.Control);
                panes.Controls.Add(frame);
            }
        }

        private void OpenWorkbook()
        {
            using (var dialog = new OpenFileDialog { Filter = "Workbooks (*.xlsx;*.csv)|*.xlsx;*.csv|All files|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Raise(() => excel.Workbooks.Open(dialog.FileName));
                }
            }
        }

        private void SaveWorkbook(bool askName)
        {
            var workbook = excel.ActiveWorkbook;
            if (!askName && workbook.Path.Length > 0)
            {
                Raise(workbook.Save);
                return;
            }
            // Save As offers only .xlsx here, while Excel's own dialog offers many file formats.
            using (var dialog = new SaveFileDialog { Filter = "Workbook (*.xlsx)|*.xlsx", FileName = workbook.Name })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Raise(() => workbook.SaveAs(dialog.FileName));
                }
            }
        }
    }
}

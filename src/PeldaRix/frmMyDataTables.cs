/*
 * Lets the user review stored data tables: a checked list shows every table by name, ticking an
 * entry sets that table's enabled flag, and the selected entry is shown in the editor control
 * below. Loading builds a new collection and fills the list from it. Moving the selection first
 * validates the table being edited and refuses to move if it is invalid, and it writes a renamed
 * table's name back into the list. New builds a table from the current Excel selection after a
 * version row-limit check, then reloads. Done validates, checks the limit again, saves every table
 * and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PeldaRix
{
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    public partial class frmMyDataTables : Form
    {
        /// <summary>
        /// Backs the list; it is replaced by a new instance on each load.
        /// </summary>
        Data.DataTableCollection _mdts;

        /// <summary>
        /// Index of the entry now in the editor; -1 means nothing has been shown yet, so there is
        /// no previous edit to validate.
        /// </summary>
        int _selectedIndex;

        public frmMyDataTables()
        {
            // Runs before any control is created, so an invalid license stops construction early.
            LicenseManager.Validate(typeof(frmMyDataTables));
            this._selectedIndex = -1;
            this.InitializeComponent();
        }

        
        private void frmMyDataTables_Load(object sender, EventArgs ev)
        {
            // Any load failure is swallowed, leaving the dialog open with an empty or partial
            // list.
            try
            {
                LoadDataTables();
            }
            catch
            {

            }
        }

        void LoadDataTables() 
        {
            // At design time nothing is loaded.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime)
            {
            }
            else 
            {
                this._mdts = new Data.DataTableCollection();

                this.chkDataTables.Items.Clear();

                foreach (EvrovoDataTable mdt in this._mdts)
                {
                    try
                    {
                        // The check box starts from the table's enabled flag; an entry whose add
                        // throws is skipped.
                        this.chkDataTables.Items.Add(mdt.name, mdt.enabled);
                    }
                    catch (Exception e)
                    {
                    }
                }
                
                if (this.chkDataTables.Items.Count > 0)
                {
                    // Setting the index raises SelectedIndexChanged, which puts this table into
                    // the editor.
                    this.chkDataTables.SelectedIndex = 0;
                }

                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(this.chkDataTables, "Experiment with your matching Dependent Data Set here choosing from a drop-down of all your MyDataTable names.   ");
            }
        }

        private void btnDataTableNew_Click(object sender, EventArgs e)
        {
            // A new set is made as Map Points makes it: from the selection, within the edition's row limit.
            Microsoft.Office.Interop.Excel.Range rowsSelected = AddInHost.AddInHost.ThisAddIn.Application.Selection;
            // The enabled row total of all tables is weighed against the selected row count; if
            // the version refuses it, nothing is created.
            if (!Utility.IsActionAllowedForVersion(this._mdts.EnabledRangeTotal(), rowsSelected.Rows.Count))
            {
                return;
            }
            new frmAddData { SelectedData = rowsSelected, sheet = rowsSelected.Worksheet.Name, workbook = AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Name }.ShowDialog();
            // Reloads so a table added by the dialog appears in the list.
            this.LoadDataTables();
        }

        private void chkDataTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime)
            {
            }
            else
            {
                if (this._selectedIndex != -1)
                {
                    if (!this.editDataSet1.IsValid())
                    {
                        // Detaching the handler stops the restore from re-entering this method.
                        // Example: entry 2 is invalid and the user clicks entry 5; selection
                        // returns to 2 and the message is shown.
                        this.chkDataTables.SelectedIndexChanged -= new System.EventHandler(this.chkDataTables_SelectedIndexChanged);
                        this.chkDataTables.SelectedIndex = this._selectedIndex;
                        this.chkDataTables.SelectedIndexChanged += new System.EventHandler(this.chkDataTables_SelectedIndexChanged);
                        MessageBox.Show(this.editDataSet1.ValidationText, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (this.editDataSet1.Table.name != this.editDataSet1.OriginalName)
                    {
                        this.chkDataTables.SelectedIndexChanged -= new System.EventHandler(this.chkDataTables_SelectedIndexChanged);

                        // Replacing an item's text can move the selection, so the user's new
                        // choice is saved and reapplied.
                        int selectedIndex = this.chkDataTables.SelectedIndex;
                        this.chkDataTables.Items[this._selectedIndex] = this.editDataSet1.Table.name;
                        this.chkDataTables.SelectedIndex = selectedIndex;
                        
                        this.chkDataTables.SelectedIndexChanged += new System.EventHandler(this.chkDataTables_SelectedIndexChanged);
                    }

                }

                this._selectedIndex = this.chkDataTables.SelectedIndex;
                // Tables are found by list text, which is why a rename is copied into the list
                // first.
                EvrovoDataTable mdt = this._mdts.FindByName((string)this.chkDataTables.SelectedItem);

                this.editDataSet1.Table = mdt;
            }
        }

        private void chkDataTables_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // The table is looked up from the row being ticked, which need not be the selected one.
                EvrovoDataTable mdt = this._mdts.FindByName((string)this.chkDataTables.Items[e.Index]);
                // NewValue is the state after the click, since the list has not yet applied it.
                mdt.enabled = (e.NewValue == CheckState.Checked);
            }
            catch (System.Exception ex)
            {

            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Only the table shown in the editor is validated.
            if (!this.editDataSet1.IsValid())
            {
                MessageBox.Show(this.editDataSet1.ValidationText, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!Utility.IsActionAllowedForVersion(this._mdts.EnabledRangeTotal(), AddInFeatures.Evrovo))
            {
                return;
            }

            // Nothing is saved until here; Cancel closes without calling SaveAll.
            this._mdts.SaveAll();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

/*
 * A modal picker that copies AvailableColumns into a drop-down list when the form loads,
 * preselects SelectedColumn if it is in range, and writes the chosen index back to SelectedColumn
 * on OK. Cancel closes through its DialogResult and leaves SelectedColumn as the caller set it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldaRix
{
    /// <summary>
    /// Picks the column whose text is opened as a hyperlink. Fill AvailableColumns and set
    /// SelectedColumn (an index into it) before showing; after OK, SelectedColumn is the index
    /// picked.
    /// </summary>
    public class HyperlinkColumn : Form
    {
        public List<string> AvailableColumns;
        /// <summary>
        /// After OK this is -1 only when AvailableColumns was empty, because an empty list leaves
        /// the combo box with no selection.
        /// </summary>
        public int SelectedColumn;
        private IContainer components;
        private Label label1;
        private ComboBox cboColumn;
        private Button btnOK;
        private Button btnCancel;

        public HyperlinkColumn()
        {
            // Created here so Load can loop over it even when the caller adds nothing.
            AvailableColumns = new List<string>();
            InitializeComponent();
        }
        private void HyperlinkColumn_Load(object sender, EventArgs e)
        {
            // Items are copied only here, so columns added to AvailableColumns after the form is
            // shown are not listed.
            foreach (string column in AvailableColumns)
                cboColumn.Items.Add(column);
            // An index outside the list (for example a column that no longer exists) falls back
            // to the first entry.
            if (SelectedColumn >= 0 && SelectedColumn < cboColumn.Items.Count)
                cboColumn.SelectedIndex = SelectedColumn;
            else if (cboColumn.Items.Count > 0)
                cboColumn.SelectedIndex = 0;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With columns A, B and C and SelectedColumn 5, Load shows A; if the user picks C, OK
            // stores 2.
            SelectedColumn = cboColumn.SelectedIndex;
            DialogResult = DialogResult.OK;
            Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cboColumn = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Hyperlink column:";
            // 
            // cboColumn
            // 
            this.cboColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboColumn.FormattingEnabled = true;
            this.cboColumn.Location = new Point(15, 32);
            this.cboColumn.Name = "cboColumn";
            this.cboColumn.Size = new Size(236, 21);
            this.cboColumn.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(95, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(176, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // HyperlinkColumn
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(263, 101);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cboColumn);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyperlinkColumn";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Hyperlink Column";
            this.Load += new EventHandler(this.HyperlinkColumn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A list-only dialog. cmbSavedMaps is a DropDownList, so the user can only pick entries the caller
 * added. The form reads no selection and loads nothing, and Close, Enter and Esc all just close
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldaRix
{
    /// <summary>
    /// Lists the saved maps. The caller fills cmbSavedMaps with the file names before showing.
    /// </summary>
    public class frmMyMap : Form
    {
        public ComboBox cmbSavedMaps;
        private IContainer components;
        private Label label1;
        private Button btnClose;

        public frmMyMap()
        {
            InitializeComponent();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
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
            this.cmbSavedMaps = new ComboBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Saved maps:";
            // 
            // cmbSavedMaps
            // 
            this.cmbSavedMaps.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSavedMaps.FormattingEnabled = true;
            this.cmbSavedMaps.Location = new Point(15, 32);
            this.cmbSavedMaps.Name = "cmbSavedMaps";
            this.cmbSavedMaps.Size = new Size(276, 21);
            this.cmbSavedMaps.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(216, 66);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmMyMap
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(303, 101);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmbSavedMaps);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMyMap";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Saved Maps";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

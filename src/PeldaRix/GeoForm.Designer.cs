using System;
using System.Runtime.CompilerServices;

namespace PeldaRix
{
    partial class GeoForm
    {
        /// <summary>
        /// Runs for the cancel button and also the Escape key, because the form's CancelButton is
        /// that button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Set before Close so anything reacting to the close already sees the cancellation.
            cancelled = true;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FieldLabel1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.FieldLabel2 = new System.Windows.Forms.Label();
            this.FieldLabel3 = new System.Windows.Forms.Label();
            this.FieldLabel4 = new System.Windows.Forms.Label();
            this.FieldLabel5 = new System.Windows.Forms.Label();
            this.FieldLabel6 = new System.Windows.Forms.Label();
            this.cmbLocality = new System.Windows.Forms.ComboBox();
            this.cmbPostcode = new System.Windows.Forms.ComboBox();
            this.cmbAdminRegion = new System.Windows.Forms.ComboBox();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.cmbStreetAdd1 = new System.Windows.Forms.ComboBox();
            this.useFirstRowAsHeader = new System.Windows.Forms.CheckBox();
            this.geocodeButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.FieldLabel7 = new System.Windows.Forms.Label();
            this.cmbStreetAdd2 = new System.Windows.Forms.ComboBox();
            this.cmbStreetAdd3 = new System.Windows.Forms.ComboBox();
            this.alternateMethodCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.FieldLabel8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // FieldLabel1
            // 
            this.FieldLabel1.AutoSize = true;
            this.FieldLabel1.Font = new System.Drawing.Font(AppConstants.StringLookup.GetString(1462), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FieldLabel1.Location = new System.Drawing.Point(9, 19);
            this.FieldLabel1.Name = AppConstants.StringLookup.GetString(1748);
            this.FieldLabel1.Size = new System.Drawing.Size(88, 13);
            this.FieldLabel1.TabIndex = 24;
            this.FieldLabel1.Text = AppConstants.StringLookup.GetString(24612);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 35);
            this.dataGridView1.Name = AppConstants.StringLookup.GetString(24642);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(847, 128);
            this.dataGridView1.TabIndex = 10;
            this.dataGridView1.TabStop = false;
            // 
            // FieldLabel2
            // 
            this.FieldLabel2.AutoSize = true;
            this.FieldLabel2.Location = new System.Drawing.Point(11, 310);
            this.FieldLabel2.Name = AppConstants.StringLookup.GetString(1852);
            this.FieldLabel2.Size = new System.Drawing.Size(43, 13);
            this.FieldLabel2.TabIndex = 22;
            this.FieldLabel2.Text = AppConstants.StringLookup.GetString(24556);
            // 
            // FieldLabel3
            // 
            this.FieldLabel3.AutoSize = true;
            this.FieldLabel3.Location = new System.Drawing.Point(11, 283);
            this.FieldLabel3.Name = AppConstants.StringLookup.GetString(1898);
            this.FieldLabel3.Size = new System.Drawing.Size(100, 13);
            this.FieldLabel3.TabIndex = 21;
            this.FieldLabel3.Text = AppConstants.StringLookup.GetString(24672);
            // 
            // FieldLabel4
            // 
            this.FieldLabel4.AutoSize = true;
            this.FieldLabel4.Location = new System.Drawing.Point(11, 256);
            this.FieldLabel4.Name = AppConstants.StringLookup.GetString(2226);
            this.FieldLabel4.Size = new System.Drawing.Size(181, 13);
            this.FieldLabel4.TabIndex = 20;
            this.FieldLabel4.Text = AppConstants.StringLookup.GetString(24710);
            // 
            // FieldLabel5
            // 
            this.FieldLabel5.AutoSize = true;
            this.FieldLabel5.Location = new System.Drawing.Point(11, 229);
            this.FieldLabel5.Name = AppConstants.StringLookup.GetString(1642);
            this.FieldLabel5.Size = new System.Drawing.Size(101, 13);
            this.FieldLabel5.TabIndex = 19;
            this.FieldLabel5.Text = AppConstants.StringLookup.GetString(24786);
            // 
            // FieldLabel6
            // 
            this.FieldLabel6.AutoSize = true;
            this.FieldLabel6.Location = new System.Drawing.Point(11, 202);
            this.FieldLabel6.Name = AppConstants.StringLookup.GetString(184);
            this.FieldLabel6.Size = new System.Drawing.Size(76, 13);
            this.FieldLabel6.TabIndex = 18;
            this.FieldLabel6.Text = AppConstants.StringLookup.GetString(24830);
            // 
            // cmbLocality
            // 
            this.cmbLocality.FormattingEnabled = true;
            this.cmbLocality.Location = new System.Drawing.Point(226, 226);
            this.cmbLocality.Name = AppConstants.StringLookup.GetString(24862);
            this.cmbLocality.Size = new System.Drawing.Size(207, 21);
            this.cmbLocality.TabIndex = 5;
            // 
            // cmbPostcode
            // 
            this.cmbPostcode.FormattingEnabled = true;
            this.cmbPostcode.Location = new System.Drawing.Point(226, 280);
            this.cmbPostcode.Name = AppConstants.StringLookup.GetString(24888);
            this.cmbPostcode.Size = new System.Drawing.Size(207, 21);
            this.cmbPostcode.TabIndex = 7;
            // 
            // cmbAdminRegion
            // 
            this.cmbAdminRegion.FormattingEnabled = true;
            this.cmbAdminRegion.Location = new System.Drawing.Point(226, 253);
            this.cmbAdminRegion.Name = AppConstants.StringLookup.GetString(24914);
            this.cmbAdminRegion.Size = new System.Drawing.Size(207, 21);
            this.cmbAdminRegion.TabIndex = 6;
            // 
            // cmbCountry
            // 
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(226, 307);
            this.cmbCountry.Name = AppConstants.StringLookup.GetString(24946);
            this.cmbCountry.Size = new System.Drawing.Size(207, 21);
            this.cmbCountry.TabIndex = 8;
            // 
            // cmbStreetAdd1
            // 
            this.cmbStreetAdd1.FormattingEnabled = true;
            this.cmbStreetAdd1.Location = new System.Drawing.Point(226, 199);
            this.cmbStreetAdd1.Name = AppConstants.StringLookup.GetString(24970);
            this.cmbStreetAdd1.Size = new System.Drawing.Size(207, 21);
            this.cmbStreetAdd1.TabIndex = 2;
            // 
            // useFirstRowAsHeader
            // 
            this.useFirstRowAsHeader.AutoSize = true;
            this.useFirstRowAsHeader.Checked = true;
            this.useFirstRowAsHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useFirstRowAsHeader.Location = new System.Drawing.Point(12, 169);
            this.useFirstRowAsHeader.Name = AppConstants.StringLookup.GetString(25000);
            this.useFirstRowAsHeader.Size = new System.Drawing.Size(191, 17);
            this.useFirstRowAsHeader.TabIndex = 1;
            this.useFirstRowAsHeader.Text = AppConstants.StringLookup.GetString(25030);
            this.useFirstRowAsHeader.UseVisualStyleBackColor = true;
            this.useFirstRowAsHeader.CheckedChanged += new System.EventHandler(this.RefreshGrid);
            // 
            // geocodeButton
            // 
            this.geocodeButton.Location = new System.Drawing.Point(704, 329);
            this.geocodeButton.Name = AppConstants.StringLookup.GetString(2058);
            this.geocodeButton.Size = new System.Drawing.Size(74, 23);
            this.geocodeButton.TabIndex = 9;
            this.geocodeButton.Text = AppConstants.StringLookup.GetString(138);
            this.geocodeButton.UseVisualStyleBackColor = true;
            this.geocodeButton.Click += new System.EventHandler(this.StartGeocoding);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(68, 337);
            this.progressBar.Name = AppConstants.StringLookup.GetString(25102);
            this.progressBar.Size = new System.Drawing.Size(531, 13);
            this.progressBar.TabIndex = 29;
            this.progressBar.Visible = false;
            // 
            // FieldLabel7
            // 
            this.FieldLabel7.AutoSize = true;
            this.FieldLabel7.Location = new System.Drawing.Point(608, 337);
            this.FieldLabel7.Name = AppConstants.StringLookup.GetString(9190);
            this.FieldLabel7.Size = new System.Drawing.Size(16, 13);
            this.FieldLabel7.TabIndex = 30;
            this.FieldLabel7.Text = AppConstants.StringLookup.GetString(25130);
            this.FieldLabel7.Visible = false;
            // 
            // cmbStreetAdd2
            // 
            this.cmbStreetAdd2.FormattingEnabled = true;
            this.cmbStreetAdd2.Location = new System.Drawing.Point(439, 199);
            this.cmbStreetAdd2.Name = AppConstants.StringLookup.GetString(25138);
            this.cmbStreetAdd2.Size = new System.Drawing.Size(207, 21);
            this.cmbStreetAdd2.TabIndex = 3;
            // 
            // cmbStreetAdd3
            // 
            this.cmbStreetAdd3.FormattingEnabled = true;
            this.cmbStreetAdd3.Location = new System.Drawing.Point(652, 199);
            this.cmbStreetAdd3.Name = AppConstants.StringLookup.GetString(25168);
            this.cmbStreetAdd3.Size = new System.Drawing.Size(207, 21);
            this.cmbStreetAdd3.TabIndex = 4;
            // 
            // alternateMethodCheckBox
            // 
            this.alternateMethodCheckBox.AutoSize = true;
            this.alternateMethodCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.alternateMethodCheckBox.Location = new System.Drawing.Point(687, 12);
            this.alternateMethodCheckBox.Name = AppConstants.StringLookup.GetString(25198);
            this.alternateMethodCheckBox.Size = new System.Drawing.Size(172, 17);
            this.alternateMethodCheckBox.TabIndex = 0;
            this.alternateMethodCheckBox.Text = AppConstants.StringLookup.GetString(25246);
            this.alternateMethodCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alternateMethodCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(784, 329);
            this.cancelButton.Name = AppConstants.StringLookup.GetString(146);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = AppConstants.StringLookup.GetString(168);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // FieldLabel8
            // 
            this.FieldLabel8.AutoSize = true;
            this.FieldLabel8.Location = new System.Drawing.Point(11, 337);
            this.FieldLabel8.Name = AppConstants.StringLookup.GetString(25306);
            this.FieldLabel8.Size = new System.Drawing.Size(51, 13);
            this.FieldLabel8.TabIndex = 31;
            this.FieldLabel8.Text = AppConstants.StringLookup.GetString(25332);
            this.FieldLabel8.Visible = false;
            // 
            // GeoForm
            // 
            this.AcceptButton = this.geocodeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(869, 364);
            this.Controls.Add(this.FieldLabel8);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.alternateMethodCheckBox);
            this.Controls.Add(this.cmbStreetAdd3);
            this.Controls.Add(this.cmbStreetAdd2);
            this.Controls.Add(this.FieldLabel7);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.geocodeButton);
            this.Controls.Add(this.useFirstRowAsHeader);
            this.Controls.Add(this.FieldLabel1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.FieldLabel2);
            this.Controls.Add(this.FieldLabel3);
            this.Controls.Add(this.FieldLabel4);
            this.Controls.Add(this.FieldLabel5);
            this.Controls.Add(this.FieldLabel6);
            this.Controls.Add(this.cmbLocality);
            this.Controls.Add(this.cmbPostcode);
            this.Controls.Add(this.cmbAdminRegion);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.cmbStreetAdd1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = AppConstants.StringLookup.GetString(25354);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = AppConstants.StringLookup.GetString(25370);
            this.Load += new System.EventHandler(this.LoadWorksheetData);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Dialog that maps each infobox field to one entry of AvailableColumns and keeps the choices in
 * SelectedColumns as a compact string. The caller sets both fields before showing the form. On
 * Load every dropdown gets the same list and the stored string is parsed back into selections; OK
 * rebuilds the string from the dropdowns, while Cancel leaves it untouched. The string is a
 * comma-separated list of "left/right" index pairs: the first pair belongs to the two lat/long
 * dropdowns, and the rest belong to the controls whose Name is "cbo1".."cbo4" and
 * "cbo1_X".."cbo4_X".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PeldaRix
{
    public class InfoboxColumns : Form
    {
        /// <summary>
        /// Read on Load and rewritten only by OK; for example "2/-1,0/1" selects item 2 of the
        /// marker lat/long list, clears the points lat/long list, and sets cbo1 to 0 and cbo1_X to
        /// 1.
        /// </summary>
        public string SelectedColumns;
        /// <summary>
        /// Column names offered by every dropdown, in order; stored indices are positions in this
        /// list, so it must be filled before the form loads.
        /// </summary>
        public List<string> AvailableColumns;
        private IContainer components;
        private Label label1;
        private ComboBox cboMarkerLatLong;
        private ComboBox cboPointsLatLong;
        private Label label3;
        private ComboBox cboPointsName;
        private ComboBox cboPointsType;
        private ComboBox cboPointsAddress;
        private ComboBox cboPointsPostcode;
        private ComboBox cboPointsCity;
        private ComboBox cboPointsState;
        private ComboBox cboPointsCountry;
        private ComboBox cboPointsNotes;
        private Button btnOK;
        private Button btnCancel;
        private Label label2;
        private Label label4;

        public InfoboxColumns()
        {
            AvailableColumns = new List<string>();
            InitializeComponent();
        }
        private void InfoboxColumns_Load(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < AvailableColumns.Count; i++)
                {
                    cboMarkerLatLong.Items.Add(AvailableColumns[i]);
                    cboPointsLatLong.Items.Add(AvailableColumns[i]);
                    cboPointsName.Items.Add(AvailableColumns[i]);
                    cboPointsType.Items.Add(AvailableColumns[i]);
                    cboPointsAddress.Items.Add(AvailableColumns[i]);
                    cboPointsPostcode.Items.Add(AvailableColumns[i]);
                    cboPointsCity.Items.Add(AvailableColumns[i]);
                    cboPointsState.Items.Add(AvailableColumns[i]);
                    cboPointsCountry.Items.Add(AvailableColumns[i]);
                    cboPointsNotes.Items.Add(AvailableColumns[i]);

                }
                // Every dropdown defaults to the first column before any stored choice is applied;
                // with an empty AvailableColumns this assignment throws, and the empty catch ends
                // loading with nothing selected.
                cboMarkerLatLong.SelectedIndex = 
                cboPointsLatLong.SelectedIndex = 
                cboPointsName.SelectedIndex =
                cboPointsType.SelectedIndex =
                cboPointsAddress.SelectedIndex =
                cboPointsPostcode.SelectedIndex =
                cboPointsCity.SelectedIndex =
                cboPointsState.SelectedIndex =
                cboPointsCountry.SelectedIndex =
                cboPointsNotes.SelectedIndex = 0;
                if (SelectedColumns != "")
                {
                    string[] pairs = SelectedColumns.Split(',');
                    for (int i = 0; i <= pairs.GetUpperBound(0); i++)
                    {
                        // A pair with no slash sets only the left dropdown, and an empty side
                        // leaves that dropdown at its default.
                        string[] pair = pairs[i].Split('/');
                        if (i == 0)
                        {
                            // Indices at or beyond the item count are ignored, but a stored -1
                            // passes the check and clears the selection.
                            if (pair[0] != "") { if (Convert.ToInt32(pair[0]) < cboMarkerLatLong.Items.Count) {cboMarkerLatLong.SelectedIndex = Convert.ToInt32(pair[0]);} }
                            if (pair.GetUpperBound(0) > 0) {if (pair[1] != "" && Convert.ToInt32(pair[1]) < cboMarkerLatLong.Items.Count ) { cboPointsLatLong.SelectedIndex = Convert.ToInt32(pair[1]); } }
                        }
                        else
                        {
                            // place-specific
                            
                            if (pair[0] != "") {ComboBox cboX = (ComboBox)Controls.Find("cbo" + i, false)[0]; if (Convert.ToInt32(pair[0]) < cboX.Items.Count) { cboX.SelectedIndex = Convert.ToInt32(pair[0]); }}
                            // Pairs 1 to 4 go to the controls found by the Name that
                            // InitializeComponent assigns, "cbo" + i and "cbo" + i + "_X",
                            // whatever their field names; Controls.Find searches only the form's
                            // direct children.
                            if (pair.GetUpperBound(0) > 0 && pair[1] != "") { ComboBox cboX = (ComboBox)Controls.Find("cbo" + i + "_X", false)[0]; if (Convert.ToInt32(pair[1]) < cboX.Items.Count) { cboX.SelectedIndex = Convert.ToInt32(pair[1]); } }
                        }
                    }

                } 
            }
            catch { }

        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The lat/long pair becomes an empty string when both sides are -1, which happens
                // only after a stored -1 cleared both, because these DropDownList boxes otherwise
                // keep a selection.
                SelectedColumns = (cboMarkerLatLong.SelectedIndex + "/" + cboPointsLatLong.SelectedIndex).Replace("-1/-1", "");
                for (int i = 1; i < 5; i++)
                {
                    ComboBox cboX = (ComboBox)Controls.Find("cbo" + i, false)[0];
                    ComboBox cboX_X = (ComboBox)Controls.Find("cbo" + i + "_X", false)[0];
                    SelectedColumns += "," + cboX.SelectedIndex + "/" + cboX_X.SelectedIndex;
                }
                // Example: "2/-1,0/1,-1/-1,3/-1,-1/-1" becomes "2/-1,0/1,,3/-1," here and
                // "2/-1,0/1,3/-1," after the next line; Load skips the trailing empty pair.
                SelectedColumns = SelectedColumns.Replace("-1/-1","");
                SelectedColumns = SelectedColumns.Replace(",,",","); // If we leave a blank place out, shift the place columns
                // Callers should read SelectedColumns only when ShowDialog returns OK, since the
                // Cancel button leaves the earlier value in place.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch { }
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
            this.cboMarkerLatLong = new ComboBox();
            this.cboPointsLatLong = new ComboBox();
            this.label3 = new Label();
            this.cboPointsName = new ComboBox();
            this.cboPointsType = new ComboBox();
            this.cboPointsAddress = new ComboBox();
            this.cboPointsPostcode = new ComboBox();
            this.cboPointsCity = new ComboBox();
            this.cboPointsState = new ComboBox();
            this.cboPointsCountry = new ComboBox();
            this.cboPointsNotes = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label2 = new Label();
            this.label4 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lat/Long:";
            // 
            // cboMarkerLatLong
            // 
            this.cboMarkerLatLong.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboMarkerLatLong.FormattingEnabled = true;
            this.cboMarkerLatLong.Location = new Point(52, 28);
            this.cboMarkerLatLong.Name = "cboMarkerLatLong";
            this.cboMarkerLatLong.Size = new Size(156, 21);
            this.cboMarkerLatLong.TabIndex = 1;
            // 
            // cboPointsLatLong
            // 
            this.cboPointsLatLong.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsLatLong.FormattingEnabled = true;
            this.cboPointsLatLong.Location = new Point(230, 28);
            this.cboPointsLatLong.Name = "cboPointsLatLong";
            this.cboPointsLatLong.Size = new Size(156, 21);
            this.cboPointsLatLong.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 64);
            this.label3.Name = "label3";
            this.label3.Size = new Size(36, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Fields:";
            // 
            // cboPointsName
            // 
            this.cboPointsName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsName.FormattingEnabled = true;
            this.cboPointsName.Location = new Point(52, 60);
            this.cboPointsName.Name = "cbo1";
            this.cboPointsName.Size = new Size(156, 21);
            this.cboPointsName.TabIndex = 1;
            // 
            // cboPointsType
            // 
            this.cboPointsType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsType.FormattingEnabled = true;
            this.cboPointsType.Location = new Point(230, 60);
            this.cboPointsType.Name = "cbo1_X";
            this.cboPointsType.Size = new Size(156, 21);
            this.cboPointsType.TabIndex = 1;
            // 
            // cboPointsAddress
            // 
            this.cboPointsAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsAddress.FormattingEnabled = true;
            this.cboPointsAddress.Location = new Point(52, 87);
            this.cboPointsAddress.Name = "cbo2";
            this.cboPointsAddress.Size = new Size(156, 21);
            this.cboPointsAddress.TabIndex = 1;
            // 
            // cboPointsPostcode
            // 
            this.cboPointsPostcode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsPostcode.FormattingEnabled = true;
            this.cboPointsPostcode.Location = new Point(230, 87);
            this.cboPointsPostcode.Name = "cbo2_X";
            this.cboPointsPostcode.Size = new Size(156, 21);
            this.cboPointsPostcode.TabIndex = 1;
            // 
            // cboPointsCity
            // 
            this.cboPointsCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsCity.FormattingEnabled = true;
            this.cboPointsCity.Location = new Point(52, 114);
            this.cboPointsCity.Name = "cbo3";
            this.cboPointsCity.Size = new Size(156, 21);
            this.cboPointsCity.TabIndex = 1;
            // 
            // cboPointsState
            // 
            this.cboPointsState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsState.FormattingEnabled = true;
            this.cboPointsState.Location = new Point(230, 114);
            this.cboPointsState.Name = "cbo3_X";
            this.cboPointsState.Size = new Size(156, 21);
            this.cboPointsState.TabIndex = 1;
            // 
            // cboPointsCountry
            // 
            this.cboPointsCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsCountry.FormattingEnabled = true;
            this.cboPointsCountry.Location = new Point(52, 141);
            this.cboPointsCountry.Name = "cbo4";
            this.cboPointsCountry.Size = new Size(156, 21);
            this.cboPointsCountry.TabIndex = 1;
            // 
            // cboPointsNotes
            // 
            this.cboPointsNotes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPointsNotes.FormattingEnabled = true;
            this.cboPointsNotes.Location = new Point(230, 141);
            this.cboPointsNotes.Name = "cbo4_X";
            this.cboPointsNotes.Size = new Size(156, 21);
            this.cboPointsNotes.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(229, 178);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(312, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(87, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(79, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Marker columns";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(259, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(89, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Points columns";
            // 
            // InfoboxColumns
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(399, 215);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboPointsNotes);
            this.Controls.Add(this.cboPointsCountry);
            this.Controls.Add(this.cboPointsState);
            this.Controls.Add(this.cboPointsCity);
            this.Controls.Add(this.cboPointsPostcode);
            this.Controls.Add(this.cboPointsAddress);
            this.Controls.Add(this.cboPointsType);
            this.Controls.Add(this.cboPointsName);
            this.Controls.Add(this.cboPointsLatLong);
            this.Controls.Add(this.cboMarkerLatLong);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoboxColumns";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Infobox Columns";
            this.Load += new EventHandler(this.InfoboxColumns_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

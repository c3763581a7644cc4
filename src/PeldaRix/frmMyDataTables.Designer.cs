namespace PeldaRix
{
    partial class frmMyDataTables
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMyDataTables));
            this.btnDataTableNew = new System.Windows.Forms.Button();
            this.chkDataTables = new System.Windows.Forms.CheckedListBox();
            this.imgDataTableSelected = new System.Windows.Forms.ImageList(this.components);
            this.imgDataTableEmpty = new System.Windows.Forms.ImageList(this.components);
            this.panelHelp = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.editDataSet1 = new PeldaRix.EditDataSet();
            this.panelHelp.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDataTableNew
            // 
            this.btnDataTableNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDataTableNew.Location = new System.Drawing.Point(454, 19);
            this.btnDataTableNew.Name = "btnGenerate";
            this.btnDataTableNew.Size = new System.Drawing.Size(99, 23);
            this.btnDataTableNew.TabIndex = 3;
            this.btnDataTableNew.Text = "New";
            this.btnDataTableNew.UseVisualStyleBackColor = true;
            this.btnDataTableNew.Click += new System.EventHandler(this.btnDataTableNew_Click);
            // 
            // chkDataTables
            // 
            this.chkDataTables.FormattingEnabled = true;
            this.chkDataTables.Location = new System.Drawing.Point(8, 19);
            this.chkDataTables.Name = "chkDataTables";
            this.chkDataTables.Size = new System.Drawing.Size(433, 139);
            this.chkDataTables.TabIndex = 2;
            this.chkDataTables.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkDataTables_ItemCheck);
            this.chkDataTables.SelectedIndexChanged += new System.EventHandler(this.chkDataTables_SelectedIndexChanged);
            // 
            // imgDataTableSelected
            // 
            this.imgDataTableSelected.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgDataTableSelected.ImageStream")));
            this.imgDataTableSelected.TransparentColor = System.Drawing.Color.Transparent;
            this.imgDataTableSelected.Images.SetKeyName(0, "DAM-ADD-D-ADMNSTRTN.png");
            this.imgDataTableSelected.Images.SetKeyName(1, "DAM-ADD-D-AGRCLTRE.png");
            this.imgDataTableSelected.Images.SetKeyName(2, "DAM-ADD-D-ANMLHLTH.png");
            this.imgDataTableSelected.Images.SetKeyName(3, "DAM-ADD-D-AR.png");
            this.imgDataTableSelected.Images.SetKeyName(4, "DAM-ADD-D-CAMERA.png");
            this.imgDataTableSelected.Images.SetKeyName(5, "DAM-ADD-D-CARS.png");
            this.imgDataTableSelected.Images.SetKeyName(6, "DAM-ADD-D-CDC.png");
            this.imgDataTableSelected.Images.SetKeyName(7, "DAM-ADD-D-CITIESGENE.png");
            this.imgDataTableSelected.Images.SetKeyName(8, "DAM-ADD-D-CONSTRCTN.png");
            this.imgDataTableSelected.Images.SetKeyName(9, "DAM-ADD-D-DATACENTR.png");
            this.imgDataTableSelected.Images.SetKeyName(10, "DAM-ADD-D-EDCTNFCLTS.png");
            this.imgDataTableSelected.Images.SetKeyName(11, "DAM-ADD-D-ELECTRCLSVCE.png");
            this.imgDataTableSelected.Images.SetKeyName(12, "DAM-ADD-D-ENGINEER.png");
            this.imgDataTableSelected.Images.SetKeyName(13, "DAM-ADD-D-ENVRMNTSTD.png");
            this.imgDataTableSelected.Images.SetKeyName(14, "DAM-ADD-D-EQUIPMNTLN.png");
            this.imgDataTableSelected.Images.SetKeyName(15, "DAM-ADD-D-EXISTINGNS.png");
            this.imgDataTableSelected.Images.SetKeyName(16, "DAM-ADD-D-EXPECTOILP.png");
            this.imgDataTableSelected.Images.SetKeyName(17, "DAM-ADD-D-FAA.png");
            this.imgDataTableSelected.Images.SetKeyName(18, "DAM-ADD-D-FACILITIES.png");
            this.imgDataTableSelected.Images.SetKeyName(19, "DAM-ADD-D-FIREDPS.png");
            this.imgDataTableSelected.Images.SetKeyName(20, "DAM-ADD-D-FIREFIGHTER.png");
            this.imgDataTableSelected.Images.SetKeyName(21, "DAM-ADD-D-FLEET.png");
            this.imgDataTableSelected.Images.SetKeyName(22, "DAM-ADD-D-FORESTSERV.png");
            this.imgDataTableSelected.Images.SetKeyName(23, "DAM-ADD-D-FSA.png");
            this.imgDataTableSelected.Images.SetKeyName(24, "DAM-ADD-D-GANETLOC.png");
            this.imgDataTableSelected.Images.SetKeyName(25, "DAM-ADD-D-GOVERNMENT.png");
            this.imgDataTableSelected.Images.SetKeyName(26, "DAM-ADD-D-GREENHSE.png");
            this.imgDataTableSelected.Images.SetKeyName(27, "DAM-ADD-D-HEALTHCARE.png");
            this.imgDataTableSelected.Images.SetKeyName(28, "DAM-ADD-D-HOHOMELESS.png");
            this.imgDataTableSelected.Images.SetKeyName(29, "DAM-ADD-D-HOSPITALS.png");
            this.imgDataTableSelected.Images.SetKeyName(30, "DAM-ADD-D-INFRASTRCT.png");
            this.imgDataTableSelected.Images.SetKeyName(31, "DAM-ADD-D-LABORFORCE.png");
            this.imgDataTableSelected.Images.SetKeyName(32, "DAM-ADD-D-MANUFCTRNG.png");
            this.imgDataTableSelected.Images.SetKeyName(33, "DAM-ADD-D-MNGCOMPLNT.png");
            this.imgDataTableSelected.Images.SetKeyName(34, "DAM-ADD-D-MOTORCYCLE.png");
            this.imgDataTableSelected.Images.SetKeyName(35, "DAM-ADD-D-NURSNGHOME.png");
            this.imgDataTableSelected.Images.SetKeyName(36, "DAM-ADD-D-NYP.png");
            this.imgDataTableSelected.Images.SetKeyName(37, "DAM-ADD-D-OIL.png");
            this.imgDataTableSelected.Images.SetKeyName(38, "DAM-ADD-D-POLICE.png");
            this.imgDataTableSelected.Images.SetKeyName(39, "DAM-ADD-D-PORTS25.png");
            this.imgDataTableSelected.Images.SetKeyName(40, "DAM-ADD-D-POST.png");
            this.imgDataTableSelected.Images.SetKeyName(41, "DAM-ADD-D-POSTALMAIL.png");
            this.imgDataTableSelected.Images.SetKeyName(42, "DAM-ADD-D-RAILROADS.png");
            this.imgDataTableSelected.Images.SetKeyName(43, "DAM-ADD-D-RESCNTRCRES.png");
            this.imgDataTableSelected.Images.SetKeyName(44, "DAM-ADD-D-SCHOOLS.png");
            this.imgDataTableSelected.Images.SetKeyName(45, "DAM-ADD-D-SENSORS.png");
            this.imgDataTableSelected.Images.SetKeyName(46, "DAM-ADD-D-SHELTERS.png");
            this.imgDataTableSelected.Images.SetKeyName(47, "DAM-ADD-D-SOCIALMEDIA.png");
            this.imgDataTableSelected.Images.SetKeyName(48, "DAM-ADD-D-STATGOV.png");
            this.imgDataTableSelected.Images.SetKeyName(49, "DAM-ADD-D-SVCEOPRTNCNTR.png");
            this.imgDataTableSelected.Images.SetKeyName(50, "DAM-ADD-D-TERROIRCONN.png");
            this.imgDataTableSelected.Images.SetKeyName(51, "DAM-ADD-D-TRAFFIC.png");
            // 
            // imgDataTableEmpty
            // 
            this.imgDataTableEmpty.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgDataTableEmpty.ImageStream")));
            this.imgDataTableEmpty.TransparentColor = System.Drawing.Color.Transparent;
            this.imgDataTableEmpty.Images.SetKeyName(0, "DAM-ADD-D-ADMNSTRTN.png");
            this.imgDataTableEmpty.Images.SetKeyName(1, "DAM-ADD-D-AGRCLTRE.png");
            this.imgDataTableEmpty.Images.SetKeyName(2, "DAM-ADD-D-ANMLHLTH.png");
            this.imgDataTableEmpty.Images.SetKeyName(3, "DAM-ADD-D-AR.png");
            this.imgDataTableEmpty.Images.SetKeyName(4, "DAM-ADD-D-CAMERA.png");
            this.imgDataTableEmpty.Images.SetKeyName(5, "DAM-ADD-D-CARS.png");
            this.imgDataTableEmpty.Images.SetKeyName(6, "DAM-ADD-D-CDC.png");
            this.imgDataTableEmpty.Images.SetKeyName(7, "DAM-ADD-D-CITIESGENE.png");
            this.imgDataTableEmpty.Images.SetKeyName(8, "DAM-ADD-D-CONSTRCTN.png");
            this.imgDataTableEmpty.Images.SetKeyName(9, "DAM-ADD-D-DATACENTR.png");
            this.imgDataTableEmpty.Images.SetKeyName(10, "DAM-ADD-D-EDCTNFCLTS.png");
            this.imgDataTableEmpty.Images.SetKeyName(11, "DAM-ADD-D-ELECTRCLSVCE.png");
            this.imgDataTableEmpty.Images.SetKeyName(12, "DAM-ADD-D-ENGINEER.png");
            this.imgDataTableEmpty.Images.SetKeyName(13, "DAM-ADD-D-ENVRMNTSTD.png");
            this.imgDataTableEmpty.Images.SetKeyName(14, "DAM-ADD-D-EQUIPMNTLN.png");
            this.imgDataTableEmpty.Images.SetKeyName(15, "DAM-ADD-D-EXISTINGNS.png");
            this.imgDataTableEmpty.Images.SetKeyName(16, "DAM-ADD-D-EXPECTOILP.png");
            this.imgDataTableEmpty.Images.SetKeyName(17, "DAM-ADD-D-FAA.png");
            this.imgDataTableEmpty.Images.SetKeyName(18, "DAM-ADD-D-FACILITIES.png");
            this.imgDataTableEmpty.Images.SetKeyName(19, "DAM-ADD-D-FIREDPS.png");
            this.imgDataTableEmpty.Images.SetKeyName(20, "DAM-ADD-D-FIREFIGHTER.png");
            this.imgDataTableEmpty.Images.SetKeyName(21, "DAM-ADD-D-FLEET.png");
            this.imgDataTableEmpty.Images.SetKeyName(22, "DAM-ADD-D-FORESTSERV.png");
            this.imgDataTableEmpty.Images.SetKeyName(23, "DAM-ADD-D-FSA.png");
            this.imgDataTableEmpty.Images.SetKeyName(24, "DAM-ADD-D-GANETLOC.png");
            this.imgDataTableEmpty.Images.SetKeyName(25, "DAM-ADD-D-GOVERNMENT.png");
            this.imgDataTableEmpty.Images.SetKeyName(26, "DAM-ADD-D-GREENHSE.png");
            this.imgDataTableEmpty.Images.SetKeyName(27, "DAM-ADD-D-HEALTHCARE.png");
            this.imgDataTableEmpty.Images.SetKeyName(28, "DAM-ADD-D-HOHOMELESS.png");
            this.imgDataTableEmpty.Images.SetKeyName(29, "DAM-ADD-D-HOSPITALS.png");
            this.imgDataTableEmpty.Images.SetKeyName(30, "DAM-ADD-D-INFRASTRCT.png");
            this.imgDataTableEmpty.Images.SetKeyName(31, "DAM-ADD-D-LABORFORCE.png");
            this.imgDataTableEmpty.Images.SetKeyName(32, "DAM-ADD-D-MANUFCTRNG.png");
            this.imgDataTableEmpty.Images.SetKeyName(33, "DAM-ADD-D-MNGCOMPLNT.png");
            this.imgDataTableEmpty.Images.SetKeyName(34, "DAM-ADD-D-MOTORCYCLE.png");
            this.imgDataTableEmpty.Images.SetKeyName(35, "DAM-ADD-D-NURSNGHOME.png");
            this.imgDataTableEmpty.Images.SetKeyName(36, "DAM-ADD-D-NYP.png");
            this.imgDataTableEmpty.Images.SetKeyName(37, "DAM-ADD-D-OIL.png");
            this.imgDataTableEmpty.Images.SetKeyName(38, "DAM-ADD-D-POLICE.png");
            this.imgDataTableEmpty.Images.SetKeyName(39, "DAM-ADD-D-PORTS25.png");
            this.imgDataTableEmpty.Images.SetKeyName(40, "DAM-ADD-D-POST.png");
            this.imgDataTableEmpty.Images.SetKeyName(41, "DAM-ADD-D-POSTALMAIL.png");
            this.imgDataTableEmpty.Images.SetKeyName(42, "DAM-ADD-D-RAILROADS.png");
            this.imgDataTableEmpty.Images.SetKeyName(43, "DAM-ADD-D-RESCNTRCRES.png");
            this.imgDataTableEmpty.Images.SetKeyName(44, "DAM-ADD-D-SCHOOLS.png");
            this.imgDataTableEmpty.Images.SetKeyName(45, "DAM-ADD-D-SENSORS.png");
            this.imgDataTableEmpty.Images.SetKeyName(46, "DAM-ADD-D-SHELTERS.png");
            // 
            // panelHelp
            // 
            this.panelHelp.BackColor = System.Drawing.SystemColors.Info;
            this.panelHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelHelp.Controls.Add(this.label1);
            this.panelHelp.Controls.Add(this.label2);
            this.panelHelp.Controls.Add(this.label3);
            this.panelHelp.Controls.Add(this.label4);
            this.panelHelp.Controls.Add(this.label5);
            this.panelHelp.Controls.Add(this.label6);
            this.panelHelp.Controls.Add(this.label7);
            this.panelHelp.Controls.Add(this.label8);
            this.panelHelp.Controls.Add(this.label9);
            this.panelHelp.Location = new System.Drawing.Point(767, 12);
            this.panelHelp.Name = "panelHelp";
            this.panelHelp.Size = new System.Drawing.Size(257, 430);
            this.panelHelp.TabIndex = 16;
            this.panelHelp.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "5";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(17, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(17, 187);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(37, 270);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(210, 48);
            this.label4.TabIndex = 5;
            this.label4.Text = "with the value in the Dependent Data Set to determine addresses.  This option will show you the first 5 addresses to verify that your selected Dependent Data Set concicides with your choice Promixity Table.";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(37, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(210, 48);
            this.label5.TabIndex = 4;
            this.label5.Text = "matching those value for each row in your spreadsheet. All address matching is performed locally in the cloud so addresses never leave the Evrovo Server.";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(37, 184);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(210, 48);
            this.label6.TabIndex = 3;
            this.label6.Text = "Test determines address uniqueness by using the independent data set values from the independent data set spreadsheet and counting them in the the Evrovo Data Base";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(11, 137);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(228, 28);
            this.label7.TabIndex = 2;
            this.label7.Text = "4. Test All Addresses";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(11, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(236, 52);
            this.label8.TabIndex = 1;
            this.label8.Text = "The Service Level Agreement forwards your sheet to the Evrovo Server which maintaines the Evrovo Data Table Dataset containing millions of address entires for 9-1-1 service providers, fleets, special needs individuals, businesses and other entites";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 33);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "3. Service Checks";
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(423, 435);
            this.btnDone.Name = "btnCancel";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 8;
            this.btnDone.Text = "&Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkDataTables);
            this.groupBox1.Controls.Add(this.btnDataTableNew);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(565, 170);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MyDataTables";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(504, 434);
            this.btnCancel.Name = "btnCancel2";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // editDataSet1
            // 
            this.editDataSet1.Location = new System.Drawing.Point(12, 188);
            this.editDataSet1.Table = null;
            this.editDataSet1.Name = "editDataSet1";
            this.editDataSet1.Size = new System.Drawing.Size(566, 247);
            this.editDataSet1.TabIndex = 18;
            // 
            // frmMyDataTables
            // 
            this.AcceptButton = this.btnDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(589, 470);
            this.Controls.Add(this.editDataSet1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.panelHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HelpButton = true;
            this.Name = "frmMyDataTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MyDataTables";
            this.Load += new System.EventHandler(this.frmMyDataTables_Load);
            this.panelHelp.ResumeLayout(false);
            this.panelHelp.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDataTableNew;
        private System.Windows.Forms.CheckedListBox chkDataTables;
        private System.Windows.Forms.ImageList imgDataTableSelected;
        private System.Windows.Forms.ImageList imgDataTableEmpty;
        private System.Windows.Forms.Panel panelHelp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private EditDataSet editDataSet1;
    }
}

namespace PeldaRix
{
    partial class frmAddData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddData));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.hasColumnHeadings = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OKbtn = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.Cancelbtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpTextLabel = new System.Windows.Forms.Label();
            this.helpTitleLabel = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.editDataSet1 = new EditDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(15, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(565, 126);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.TabStop = false;
            // 
            // hasColumnHeadings
            // 
            this.hasColumnHeadings.AutoSize = true;
            this.hasColumnHeadings.Checked = true;
            this.hasColumnHeadings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hasColumnHeadings.Location = new System.Drawing.Point(15, 160);
            this.hasColumnHeadings.Name = "hasColumnHeadings";
            this.hasColumnHeadings.Size = new System.Drawing.Size(191, 17);
            this.hasColumnHeadings.TabIndex = 2;
            this.hasColumnHeadings.Text = "First row contains column headings";
            this.hasColumnHeadings.UseVisualStyleBackColor = true;
            this.hasColumnHeadings.CheckedChanged += new System.EventHandler(this.hasColumnHeadings_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Preview of the selected data:";
            // 
            // OKbtn
            // 
            this.OKbtn.Location = new System.Drawing.Point(429, 423);
            this.OKbtn.Name = "OKbtn";
            this.OKbtn.Size = new System.Drawing.Size(75, 24);
            this.OKbtn.TabIndex = 4;
            this.OKbtn.Text = "OK";
            this.OKbtn.UseVisualStyleBackColor = true;
            this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "image0");
            this.imageList1.Images.SetKeyName(1, "image1");
            this.imageList1.Images.SetKeyName(2, "image2");
            this.imageList1.Images.SetKeyName(3, "image3");
            this.imageList1.Images.SetKeyName(4, "image4");
            this.imageList1.Images.SetKeyName(5, "image5");
            this.imageList1.Images.SetKeyName(6, "image6");
            this.imageList1.Images.SetKeyName(7, "image7");
            this.imageList1.Images.SetKeyName(8, "image8");
            this.imageList1.Images.SetKeyName(9, "image9");
            this.imageList1.Images.SetKeyName(10, "image10");
            this.imageList1.Images.SetKeyName(11, "image11");
            this.imageList1.Images.SetKeyName(12, "image12");
            this.imageList1.Images.SetKeyName(13, "image13");
            this.imageList1.Images.SetKeyName(14, "image14");
            this.imageList1.Images.SetKeyName(15, "image15");
            this.imageList1.Images.SetKeyName(16, "image16");
            this.imageList1.Images.SetKeyName(17, "image17");
            this.imageList1.Images.SetKeyName(18, "image18");
            this.imageList1.Images.SetKeyName(19, "image19");
            this.imageList1.Images.SetKeyName(20, "image20");
            this.imageList1.Images.SetKeyName(21, "image21");
            this.imageList1.Images.SetKeyName(22, "image22");
            this.imageList1.Images.SetKeyName(23, "image23");
            this.imageList1.Images.SetKeyName(24, "image24");
            this.imageList1.Images.SetKeyName(25, "image25");
            this.imageList1.Images.SetKeyName(26, "image26");
            this.imageList1.Images.SetKeyName(27, "image27");
            this.imageList1.Images.SetKeyName(28, "image28");
            this.imageList1.Images.SetKeyName(29, "image29");
            this.imageList1.Images.SetKeyName(30, "image30");
            this.imageList1.Images.SetKeyName(31, "image31");
            this.imageList1.Images.SetKeyName(32, "image32");
            this.imageList1.Images.SetKeyName(33, "image33");
            this.imageList1.Images.SetKeyName(34, "image34");
            this.imageList1.Images.SetKeyName(35, "image35");
            this.imageList1.Images.SetKeyName(36, "image36");
            this.imageList1.Images.SetKeyName(37, "image37");
            this.imageList1.Images.SetKeyName(38, "image38");
            this.imageList1.Images.SetKeyName(39, "image39");
            this.imageList1.Images.SetKeyName(40, "image40");
            this.imageList1.Images.SetKeyName(41, "image41");
            this.imageList1.Images.SetKeyName(42, "image42");
            this.imageList1.Images.SetKeyName(43, "image43");
            this.imageList1.Images.SetKeyName(44, "image44");
            this.imageList1.Images.SetKeyName(45, "image45");
            this.imageList1.Images.SetKeyName(46, "image46");
            this.imageList1.Images.SetKeyName(47, "image47");
            this.imageList1.Images.SetKeyName(48, "image48");
            this.imageList1.Images.SetKeyName(49, "image49");
            this.imageList1.Images.SetKeyName(50, "image50");
            this.imageList1.Images.SetKeyName(51, "image51");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "image0");
            this.imageList2.Images.SetKeyName(1, "image1");
            this.imageList2.Images.SetKeyName(2, "image2");
            this.imageList2.Images.SetKeyName(3, "image3");
            this.imageList2.Images.SetKeyName(4, "image4");
            this.imageList2.Images.SetKeyName(5, "image5");
            this.imageList2.Images.SetKeyName(6, "image6");
            this.imageList2.Images.SetKeyName(7, "image7");
            this.imageList2.Images.SetKeyName(8, "image8");
            this.imageList2.Images.SetKeyName(9, "image9");
            this.imageList2.Images.SetKeyName(10, "image10");
            this.imageList2.Images.SetKeyName(11, "image11");
            this.imageList2.Images.SetKeyName(12, "image12");
            this.imageList2.Images.SetKeyName(13, "image13");
            this.imageList2.Images.SetKeyName(14, "image14");
            this.imageList2.Images.SetKeyName(15, "image15");
            this.imageList2.Images.SetKeyName(16, "image16");
            this.imageList2.Images.SetKeyName(17, "image17");
            this.imageList2.Images.SetKeyName(18, "image18");
            this.imageList2.Images.SetKeyName(19, "image19");
            this.imageList2.Images.SetKeyName(20, "image20");
            this.imageList2.Images.SetKeyName(21, "image21");
            this.imageList2.Images.SetKeyName(22, "image22");
            this.imageList2.Images.SetKeyName(23, "image23");
            this.imageList2.Images.SetKeyName(24, "image24");
            this.imageList2.Images.SetKeyName(25, "image25");
            this.imageList2.Images.SetKeyName(26, "image26");
            this.imageList2.Images.SetKeyName(27, "image27");
            this.imageList2.Images.SetKeyName(28, "image28");
            this.imageList2.Images.SetKeyName(29, "image29");
            this.imageList2.Images.SetKeyName(30, "image30");
            this.imageList2.Images.SetKeyName(31, "image31");
            this.imageList2.Images.SetKeyName(32, "image32");
            this.imageList2.Images.SetKeyName(33, "image33");
            this.imageList2.Images.SetKeyName(34, "image34");
            this.imageList2.Images.SetKeyName(35, "image35");
            this.imageList2.Images.SetKeyName(36, "image36");
            this.imageList2.Images.SetKeyName(37, "image37");
            this.imageList2.Images.SetKeyName(38, "image38");
            this.imageList2.Images.SetKeyName(39, "image39");
            this.imageList2.Images.SetKeyName(40, "image40");
            this.imageList2.Images.SetKeyName(41, "image41");
            this.imageList2.Images.SetKeyName(42, "image42");
            this.imageList2.Images.SetKeyName(43, "image43");
            this.imageList2.Images.SetKeyName(44, "image44");
            this.imageList2.Images.SetKeyName(45, "image45");
            this.imageList2.Images.SetKeyName(46, "image46");
            // 
            // Cancelbtn
            // 
            this.Cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbtn.Location = new System.Drawing.Point(510, 423);
            this.Cancelbtn.Name = "Cancelbtn";
            this.Cancelbtn.Size = new System.Drawing.Size(75, 24);
            this.Cancelbtn.TabIndex = 5;
            this.Cancelbtn.Text = "Cancel";
            this.Cancelbtn.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.helpTextLabel);
            this.panel1.Controls.Add(this.helpTitleLabel);
            this.panel1.Location = new System.Drawing.Point(654, 180);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(306, 204);
            this.panel1.TabIndex = 8;
            // 
            // helpTextLabel
            // 
            this.helpTextLabel.Location = new System.Drawing.Point(4, 19);
            this.helpTextLabel.Name = "helpTextLabel";
            this.helpTextLabel.Size = new System.Drawing.Size(298, 181);
            this.helpTextLabel.TabIndex = 1;
            this.helpTextLabel.Text = resources.GetString("helpTextLabel.Text");
            // 
            // helpTitleLabel
            // 
            this.helpTitleLabel.AutoSize = true;
            this.helpTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpTitleLabel.Location = new System.Drawing.Point(3, 3);
            this.helpTitleLabel.Name = "helpTitleLabel";
            this.helpTitleLabel.Size = new System.Drawing.Size(60, 13);
            this.helpTitleLabel.TabIndex = 0;
            this.helpTitleLabel.Text = "Add Data";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xlsx";
            this.saveFileDialog1.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel Macro-Enabled Workbook (*.xlsm)|*.xlsm|Excel Binary Workbook (*.xlsb)|*.xlsb";
            // 
            // editDataSet1
            // 
            this.editDataSet1.Location = new System.Drawing.Point(15, 185);
            this.editDataSet1.Table = null;
            this.editDataSet1.Name = "editDataSet1";
            this.editDataSet1.Size = new System.Drawing.Size(573, 239);
            this.editDataSet1.TabIndex = 3;
            // 
            // frmAddData
            // 
            this.AcceptButton = this.OKbtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbtn;
            this.ClientSize = new System.Drawing.Size(597, 459);
            this.Controls.Add(this.editDataSet1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Cancelbtn);
            this.Controls.Add(this.OKbtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.hasColumnHeadings);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAddData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Data";
            this.Load += new System.EventHandler(this.frmAddData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox hasColumnHeadings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button OKbtn;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Button Cancelbtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label helpTextLabel;
        private System.Windows.Forms.Label helpTitleLabel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private EditDataSet editDataSet1;
    }
}

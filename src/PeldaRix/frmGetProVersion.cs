/*
 * A fixed-size dialog with three exits. Buy hands a web address to the shell and leaves the dialog
 * open. Register closes it and shows frmLicenceMe modally. Close or Esc just close it, and Enter
 * acts as Register.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldaRix
{
    /// <summary>
    /// Offers the upgrade: Buy opens the same buy address Utility.IsActionAllowedForVersion
    /// opens, Register opens frmLicenceMe.
    /// </summary>
    public class frmGetProVersion : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Button btnBuy;
        private Button btnRegister;
        private Button btnClose;

        public frmGetProVersion()
        {
            InitializeComponent();
        }
        private void btnBuy_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.evrovo.com/buy-now");
        }
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The result of frmLicenceMe is not read here; a successful registration shows only
            // through the licence file and Utility.Activated.
            Close();
            frmLicenceMe frm = new frmLicenceMe();
            frm.ShowDialog();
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
            this.label2 = new Label();
            this.btnBuy = new Button();
            this.btnRegister = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(170, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Upgrade to Evrovo Pro";
            // 
            // label2
            // 
            this.label2.Location = new Point(15, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(366, 48);
            this.label2.TabIndex = 1;
            this.label2.Text = "The Pro version maps unlimited rows. Buy a product key, or register the key you already have.";
            // 
            // btnBuy
            // 
            this.btnBuy.Location = new Point(144, 98);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new Size(75, 23);
            this.btnBuy.TabIndex = 2;
            this.btnBuy.Text = "Buy";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new EventHandler(this.btnBuy_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(225, 98);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(75, 23);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(306, 98);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmGetProVersion
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(393, 133);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetProVersion";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Get Evrovo Pro";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a greeting whose second line depends on the constructor argument; the parameterless
 * constructor passes false and so shows the registration-needed text. Register closes this form
 * and opens frmLicenceMe modally. Close and Esc just close it, and Enter acts as Register.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldaRix
{
    /// <summary>
    /// Greets a user who has no licence file yet. Register opens frmLicenceMe.
    /// </summary>
    public class frmWelcomeToEvrovo : Form
    {
        /// <summary>
        /// True when the user opened the form from the ribbon's License button; false when it
        /// was shown because an action needs registration. Only the wording differs.
        /// </summary>
        private readonly bool openedFromLicenseButton;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Button btnRegister;
        private Button btnClose;

        public frmWelcomeToEvrovo() : this(false)
        {
        }
        public frmWelcomeToEvrovo(bool openedFromLicenseButton)
        {
            this.openedFromLicenseButton = openedFromLicenseButton;
            InitializeComponent();
            // Runs after InitializeComponent so that it overwrites the designer's text in label2;
            // if it ran earlier, label2 would still be null.
            if (!this.openedFromLicenseButton)
            {
                label2.Text = "This feature needs a registered copy. Register with your product key to use it.";
            }
        }
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Whatever frmLicenceMe returns is not passed on; this form's caller sees Cancel, the
            // result Close sets.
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
            this.label1.Size = new Size(180, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Welcome to Evrovo for Excel";
            // 
            // label2
            // 
            this.label2.Location = new Point(15, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(366, 48);
            this.label2.TabIndex = 1;
            this.label2.Text = "Map and geocode your worksheet data. Register with your product key to unlock the add-in.";
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(225, 98);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(75, 23);
            this.btnRegister.TabIndex = 2;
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
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmWelcomeToEvrovo
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(393, 133);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWelcomeToEvrovo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Welcome";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Checks the trimmed key before writing anything. A valid key is saved to the licence file, loaded
 * into ActivationHelper's static key and passed to Utility.Activated, in that order, and the form
 * then closes with OK. An invalid key keeps the dialog open so the user can correct it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PeldaRix
{
    /// <summary>
    /// Asks for a product key. OK writes a valid key as the first line of the licence file,
    /// reloads it and activates it; a key that is not valid is refused and nothing is written.
    /// </summary>
    public class frmLicenceMe : Form
    {
        private IContainer components;
        private Label lblPrompt;
        private TextBox txtProductKey;
        private Button btnOK;
        private Button btnCancel;

        public frmLicenceMe()
        {
            InitializeComponent();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trim drops spaces and line breaks around a pasted key, so " ABC " is checked and
            // stored as "ABC".
            string key = txtProductKey.Text.Trim();
            if (!Utility.IsValidOfflineProductKey(key))
            {
                MessageBox.Show("The product key is not valid.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string path = AppDataLocator.GetEvrovoIni();
            // WriteAllText replaces the whole file, overwriting any older key. Reading it back at
            // once lets CheckLicense see the new key without a restart.
            File.WriteAllText(path, key + Environment.NewLine);
            ActivationHelper.ReadLicenseKey(path);
            Utility.Activated(key);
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
            this.lblPrompt = new Label();
            this.txtProductKey = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new Size(160, 13);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "Enter your product key:";
            // 
            // txtProductKey
            // 
            this.txtProductKey.Location = new Point(15, 32);
            this.txtProductKey.Name = "txtProductKey";
            this.txtProductKey.Size = new Size(360, 20);
            this.txtProductKey.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(219, 66);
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
            this.btnCancel.Location = new Point(300, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmLicenceMe
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(387, 101);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtProductKey);
            this.Controls.Add(this.lblPrompt);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLicenceMe";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

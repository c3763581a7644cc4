/*
 * Shows the trial-expired notice with three exits. Continue closes it, Register closes it and
 * opens the licence dialog, and the link opens its own text through Process.Start. Whichever exit
 * is used, closing saves the "don't show again" checkbox to the SuppressDemoPopup setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace PeldaRix
{
    public class frmDemoExpired : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button btnRegisterMe;
        private LinkLabel llbDonateMyTime;
        private Label label4;
        private CheckBox chkDontAskAgain;
        private Button btnContinue;

        public frmDemoExpired()
        {
            InitializeComponent();
        }
        private void llbDonateMyTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's Text is the target itself, so changing the label text changes where it
            // goes.
            Process.Start(llbDonateMyTime.Text);
        }
        private void btnContinue_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void frmDemoExpired_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs for every way the window closes, including the title-bar button, so the
            // checkbox is saved even without Continue.
            Properties.Settings.Default.SuppressDemoPopup = chkDontAskAgain.Checked;
            Properties.Settings.Default.Save();
        }
        private void btnRegisterMe_Click(object sender, EventArgs e)
        {
            Close();
            frmLicenceMe frm = new frmLicenceMe();
            // The licence dialog is modal, so this handler returns only after it is dismissed.
            frm.ShowDialog();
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
            this.label3 = new Label();
            this.btnRegisterMe = new Button();
            this.llbDonateMyTime = new LinkLabel();
            this.label4 = new Label();
            this.chkDontAskAgain = new CheckBox();
            this.btnContinue = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(396, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "The trial period of this add-in has expired.";
            // 
            // label2
            // 
            this.label2.Location = new Point(15, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(426, 34);
            this.label2.TabIndex = 1;
            this.label2.Text = "You can carry on with the basic features, or register to unlock all features.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 85);
            this.label3.Name = "label3";
            this.label3.Size = new Size(408, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "If you find this add-in useful, please consider a donation:";
            // 
            // btnRegisterMe
            // 
            this.btnRegisterMe.Location = new Point(12, 191);
            this.btnRegisterMe.Name = "btnRegisterMe";
            this.btnRegisterMe.Size = new Size(150, 22);
            this.btnRegisterMe.TabIndex = 3;
            this.btnRegisterMe.Text = "Register";
            this.btnRegisterMe.UseVisualStyleBackColor = true;
            this.btnRegisterMe.Click += new EventHandler(this.btnRegisterMe_Click);
            // 
            // llbDonateMyTime
            // 
            this.llbDonateMyTime.AutoSize = true;
            this.llbDonateMyTime.Location = new Point(15, 119);
            this.llbDonateMyTime.Name = "llbDonateMyTime";
            this.llbDonateMyTime.Size = new Size(249, 13);
            this.llbDonateMyTime.TabIndex = 4;
            this.llbDonateMyTime.TabStop = true;
            this.llbDonateMyTime.Text = "http://www.addin.example/donate";
            this.llbDonateMyTime.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbDonateMyTime_LinkClicked);
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(15, 161);
            this.label4.Name = "label4";
            this.label4.Size = new Size(426, 27);
            this.label4.TabIndex = 5;
            this.label4.Text = "Registering removes this reminder.";
            // 
            // chkDontAskAgain
            // 
            this.chkDontAskAgain.AutoSize = true;
            this.chkDontAskAgain.Location = new Point(12, 233);
            this.chkDontAskAgain.Name = "chkDontAskAgain";
            this.chkDontAskAgain.Size = new Size(144, 17);
            this.chkDontAskAgain.TabIndex = 6;
            this.chkDontAskAgain.Text = "Don't show this again";
            this.chkDontAskAgain.UseVisualStyleBackColor = true;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new Point(297, 233);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(144, 24);
            this.btnContinue.TabIndex = 7;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // frmDemoExpired
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(453, 262);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.chkDontAskAgain);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.llbDonateMyTime);
            this.Controls.Add(this.btnRegisterMe);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmDemoExpired";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Trial Expired";
            this.FormClosing += new FormClosingEventHandler(this.frmDemoExpired_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

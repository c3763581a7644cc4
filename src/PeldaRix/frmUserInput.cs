/*
 * The only button is OK, with DialogResult OK, so clicking it or pressing Enter closes the form
 * with OK. No cancel button is set; closing the window from its title bar gives Cancel, and
 * textBox1 still holds the typed text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldaRix
{
    /// <summary>
    /// Asks for one line of text. The caller sets Text, label1.Text and textBox1.Text, shows the
    /// form and reads textBox1.Text afterwards.
    /// </summary>
    public class frmUserInput : Form
    {
        public Label label1;
        public TextBox textBox1;
        private IContainer components;
        private Button btnOK;

        public frmUserInput()
        {
            InitializeComponent();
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
            this.textBox1 = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Enter a value:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(15, 32);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(276, 20);
            this.textBox1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(216, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmUserInput
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(303, 101);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserInput";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Input";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

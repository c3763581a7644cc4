/*
 * A small fixed tool window that shows a bold message in its public label2 and forwards HTML to
 * the add-in's map pane. Construction first passes LicenseManager.Validate, which throws
 * LicenseException when the provider refuses, and then builds the controls. CheckReturnedResult
 * may be called from any thread. It hands the HTML to the form's UI thread with Invoke, where
 * UpdateBox loads it into the map browser, shows the task pane and saves it through
 * AppDataLocator.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace PeldaRix
{
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    public class Progress : Form
    {
        private IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Public so callers can change the shown message while the window is open.
        /// </summary>
        public System.Windows.Forms.Label label2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(AppConstants.StringLookup.GetString(1462), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 9);
            this.label1.Name = AppConstants.StringLookup.GetString(184);
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font(AppConstants.StringLookup.GetString(1462), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 6);
            this.label2.Name = AppConstants.StringLookup.GetString(1642);
            this.label2.Size = new System.Drawing.Size(276, 38);
            this.label2.TabIndex = 2;
            this.label2.Text = AppConstants.StringLookup.GetString(1642);
            // 
            // Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(284, 50);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = AppConstants.StringLookup.GetString(29538);
            this.Opacity = 0.95D;
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = AppConstants.StringLookup.GetString(29558);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Progress()
        {
            LicenseManager.Validate(typeof(Progress));
            this.InitializeComponent();
            // Processes window messages already queued on the constructing thread before the
            // caller continues.
            Application.DoEvents();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoad(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateBox(string html)
        {
            System.Console.WriteLine(AppConstants.StringLookup.GetString(28538));
            AddInHost.AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.ScriptErrorsSuppressed = true;
            // Navigates first, then writes the given HTML into the browser's current Document.
            AddInHost.AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Navigate(AppConstants.StringLookup.GetString(20496));
            AddInHost.AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Document.Write(html);
            AddInHost.AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Refresh();
            // Lets script in the written page call this form's public members through
            // window.external.
            AddInHost.AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.ObjectForScripting = this;
            AddInHost.AddInHost.ThisAddIn.TaskPane.Visible = true;
            AppDataLocator.WriteMapHtml(html);
        }
        private delegate void UpdateHtmlDelegate(string html);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckReturnedResult(string html)
        {

            // Invoke blocks until UpdateBox finishes on the form's UI thread. It throws
            // InvalidOperationException if the form's handle has not been created yet.
            this.Invoke(new UpdateHtmlDelegate(UpdateBox), new object[] { html });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label1_Click(object sender, System.EventArgs e)
        {

        }
    }
}

/*
 * Hosts a map browser in a user control with a menu bar for key management, exporting, printing
 * and saving map images. The constructor shows the red key button only when bingstuff.CheckKey
 * rejects the stored BMKey setting. It also hooks a usage-limit check onto the Export Map menu for
 * the Lite and Viewer versions. The menu handlers do one of three things: pass fixed arguments to
 * myScripting.MyInvokeScript, store the current location as a setting, or call Export.captureImage
 * and then print the clipboard image or paste it into Word.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;


using System.Runtime.InteropServices;

using Microsoft.Win32;

using System.Management;

namespace PeldaRix
{
    public class Evrovo : UserControl
    {
        public Evrovo()
        {
            InitializeComponent();

            //Check for API Key
            if (bingstuff.CheckKey(Properties.Settings.Default.BMKey))
            {
                BMButton.Visible = false;
            }
            else
            {
                BMButton.Visible = true;
            }

            // This handler is subscribed here rather than in InitializeComponent, so the limit
            // check runs when the mouse is pressed on Export Map, before any item in its dropdown
            // is chosen.
            exportMapToolStripMenuItem.MouseDown += new MouseEventHandler(exportMapToolStripMenuItem_MouseDown);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private PrintDocument printDocument1;
        private IContainer components;
        /// <summary>
        /// Public, so code outside the control can reach the embedded browser.
        /// </summary>
        public  System.Windows.Forms.WebBrowser MapBrowser;
        private Panel pnlMenuBar;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem bingMapsToolStripMenuItem;
        private ToolStripMenuItem setDefaultLocationToolStripMenuItem;
        private ToolStripMenuItem exportMapToolStripMenuItem;
        private ToolStripMenuItem viewExportToolStripMenuItem;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private ToolStripMenuItem convertCurrentLocationToUTMToolStripMenuItem;
        private Button BMButton;
        private ToolStripMenuItem personalKeyToolStripMenuItem;
        private PrintDialog printDialog1;
        private PrintPreviewDialog printPreviewDialog1;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem saveToFileToolStripMenuItem;
        private ToolStripMenuItem wordToolStripMenuItem;
        private ToolStripMenuItem pNGToolStripMenuItem;
        private ToolStripMenuItem jPEGToolStripMenuItem;
        private PictureBox picturebox0;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evrovo));
            this.MapBrowser = new System.Windows.Forms.WebBrowser();
            this.pnlMenuBar = new System.Windows.Forms.Panel();
            this.picturebox0 = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.bingMapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDefaultLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personalKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertCurrentLocationToUTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jPEGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BMButton = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.pnlMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox0)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MapBrowser
            // 
            this.MapBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MapBrowser.Location = new System.Drawing.Point(3, 26);
            this.MapBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.MapBrowser.Name = "MapBrowser";
            this.MapBrowser.Size = new System.Drawing.Size(394, 544);
            this.MapBrowser.TabIndex = 0;
            // 
            // pnlMenuBar
            // 
            this.pnlMenuBar.Controls.Add(this.picturebox0);
            this.pnlMenuBar.Controls.Add(this.menuStrip1);
            this.pnlMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenuBar.Location = new System.Drawing.Point(0, 0);
            this.pnlMenuBar.Name = "pnlMenuBar";
            this.pnlMenuBar.Size = new System.Drawing.Size(400, 22);
            this.pnlMenuBar.TabIndex = 10;
            // 
            // picturebox0
            // 
            this.picturebox0.InitialImage = ((System.Drawing.Image)(resources.GetObject("picturebox0.InitialImage")));
            this.picturebox0.Location = new System.Drawing.Point(352, 4);
            this.picturebox0.Name = "picturebox0";
            this.picturebox0.Size = new System.Drawing.Size(28, 17);
            this.picturebox0.TabIndex = 1;
            this.picturebox0.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bingMapsToolStripMenuItem,
            this.exportMapToolStripMenuItem,
            this.printToolStripMenuItem,
            this.saveToFileToolStripMenuItem,
            this.viewExportToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(400, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // bingMapsToolStripMenuItem
            // 
            this.bingMapsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setDefaultLocationToolStripMenuItem,
            this.personalKeyToolStripMenuItem});
            this.bingMapsToolStripMenuItem.Name = "bingMapsToolStripMenuItem";
            this.bingMapsToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.bingMapsToolStripMenuItem.Text = "Bing Maps Key";
            // 
            // setDefaultLocationToolStripMenuItem
            // 
            this.setDefaultLocationToolStripMenuItem.Name = "setDefaultLocationToolStripMenuItem";
            this.setDefaultLocationToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.setDefaultLocationToolStripMenuItem.Text = "Set Default Location";
            this.setDefaultLocationToolStripMenuItem.ToolTipText = "Set the map\'s current location to the default open up location when a new map is " +
                "opened";
            this.setDefaultLocationToolStripMenuItem.Click += new System.EventHandler(this.setDefaultLocationToolStripMenuItem_Click);
            // 
            // personalKeyToolStripMenuItem
            // 
            this.personalKeyToolStripMenuItem.Name = "personalKeyToolStripMenuItem";
            this.personalKeyToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.personalKeyToolStripMenuItem.Text = "Request and Manage Personal Key";
            this.personalKeyToolStripMenuItem.Click += new System.EventHandler(this.personalKeyToolStripMenuItem_Click);
            // 
            // exportMapToolStripMenuItem
            // 
            this.exportMapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertCurrentLocationToUTMToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem});
            this.exportMapToolStripMenuItem.Name = "exportMapToolStripMenuItem";
            this.exportMapToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.exportMapToolStripMenuItem.Text = "Export Map";
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Print";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.printMapToolStripMenuItem_Click);
            // 
            // convertCurrentLocationToUTMToolStripMenuItem
            // 
            this.convertCurrentLocationToUTMToolStripMenuItem.Name = "convertCurrentLocationToUTMToolStripMenuItem";
            this.convertCurrentLocationToUTMToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.convertCurrentLocationToUTMToolStripMenuItem.Text = "Convert Current Location to UTM";
            this.convertCurrentLocationToUTMToolStripMenuItem.Click += new System.EventHandler(this.convertCurrentLocationToUTMToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // saveToFileToolStripMenuItem
            // 
            this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
            this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.saveToFileToolStripMenuItem.Text = "Save to File";
            this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
            // 
            // viewExportToolStripMenuItem
            // 
            this.viewExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wordToolStripMenuItem,
            this.pNGToolStripMenuItem,
            this.jPEGToolStripMenuItem});
            this.viewExportToolStripMenuItem.Name = "viewExportToolStripMenuItem";
            this.viewExportToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.viewExportToolStripMenuItem.Text = "View Export";
            this.viewExportToolStripMenuItem.Visible = false;
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            this.wordToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.wordToolStripMenuItem.Text = "Word";
            this.wordToolStripMenuItem.Click += new System.EventHandler(this.wordToolStripMenuItem_Click);
            // 
            // pNGToolStripMenuItem
            // 
            this.pNGToolStripMenuItem.Name = "pNGToolStripMenuItem";
            this.pNGToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.pNGToolStripMenuItem.Text = "PNG";
            // 
            // jPEGToolStripMenuItem
            // 
            this.jPEGToolStripMenuItem.Name = "jPEGToolStripMenuItem";
            this.jPEGToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.jPEGToolStripMenuItem.Text = "JPEG";
            this.jPEGToolStripMenuItem.Visible = false;
            // 
            // BMButton
            // 
            this.BMButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BMButton.ForeColor = System.Drawing.Color.Red;
            this.BMButton.Location = new System.Drawing.Point(166, 27);
            this.BMButton.Name = "BMButton";
            this.BMButton.Size = new System.Drawing.Size(215, 23);
            this.BMButton.TabIndex = 1;
            this.BMButton.Text = "Add Valid Bing Maps Key";
            this.BMButton.UseVisualStyleBackColor = true;
            this.BMButton.Click += new System.EventHandler(this.BMButton_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // Evrovo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.BMButton);
            this.Controls.Add(this.pnlMenuBar);
            this.Controls.Add(this.MapBrowser);
            this.MinimumSize = new System.Drawing.Size(400, 4);
            this.Name = "Evrovo";
            this.Size = new System.Drawing.Size(400, 574);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Evrovo_Paint);
            this.pnlMenuBar.ResumeLayout(false);
            this.pnlMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox0)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private void exportMapToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            //check to see how many times they've used it recently
            Data.DataTableCollection wu = new Data.DataTableCollection();

            // Because && binds tighter than ||, this reads as (Lite and total over 300) or (Viewer
            // and total over 100). A Lite total of 301 triggers the prompt, 300 does not, and
            // other versions never see it.
            if (AddInHost.AddInHost.ThisAddIn.gvVersion == ThisAddIn.EvrovoVersion.Lite && wu.EnabledRangeTotal() > 300 || AddInHost.AddInHost.ThisAddIn.gvVersion == ThisAddIn.EvrovoVersion.Viewer && wu.EnabledRangeTotal() > 100)
            {
                String a1 = "You have exceeded your monthly web request limit for Evrovo version id: xxxxxxxxxx vvvvvvvvvv. \n\nYou must purchase a full version and/or request your personal Bing Maps key to use this function.\n\nPersonal keys are issued by Microsoft and give you unlimited monthly usage of Bing Maps functions for free. Would you like to request your key now?\n\n(Note that it may take up to 2 days to receive your key in your email and during this time you will not be able to use Bing Maps functions!)";
                // Each placeholder run is replaced in turn: first with the value returned by
                // ThisAddIn.CheckKey(), then with the limit for the current version.
                a1 = a1.Replace("xxxxxxxxxx", AddInHost.AddInHost.ThisAddIn.CheckKey());
                // The "###,###,###,###" pattern prints 300 as "300" and would print 1000 as
                // "1,000".
                a1 = a1.Replace("vvvvvvvvvv", ((AddInHost.AddInHost.ThisAddIn.gvVersion == ThisAddIn.EvrovoVersion.Lite) ? 300 : 100).ToString("###,###,###,###"));

                // Only a Yes answer opens the page, and dismissing the message leaves the menu
                // action to continue as usual.
                if (MessageBox.Show(a1,"Web Usage Limit Exceeded", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("http://www.microsoft.com/maps/'");
                }
            }
        }
        private void setDefaultLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save persists the copied CurLatLng string, so it is still there in later sessions;
            // without Save the change would last only in memory.
            Properties.Settings.Default.defaultLocation = AddInHost.AddInHost.ThisAddIn.CurLatLng;
            Properties.Settings.Default.Save();
        }
        private void convertCurrentLocationToUTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The UTM item and the item captioned Print both call the same script entry "foo" and
            // differ only in the argument they pass.
            myScripting.MyInvokeScript("foo", new object[] { "bar" });
        }
        private void printMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myScripting.MyInvokeScript("foo", new object[] { "clip" });
        }
        private void BMButton_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so the key is checked again only after
            // the user is done with it.
            LicensingUi.LicenseDialog f3 = new LicensingUi.LicenseDialog();
            f3.ShowDialog();

            // The button is hidden once a key is accepted and is never shown again by this
            // handler.
            if (bingstuff.CheckKey(Properties.Settings.Default.BMKey))
            {
                this.BMButton.Visible = false;
            }
        }
        private void personalKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the button flow, so the menu path and the button path stay identical.
            BMButton_Click(sender, e);
        }
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        private void Evrovo_Paint(object sender, PaintEventArgs e)
        {

        }
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing takes whatever image the clipboard holds after the capture, so the capture
            // has to run first.
            Export.captureImage();
            Export.PrintBitmap((Bitmap)System.Windows.Forms.Clipboard.GetImage());
        }
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export.captureImage();
        }

        private void wordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export.captureImage();

            // Creates the application through COM from its CLSID and casts it to the Word
            // interface. The new document is then pasted over its whole range before the window is
            // made visible.
            Microsoft.Office.Interop.Word.Application application = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
            Microsoft.Office.Interop.Word.Document document = application.Documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            document.Range(Type.Missing, Type.Missing).PasteSpecial(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            application.Visible = true;
        }
    }
}

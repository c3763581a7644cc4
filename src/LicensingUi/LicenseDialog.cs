using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace LicensingUi
{
    /// <summary>
    /// Declares the provider type that LicenseManager uses when asked to validate this class.
    /// </summary>
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    internal class LicenseDialog : Form
    {
        public LicenseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the AssemblyTitle attribute of the executing assembly, or the assembly file name
        /// without extension when the attribute is absent or empty; a CodeBase ending in "/Foo.dll"
        /// gives "Foo".
        /// </summary>
        public string GetAssemblyTitle()
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes.Length > 0)
            {
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                if (titleAttribute.Title != "")
                {
                    return titleAttribute.Title;
                }
            }
            return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }

        public string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// This getter and the three after it return the first matching assembly attribute's value,
        /// or an empty string when the attribute is absent.
        /// </summary>
        public string GetDescription()
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }

        public string GetProduct()
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyProductAttribute)attributes[0]).Product;
        }

        public string GetCopyright()
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }

        public string GetCompany()
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyCompanyAttribute)attributes[0]).Company;
        }

        /// <summary>
        /// Builds and places every control and wires the Click, LinkClicked and Load handlers.
        /// Setting CancelButton makes Esc close the dialog with DialogResult.Cancel. The Admin and
        /// Developer buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveBingKey = new System.Windows.Forms.Button();
            this.txtBingKey = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblBingStatus = new System.Windows.Forms.Label();
            this.lblLicenseStatus = new System.Windows.Forms.Label();
            this.lnkBingKeyLink = new System.Windows.Forms.LinkLabel();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.lblProductDescription = new System.Windows.Forms.Label();
            this.lblProductCopyright = new System.Windows.Forms.Label();
            this.txtbxProductName = new System.Windows.Forms.TextBox();
            this.lblAssemblyTitle = new System.Windows.Forms.Label();
            this.lblAssemblyProduct = new System.Windows.Forms.Label();
            this.lblAssemblyCompany = new System.Windows.Forms.Label();
            this.lblAssemblyCopyright = new System.Windows.Forms.Label();
            this.lblAgreement = new System.Windows.Forms.Label();
            this.rtbConditions = new System.Windows.Forms.RichTextBox();
            this.btnVerifyLicense = new System.Windows.Forms.Button();
            this.btnAdmin = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.btnDeveloper = new System.Windows.Forms.Button();
            this.btnResetSettings = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 380);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnSaveBingKey.Location = new System.Drawing.Point(303, 157);
            this.btnSaveBingKey.Name = "btnSaveBingKey";
            this.btnSaveBingKey.Size = new System.Drawing.Size(117, 22);
            this.btnSaveBingKey.TabIndex = 1;
            this.btnSaveBingKey.Text = "Save key";
            this.btnSaveBingKey.UseVisualStyleBackColor = true;
            this.btnSaveBingKey.Click += new System.EventHandler(this.btnSaveBingKey_Click);
            this.txtBingKey.Location = new System.Drawing.Point(3, 157);
            this.txtBingKey.Name = "txtBingKey";
            this.txtBingKey.Size = new System.Drawing.Size(294, 20);
            this.txtBingKey.TabIndex = 0;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(8, 302);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 27;
            this.lblBingStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBingStatus.Location = new System.Drawing.Point(6, 180);
            this.lblBingStatus.Name = "lblBingStatus";
            this.lblBingStatus.Size = new System.Drawing.Size(294, 33);
            this.lblBingStatus.TabIndex = 28;
            this.lblLicenseStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenseStatus.Location = new System.Drawing.Point(6, 221);
            this.lblLicenseStatus.Name = "lblLicenseStatus";
            this.lblLicenseStatus.Size = new System.Drawing.Size(291, 21);
            this.lblLicenseStatus.TabIndex = 30;
            this.lblLicenseStatus.Text = "Not licensed";
            this.lnkBingKeyLink.AutoSize = true;
            this.lnkBingKeyLink.Location = new System.Drawing.Point(303, 184);
            this.lnkBingKeyLink.Name = "lnkBingKeyLink";
            this.lnkBingKeyLink.Size = new System.Drawing.Size(107, 13);
            this.lnkBingKeyLink.TabIndex = 2;
            this.lnkBingKeyLink.TabStop = true;
            this.lnkBingKeyLink.Text = "Get a map key here";
            this.lnkBingKeyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBingKeyLink_LinkClicked);
            this.lblProductName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductName.Location = new System.Drawing.Point(166, 0);
            this.lblProductName.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lblProductName.MaximumSize = new System.Drawing.Size(0, 17);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(0, 17);
            this.lblProductName.TabIndex = 34;
            this.lblProductName.Text = "Product Name";
            this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProductVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductVersion.Location = new System.Drawing.Point(166, 23);
            this.lblProductVersion.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lblProductVersion.MaximumSize = new System.Drawing.Size(0, 17);
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size(0, 17);
            this.lblProductVersion.TabIndex = 33;
            this.lblProductVersion.Text = "Product Version";
            this.lblProductVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProductDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductDescription.Location = new System.Drawing.Point(166, 46);
            this.lblProductDescription.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lblProductDescription.MaximumSize = new System.Drawing.Size(0, 17);
            this.lblProductDescription.Name = "lblProductDescription";
            this.lblProductDescription.Size = new System.Drawing.Size(0, 17);
            this.lblProductDescription.TabIndex = 35;
            this.lblProductDescription.Text = "Product description";
            this.lblProductDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProductCopyright.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductCopyright.Location = new System.Drawing.Point(166, 71);
            this.lblProductCopyright.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lblProductCopyright.MaximumSize = new System.Drawing.Size(0, 17);
            this.lblProductCopyright.Name = "lblProductCopyright";
            this.lblProductCopyright.Size = new System.Drawing.Size(0, 17);
            this.lblProductCopyright.TabIndex = 36;
            this.lblProductCopyright.Text = "Product copyright";
            this.lblProductCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtbxProductName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtbxProductName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtbxProductName.Location = new System.Drawing.Point(5, 87);
            this.txtbxProductName.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.txtbxProductName.Multiline = true;
            this.txtbxProductName.Name = "txtbxProductName";
            this.txtbxProductName.ReadOnly = true;
            this.txtbxProductName.Size = new System.Drawing.Size(414, 58);
            this.txtbxProductName.TabIndex = 37;
            this.txtbxProductName.TabStop = false;
            this.txtbxProductName.Text = "Product company";
            this.lblAssemblyTitle.Location = new System.Drawing.Point(186, 6);
            this.lblAssemblyTitle.Name = "lblAssemblyTitle";
            this.lblAssemblyTitle.Size = new System.Drawing.Size(226, 20);
            this.lblAssemblyTitle.TabIndex = 42;
            this.lblAssemblyTitle.Text = "label1";
            this.lblAssemblyProduct.Location = new System.Drawing.Point(186, 26);
            this.lblAssemblyProduct.Name = "lblAssemblyProduct";
            this.lblAssemblyProduct.Size = new System.Drawing.Size(226, 18);
            this.lblAssemblyProduct.TabIndex = 43;
            this.lblAssemblyProduct.Text = "Product Version";
            this.lblAssemblyCompany.Location = new System.Drawing.Point(186, 62);
            this.lblAssemblyCompany.Name = "lblAssemblyCompany";
            this.lblAssemblyCompany.Size = new System.Drawing.Size(226, 14);
            this.lblAssemblyCompany.TabIndex = 44;
            this.lblAssemblyCompany.Text = "label1";
            this.lblAssemblyCopyright.Location = new System.Drawing.Point(186, 44);
            this.lblAssemblyCopyright.Name = "lblAssemblyCopyright";
            this.lblAssemblyCopyright.Size = new System.Drawing.Size(226, 19);
            this.lblAssemblyCopyright.TabIndex = 45;
            this.lblAssemblyCopyright.Text = "label1";
            this.lblAssemblyCopyright.Click += new System.EventHandler(this.lblAssemblyCopyright_Click);
            this.lblAgreement.AutoSize = true;
            this.lblAgreement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAgreement.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAgreement.Location = new System.Drawing.Point(3, 259);
            this.lblAgreement.Name = "Not licensed";
            this.lblAgreement.Size = new System.Drawing.Size(67, 13);
            this.lblAgreement.TabIndex = 46;
            this.lblAgreement.Text = "Conditions:";
            this.rtbConditions.BackColor = System.Drawing.SystemColors.Control;
            this.rtbConditions.Location = new System.Drawing.Point(4, 275);
            this.rtbConditions.Name = "rIKIdhBqx";
            this.rtbConditions.ReadOnly = true;
            this.rtbConditions.Size = new System.Drawing.Size(418, 101);
            this.rtbConditions.TabIndex = 47;
            this.rtbConditions.TabStop = false;
            this.rtbConditions.Text = resources.GetString("rIKIdhBqx.Text");
            this.btnVerifyLicense.Location = new System.Drawing.Point(303, 216);
            this.btnVerifyLicense.Name = "btnVerifyLicense";
            this.btnVerifyLicense.Size = new System.Drawing.Size(117, 23);
            this.btnVerifyLicense.TabIndex = 3;
            this.btnVerifyLicense.Text = "Verify and save";
            this.btnVerifyLicense.UseVisualStyleBackColor = true;
            this.btnVerifyLicense.Click += new System.EventHandler(this.btnVerifyLicense_Click);
            this.btnAdmin.Location = new System.Drawing.Point(3, 380);
            this.btnAdmin.Name = "btnAdmin";
            this.btnAdmin.Size = new System.Drawing.Size(75, 23);
            this.btnAdmin.TabIndex = 4;
            this.btnAdmin.Text = "Admin";
            this.btnAdmin.UseVisualStyleBackColor = true;
            this.btnAdmin.Visible = false;
            this.btnAdmin.Click += new System.EventHandler(this.btnAdmin_Click);
            this.logoPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.logoPictureBox.Image = global::PeldaRix.Properties.Resources.logo;
            this.logoPictureBox.Location = new System.Drawing.Point(6, 7);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(105, 74);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 32;
            this.logoPictureBox.TabStop = false;
            this.btnDeveloper.Location = new System.Drawing.Point(84, 380);
            this.btnDeveloper.Name = "btnDeveloper";
            this.btnDeveloper.Size = new System.Drawing.Size(103, 23);
            this.btnDeveloper.TabIndex = 5;
            this.btnDeveloper.Text = "Back to the light";
            this.btnDeveloper.UseVisualStyleBackColor = true;
            this.btnDeveloper.Visible = false;
            this.btnDeveloper.Click += new System.EventHandler(this.btnDeveloper_Click);
            this.btnResetSettings.Location = new System.Drawing.Point(208, 380);
            this.btnResetSettings.Name = "btnResetSettings";
            this.btnResetSettings.Size = new System.Drawing.Size(121, 22);
            this.btnResetSettings.TabIndex = 48;
            this.btnResetSettings.Text = "Reset all settings";
            this.btnResetSettings.UseVisualStyleBackColor = true;
            this.btnResetSettings.Click += new System.EventHandler(this.btnResetSettings_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 407);
            this.Controls.Add(this.btnResetSettings);
            this.Controls.Add(this.btnDeveloper);
            this.Controls.Add(this.btnAdmin);
            this.Controls.Add(this.rtbConditions);
            this.Controls.Add(this.lblAgreement);
            this.Controls.Add(this.lblAssemblyCopyright);
            this.Controls.Add(this.lblAssemblyCompany);
            this.Controls.Add(this.lblAssemblyProduct);
            this.Controls.Add(this.lblAssemblyTitle);
            this.Controls.Add(this.txtbxProductName);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblProductVersion);
            this.Controls.Add(this.lblProductDescription);
            this.Controls.Add(this.lblProductCopyright);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.lnkBingKeyLink);
            this.Controls.Add(this.lblLicenseStatus);
            this.Controls.Add(this.btnVerifyLicense);
            this.Controls.Add(this.lblBingStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtBingKey);
            this.Controls.Add(this.btnSaveBingKey);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvrovoAbout";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EvrovoAbout";
            this.Load += new System.EventHandler(this.LicenseDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Disposes the component container only when it has been created and disposal is explicit,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Button btnCancel;
        private Button btnSaveBingKey;
        private TextBox txtBingKey;
        private Label lblStatus;
        private Label lblBingStatus;
        private Label lblLicenseStatus;
        private LinkLabel lnkBingKeyLink;
        private PictureBox logoPictureBox;
        private Label lblProductName;
        private Label lblProductVersion;
        private Label lblProductDescription;
        private Label lblProductCopyright;
        private TextBox txtbxProductName;
        private Label lblAssemblyTitle;
        private Label lblAssemblyProduct;
        private Label lblAssemblyCompany;
        private Label lblAssemblyCopyright;
        private Label lblAgreement;
        private RichTextBox rtbConditions;
        private Button btnVerifyLicense;
        private Button btnAdmin;
        private Button btnDeveloper;
        private Button btnResetSettings;
        /// <summary>
        /// Component container released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void btnSaveBingKey_Click(object sender, EventArgs e)
        {
            // A key is stored only when CheckKey accepts it; a rejected key leaves both the
            // setting and the status label as they were.
            if (PeldaRix.bingstuff.CheckKey(txtBingKey.Text))
            {
                PeldaRix.Properties.Settings.Default.BMKey = txtBingKey.Text;
                // Save writes the setting to disk; without it the new key would last only for the
                // current session.
                PeldaRix.Properties.Settings.Default.Save();
                MessageBox.Show("Your Bing Key has been successfully imported.  Enjoy using Evrovo for Excel.", "Evrovo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                lblBingStatus.Text = "Bing key valid";
                lblBingStatus.ForeColor = Color.Green;
            }
            else
            {
                MessageBox.Show("The Bing key is invalid.  Please check that you are using a corporate (Enterprise) key, and that you have entered it correctly.", "Evrovo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnVerifyLicense_Click(object sender, EventArgs e)
        {
            // An already licensed user just gets the green status and no licensing form.
            if (PeldaRix.EvrovoLicensing.isLicensed())
            {
                lblLicenseStatus.Text = "Licensed";
                lblLicenseStatus.ForeColor = Color.Green;
                return;
            }
            // A LicenseLevel of 0 opens the welcome form; any other level opens the pro-version
            // form, both modally.
            if (AddInHost.AddInHost.ThisAddIn.LicenseLevel == 0)
            {
                PeldaRix.frmWelcomeToEvrovo welcomeForm = new PeldaRix.frmWelcomeToEvrovo();
                welcomeForm.ShowDialog();
            }
            else
            {
                (new PeldaRix.frmGetProVersion()).ShowDialog();
            }
            // The license is tested again once the modal form closes, and only a positive result
            // updates the status.
            if (PeldaRix.EvrovoLicensing.isLicensed())
            {
                lblLicenseStatus.Text = "Licensed";
                lblLicenseStatus.ForeColor = Color.Green;
                // Rebuilds the product line without the trial tag that the Load handler may have
                // added.
                lblAssemblyProduct.Text = string.Concat(
                    string.Format("Evrovo 53 {0}", GetVersion()),
                    "9W8v8r1ECY",
                    AddInHost.AddInHost.ThisAddIn.GetBuildTag(),
                    "AjO0rGl4ou");
                btnVerifyLicense.Visible = false;
            }
        }

        /// <summary>
        /// Runs once when the form first loads, so the status, labels and conditions show the state
        /// at that moment.
        /// </summary>
        private void LicenseDialog_Load(object sender, EventArgs e)
        {
            if (PeldaRix.EvrovoLicensing.isLicensed())
            {
                lblLicenseStatus.Text = "Licensed";
                lblLicenseStatus.ForeColor = Color.Green;
                btnVerifyLicense.Visible = false;
            }
            else
            {
                lblLicenseStatus.Text = "Not licensed";
                lblLicenseStatus.ForeColor = Color.Red;
            }
            lblAssemblyTitle.Text = this.GetProduct();
            // The trial tag is included only while the ribbon's cmdPrediction command is visible.
            lblAssemblyProduct.Text = string.Concat(new string[]
            {
                string.Format("Evrovo 53 {0}", GetVersion()),
                AddInHost.AddInHost.GetRibbons().EvrovoRibbon.cmdPrediction.Visible ? " [TRIAL Version]" : "",
                "9W8v8r1ECY",
                AddInHost.AddInHost.ThisAddIn.GetBuildTag(),
                "AjO0rGl4ou"
            });
            lblAssemblyCopyright.Text = this.GetCopyright();
            lblAssemblyCompany.Text = this.GetCompany();
            // Fills the row-limit placeholder by edition: Viewer gets 100, Lite 300, and any other
            // edition 3000, so a Lite user sees "300".
            if (AddInHost.AddInHost.ThisAddIn.CurrentVersion == PeldaRix.ThisAddIn.EvrovoVersion.Viewer)
            {
                this.rtbConditions.Text = this.rtbConditions.Text.Replace("<%ROW_LIMIT%>", 100.ToString());
            }
            else if (AddInHost.AddInHost.ThisAddIn.CurrentVersion == PeldaRix.ThisAddIn.EvrovoVersion.Lite)
            {
                this.rtbConditions.Text = this.rtbConditions.Text.Replace("<%ROW_LIMIT%>", 300.ToString());
            }
            else
            {
                this.rtbConditions.Text = this.rtbConditions.Text.Replace("<%ROW_LIMIT%>", 3000.ToString());
            }
            // ModifierKeys is read while the form loads, so both keys must already be held as the
            // dialog opens.
            if (Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                this.btnAdmin.Visible = this.btnDeveloper.Visible = true;
                // Makes the toggle caption match the sheet's current visibility.
                if (WorksheetTools.WorksheetLocator.IsSheetVisible())
                {
                    this.btnDeveloper.Text = "Embrace the shadows";
                }
            }
        }

        private void lnkBingKeyLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.microsoft.com/en-us/maps/bing-maps/create-a-bing-maps-key");
        }

        private void lblAssemblyCopyright_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes the license file; File.Delete does not throw when the file is already absent.
        /// </summary>
        private void btnAdmin_Click(object sender, EventArgs e)
        {
            System.IO.File.Delete(AppDataLocator.GetLicenseFilePath());
            MessageBox.Show("Locked", "Evrovo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The button's caption holds the toggle state: "Back to the light" shows the sheet, and
        /// any other caption hides it, with the caption swapped to match.
        /// </summary>
        private void btnDeveloper_Click(object sender, EventArgs e)
        {
            if (this.btnDeveloper.Text == "Back to the light")
            {
                WorksheetTools.WorksheetLocator.SetSheetVisible(true);
                this.btnDeveloper.Text = "Embrace the shadows";
                return;
            }
            WorksheetTools.WorksheetLocator.SetSheetVisible(false);
            this.btnDeveloper.Text = "Back to the light";
        }

        /// <summary>
        /// Restores every setting, including the saved map key, to its default, and Save persists
        /// the reset.
        /// </summary>
        private void btnResetSettings_Click(object sender, EventArgs e)
        {
            PeldaRix.Properties.Settings.Default.Reset();
            PeldaRix.Properties.Settings.Default.Save();
        }
    }
}

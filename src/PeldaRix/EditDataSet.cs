/*
 * A WinForms user control that edits one EvrovoDataTable's settings: its name, the worksheet
 * columns for latitude, longitude, numeric value and label, its data type, its marker icon and its
 * click options. Assigning Table looks up the table's sheet in the active Excel workbook and reads
 * the header row of its data range. It fills the four column combo boxes with those headers and
 * copies the table's current values into the controls. From then on each control's change handler
 * writes straight back into that same table object, so edits take effect as they are made. IsValid
 * checks the name and coordinate columns and leaves any message in ValidationText. Two hidden list
 * views hold the pin and shape icon catalogues; they fill and draw the icon combo box and map its
 * selection to the stored icon key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using StringLookup = AppConstants.StringLookup;

namespace PeldaRix
{
    /// <summary>
    /// The constructor calls LicenseManager.Validate against this provider before
    /// InitializeComponent, so if validation fails the constructor throws before any child control
    /// is created.
    /// </summary>
    [global::System.ComponentModel.LicenseProviderAttribute(typeof(global::Licensing2.AddInLicenseProvider))]
    public class EditDataSet : UserControl
    {
        /// <summary>
        /// Stays null until Table is given a non-null value. The change handlers below read and
        /// write it without a null check.
        /// </summary>
        private EvrovoDataTable table = null;
        /// <summary>
        /// The table's name as it was when Table was assigned. Edits in txtName do not change it;
        /// IsValid compares against it to decide whether a duplicate-name check is needed.
        /// </summary>
        private string originalName;
        /// <summary>
        /// Rebuilt by each IsValid call. An empty string means the last check passed.
        /// </summary>
        private string validationText;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpMarker;
        private System.Windows.Forms.GroupBox grpDataSet;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cboLabelField;
        private System.Windows.Forms.Label lblLabelField;
        private System.Windows.Forms.ComboBox cboNumericField;
        private System.Windows.Forms.Label lblNumericField;
        private System.Windows.Forms.Label lblDataType;
        private System.Windows.Forms.ComboBox cboDataType;
        private System.Windows.Forms.ComboBox cboLongitude;
        private System.Windows.Forms.ComboBox cboLatitude;
        private System.Windows.Forms.Label lblLongitude;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.Label lblIcon;
        private System.Windows.Forms.LinkLabel lnkHyperlinkColumn;
        private System.Windows.Forms.ComboBox cboIcon;
        private System.Windows.Forms.CheckBox chkOpenHyperlink;
        public System.Windows.Forms.CheckBox chkScrollToDataRow;
        private System.Windows.Forms.LinkLabel lnkInfoboxColumns;
        public System.Windows.Forms.CheckBox chkShowInfoBox;
        private System.Windows.Forms.Label lblClickOptions;
        public System.Windows.Forms.CheckBox chkAllowPinMove;
        private System.Windows.Forms.Label lblRangeValue;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.Label lblSheetValue;
        private System.Windows.Forms.Label lblSheet;
        /// <summary>
        /// Hidden catalogue of pin icons. For each item, the text is the display name, sub item 1
        /// is the key stored in PinIcon, and ImageIndex points into imlPinIcons.
        /// </summary>
        private System.Windows.Forms.ListView lvwPinIcons;
        private System.Windows.Forms.ColumnHeader colPinIconName;
        private System.Windows.Forms.ColumnHeader colPinIconKey;
        /// <summary>
        /// Hidden catalogue of shape icons, used when the data type is anything other than 0. It
        /// has the same layout as lvwPinIcons but draws from imlShapeIcons.
        /// </summary>
        private System.Windows.Forms.ListView lvwShapeIcons;
        private System.Windows.Forms.ColumnHeader colShapeIconName;
        private System.Windows.Forms.ColumnHeader colShapeIconKey;
        private System.Windows.Forms.ImageList imlPinIcons;
        private System.Windows.Forms.ImageList imlShapeIcons;
        private System.Windows.Forms.Panel pnlClickOptions;

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EditDataSet()
        {
            global::System.ComponentModel.LicenseManager.Validate(typeof(EditDataSet));

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditDataSet_Load(object sender, EventArgs e)
        {
            // These four handlers are attached on Load, not in InitializeComponent. If Table is
            // assigned before Load, the SelectedIndex assignments in its setter do not write back
            // into the table.
            cboLatitude.SelectedIndexChanged += new System.EventHandler(cboLatitude_SelectedIndexChanged);
            cboLongitude.SelectedIndexChanged += new System.EventHandler(cboLongitude_SelectedIndexChanged);
            cboLabelField.SelectedIndexChanged += new System.EventHandler(cboLabelField_SelectedIndexChanged);
            cboNumericField.SelectedIndexChanged += new System.EventHandler(cboNumericField_SelectedIndexChanged);

            // A separate tooltip is created for each control, and disposed with it.
            ToolTip toolTip = new ToolTip(components);
            // Each tooltip is constructed with components, so disposing the control disposes the
            // tooltips too.
            toolTip.SetToolTip(lblSheetValue, StringLookup.GetString(10028));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(lblRangeValue, StringLookup.GetString(10238));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(txtName, StringLookup.GetString(10418));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(cboLatitude, StringLookup.GetString(10522));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(cboLongitude, StringLookup.GetString(10620));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(cboDataType, StringLookup.GetString(10720));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(cboNumericField, StringLookup.GetString(10838));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(cboLabelField, StringLookup.GetString(10994));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(cboIcon, StringLookup.GetString(11144));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(chkAllowPinMove, StringLookup.GetString(11232));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(chkShowInfoBox,StringLookup.GetString(11346));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(chkScrollToDataRow, StringLookup.GetString(11496));
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(chkOpenHyperlink,StringLookup.GetString(11688));
        }

        public EvrovoDataTable Table
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return table;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    // Assigning null is ignored and keeps the previous table.
                    if (value == null)
                        return;

                    table = value;
                    // Throws if there is no active workbook or no sheet with that name. The catch
                    // at the end of the setter swallows the exception.
                    Worksheet worksheet = global::AddInHost.AddInHost.ThisAddIn.Application.ActiveWorkbook.Worksheets[table.sheet];
                    Range range = worksheet.get_Range(table.dataRange);

                    cboLatitude.Items.Clear();
                    cboLongitude.Items.Clear();
                    cboNumericField.Items.Clear();
                    cboLabelField.Items.Clear();

                    // Index 0 of each column combo is a placeholder, so combo index equals field
                    // id plus one, and field id -1 means no column. For example, the third column
                    // of the range is combo index 3 and field id 2.
                    cboLatitude.Items.Add(StringLookup.GetString(11826));
                    cboLongitude.Items.Add(StringLookup.GetString(11874));
                    cboNumericField.Items.Add(StringLookup.GetString(11924));
                    cboLabelField.Items.Add(StringLookup.GetString(11962));
                    for (int column = 1; column <= range.Columns.Count; column++)
                    {
                        // Columns are passed 1-based to match the range's own column numbering.
                        string header = ReadColumnHeader(range, column);

                        cboLatitude.Items.Add(header);
                        cboLongitude.Items.Add(header);
                        cboNumericField.Items.Add(header);
                        cboLabelField.Items.Add(header);
                        
                        // Header matching is tried only when no latitude column is set yet. If the
                        // Load handlers are attached, this selection writes column - 1 into
                        // latFieldId, so the assignment after the loop keeps it; without them,
                        // that assignment resets the combo to the placeholder.
                        if (table.latFieldId == -1 && header.ToLower() == StringLookup.GetString(12048))
                            cboLatitude.SelectedIndex = column;
                        if (table.lngFieldId == -1 && header.ToLower() == StringLookup.GetString(12068))
                            cboLongitude.SelectedIndex = column;
                    }

                    lblSheetValue.Text = table.sheet;
                    lblRangeValue.Text = table.dataRange;
                    // Setting txtName.Text fires txtName_TextChanged, which writes the stripped
                    // and trimmed text back into table.name.
                    txtName.Text = originalName = table.name;
                    cboLatitude.SelectedIndex = table.latFieldId + 1;
                    cboLongitude.SelectedIndex = table.lngFieldId + 1;
                    cboNumericField.SelectedIndex = table.NumericFieldId + 1;
                    cboLabelField.SelectedIndex = table.LabelFieldId + 1;
                    // Setting cboDataType runs cboDataType_SelectedIndexChanged, which may select
                    // a default icon. With the icon handler detached, that default is not written
                    // into PinIcon, so the stored key survives to be matched below. When PinIcon
                    // is empty, the handler stays attached and the default is stored.
                    if (table.PinIcon != "")
                        cboIcon.SelectedIndexChanged -= new System.EventHandler(cboIcon_SelectedIndexChanged);

                    cboDataType.SelectedIndex = table.datatype;

                    if (table.PinIcon != "")
                        cboIcon.SelectedIndexChanged += new System.EventHandler(cboIcon_SelectedIndexChanged);


                    // Data type 0 uses the pin catalogue and any other value uses the shape
                    // catalogue. Entries are matched on the key in sub item 1; if none matches,
                    // the icon combo keeps the default chosen by the data-type handler.
                    ListView iconList = table.datatype == 0 ? lvwPinIcons : lvwShapeIcons;
                    foreach (ListViewItem lvi in iconList.Items)
                    {
                        if (lvi.SubItems[1].Text == table.PinIcon)
                        {
                            cboIcon.SelectedIndex = lvi.Index;
                            break;
                        }
                    }

                    chkAllowPinMove.Checked = table.AllowPinDrag;
                    chkShowInfoBox.Checked = table.DisplayInfobox;
                    chkScrollToDataRow.Checked = table.ClickToDataRow;
                    // A hyperlink column of -1 means the option is off.
                    chkOpenHyperlink.Checked = table.ClickHyperlinkColumn > -1;
                }
                catch(Exception) { return; }

            }
        }

        /// <summary>
        /// Reads one header cell through a late-bound chain on the range's first row. It gets an
        /// indexed member, indexes it with the column number, reads a member of that, invokes a
        /// member on the result and converts the outcome to string. Binder failures throw to the
        /// caller, and the Table setter catches them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ReadColumnHeader(Range range, int column)
        {
            object headerRow = range.Rows[1];

            CallSite<Func<CallSite, object, object>> rowIndexSite = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.ResultIndexed, StringLookup.GetString(12030), typeof(EditDataSet),
                    new CSharpArgumentInfo[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            CallSite<Func<CallSite, object, int, object>> cellIndexSite = CallSite<Func<CallSite, object, int, object>>.Create(
                Binder.GetIndex(CSharpBinderFlags.None, typeof(EditDataSet),
                    new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null) }));
            CallSite<Func<CallSite, object, object>> valueMemberSite = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, StringLookup.GetString(12016), typeof(EditDataSet),
                    new CSharpArgumentInfo[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            CallSite<Func<CallSite, object, object>> cellValueSite = CallSite<Func<CallSite, object, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.None, StringLookup.GetString(11996), null, typeof(EditDataSet),
                    new CSharpArgumentInfo[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            CallSite<Func<CallSite, object, string>> textConvertSite = CallSite<Func<CallSite, object, string>>.Create(
                Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(EditDataSet)));

            object member = rowIndexSite.Target(rowIndexSite, headerRow);
            object item = cellIndexSite.Target(cellIndexSite, member, column);
            object memberValue = valueMemberSite.Target(valueMemberSite, item);
            object result = cellValueSite.Target(cellValueSite, memberValue);
            return textConvertSite.Target(textConvertSite, result);
        }

        /// <summary>
        /// Returns the name captured when Table was assigned, not the name as currently edited.
        /// </summary>
        public string OriginalName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return originalName;
            }
        }
        public string ValidationText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return validationText;
            }
        }

        /// <summary>
        /// Returns true only when validationText is still empty at the end. An empty name is
        /// reported first. A name that differs from the original, ignoring case, is looked up in a
        /// new DataTableCollection and reported if it already exists, so a rename that only changes
        /// case skips that lookup. A missing latitude or longitude then appends one message if
        /// nothing is reported yet, or a different one if a name message is already there. Any
        /// exception ends the checks, and the result is based on the text gathered so far.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsValid()
        {
            validationText = "";
            try
            {
                if (table.name == "")
                {
                    validationText = StringLookup.GetString(12090);
                    this.ActiveControl = txtName;
                }
                else if (table.name.ToLower() != originalName.ToLower())
                {
                    global::Data.DataTableCollection tables = new global::Data.DataTableCollection();
                    if (tables.ContainsTable(table.name))
                    {
                        validationText = StringLookup.GetString(12168);
                        this.ActiveControl = txtName;
                    }
                }
                if (table.latFieldId == -1 || table.lngFieldId == -1)
                {
                    if (validationText == "")
                    {
                        validationText += StringLookup.GetString(12338);
                        // Focus moves to the coordinate combo only when no name problem has
                        // already claimed it: latitude if its displayed text is blank, otherwise
                        // longitude.
                        this.ActiveControl = cboLatitude.Text.Trim() == "" ? cboLatitude : cboLongitude;
                    }
                    else
                    {
                        validationText += StringLookup.GetString(12452);
                    }
                }
            }
            catch
            {
            }

            if (validationText != "")
                return false;

            return true;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The stored name differs from the typed text. Three lookup strings are removed and
            // the result is trimmed, so for example "  Sites " is stored as "Sites".
            table.name =
                        txtName.Text.Replace(StringLookup.GetString(3602), "")
                            .Replace(StringLookup.GetString(12580), "")
                            .Replace(StringLookup.GetString(12586), "")
                            .Trim();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboLatitude_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Subtracts one to undo the placeholder offset; selecting the placeholder at index 0
            // stores -1.
            table.latFieldId = cboLatitude.SelectedIndex - 1;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboLongitude_SelectedIndexChanged(object sender, EventArgs e)
        {
            table.lngFieldId = cboLongitude.SelectedIndex - 1;
        }

        /// <summary>
        /// Sets the data type, then rebuilds the icon combo for it. ItemHeight tells which layout
        /// is current: 26 for pins, 18 for shapes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            table.datatype = cboDataType.SelectedIndex;
            
            if (table.datatype == 0)
            {
                if (cboIcon.ItemHeight != 26)
                {
                    // Changing layout moves lblIcon by 5 and chkAllowPinMove by 8 pixels and keeps
                    // the click-options panel 24 pixels below the checkbox. For example, a
                    // checkbox top of 53 becomes 61, which puts the panel at 85.
                    cboIcon.ItemHeight = 26;
                    lblIcon.Top += 5;
                    chkAllowPinMove.Top += 8;
                    pnlClickOptions.Top = chkAllowPinMove.Top + 24;
                }

                cboIcon.Items.Clear();
                foreach (ListViewItem lvi in lvwPinIcons.Items)
                    cboIcon.Items.Add(lvi.Text);

                // The pin branch always refills the combo and selects its fourth entry, so the pin
                // catalogue needs at least four items.
                cboIcon.SelectedIndex = 3;
            }
            else
            {
                // The shape branch refills the combo and selects its first entry only when coming
                // from the pin layout. Switching between two non-zero types leaves the list and
                // selection as they were.
                if (cboIcon.ItemHeight != 18)
                {
                    cboIcon.ItemHeight = 18;
                    lblIcon.Top -= 5;
                    chkAllowPinMove.Top -= 8;
                    pnlClickOptions.Top = chkAllowPinMove.Top + 24;
                    cboIcon.Items.Clear();
                    foreach (ListViewItem lvi in lvwShapeIcons.Items)
                        cboIcon.Items.Add(lvi.Text);

                    cboIcon.SelectedIndex = 0;
                }   
            }
            // Forces a repaint so the owner-drawn items use the new height and catalogue.
            cboIcon.Invalidate();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboNumericField_SelectedIndexChanged(object sender, EventArgs e)
        {
            table.NumericFieldId = cboNumericField.SelectedIndex - 1;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboLabelField_SelectedIndexChanged(object sender, EventArgs e)
        {
            table.LabelFieldId = cboLabelField.SelectedIndex - 1;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the selected position back to a key through the catalogue for the current data
            // type. This relies on the combo items being in the same order as that list view's
            // items.
            table.PinIcon = table.datatype == 0 ? lvwPinIcons.Items[cboIcon.SelectedIndex].SubItems[1].Text : lvwShapeIcons.Items[cboIcon.SelectedIndex].SubItems[1].Text;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkAllowPinMove_CheckedChanged(object sender, EventArgs e)
        {
            table.AllowPinDrag = chkAllowPinMove.Checked;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkShowInfoBox_CheckedChanged(object sender, EventArgs e)
        {
            // The infobox-columns link is enabled only while the infobox option is checked.
            table.DisplayInfobox = lnkInfoboxColumns.Enabled = chkShowInfoBox.Checked;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkInfoboxColumns_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Offers the same headers as the latitude combo. Its placeholder at index 0 is
            // blanked, so dialog positions match combo positions. The table's list is kept unless
            // the dialog returns OK.
            InfoboxColumns infoboxColumns = new InfoboxColumns();
            foreach (string header in cboLatitude.Items)
                infoboxColumns.AvailableColumns.Add(header);
            infoboxColumns.AvailableColumns[0] = "";
            infoboxColumns.SelectedColumns = table.InfoboxColumns;
            if (infoboxColumns.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                table.InfoboxColumns = infoboxColumns.SelectedColumns;
            }
            infoboxColumns.Dispose();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkScrollToDataRow_CheckedChanged(object sender, EventArgs e)
        {
            table.ClickToDataRow = chkScrollToDataRow.Checked;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkOpenHyperlink_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking clears the hyperlink column. Checking only enables the link; the column
            // stays -1 until a column is confirmed in the dialog.
            lnkHyperlinkColumn.Enabled = chkOpenHyperlink.Checked;
            if(!chkOpenHyperlink.Checked)
                table.ClickHyperlinkColumn = -1;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkHyperlinkColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HyperlinkColumn hyperlinkColumn = new HyperlinkColumn();
            foreach (string header in cboLatitude.Items)
                hyperlinkColumn.AvailableColumns.Add(header);
            // The placeholder entry at position 0 is relabelled. The +1 and -1 offsets convert
            // between field id and dialog position, for example -1 becomes 0 and field id 2
            // becomes 3.
            hyperlinkColumn.AvailableColumns[0] = StringLookup.GetString(12592);
            hyperlinkColumn.SelectedColumn = table.ClickHyperlinkColumn + 1;
            if (hyperlinkColumn.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                table.ClickHyperlinkColumn = hyperlinkColumn.SelectedColumn - 1;
            }
            hyperlinkColumn.Dispose();
        }

        /// <summary>
        /// Draws the background and focus rectangle first. An index of -1 (nothing to draw) stops
        /// there. The item's image is found through the catalogue item's ImageIndex, so for example
        /// pin entry 4 draws image 36. Pin rows put the text 25 pixels right and 6 down to suit the
        /// 26-pixel height. Shape rows put the image 4 down and the text 11 right and 2 down for
        /// the 18-pixel height.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cboIcon_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (e.Index > -1)
            {
                if (table.datatype == 0)
                {
                    e.Graphics.DrawImage(lvwPinIcons.SmallImageList.Images[lvwPinIcons.Items[e.Index].ImageIndex], new PointF(e.Bounds.X, e.Bounds.Y));
                    e.Graphics.DrawString(lvwPinIcons.Items[e.Index].Text, cboIcon.Font, SystemBrushes.WindowText, new PointF(e.Bounds.X + 25, e.Bounds.Y + 6));
                }
                else
                {
                    e.Graphics.DrawImage(lvwShapeIcons.SmallImageList.Images[lvwShapeIcons.Items[e.Index].ImageIndex], new PointF(e.Bounds.X, e.Bounds.Y + 4));
                    e.Graphics.DrawString(lvwShapeIcons.Items[e.Index].Text, cboIcon.Font, SystemBrushes.WindowText, new PointF(e.Bounds.X + 11, e.Bounds.Y + 2));
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components owns the two image lists and every tooltip created in EditDataSet_Load,
            // so this one call disposes them all.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls. Each catalogue item takes two strings, a display
        /// name and a key, plus an image index. There are 15 pin items, with image indices inside
        /// the 47 pin image keys, and 6 shape items using indices 46 to 51 of the 52 shape image
        /// keys. The icon combo is owner-drawn with variable height and has cboIcon_DrawItem and
        /// cboIcon_SelectedIndexChanged attached here; the key columns have width 0 and both list
        /// views are hidden, so they serve only as data.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12642),
            StringLookup.GetString(7086)}, 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12660),
            StringLookup.GetString(7150)}, 2);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12686),
            StringLookup.GetString(7208)}, 4);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12698),
            StringLookup.GetString(8114)}, 36);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12708),
            StringLookup.GetString(7718)}, 21);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12722),
            StringLookup.GetString(7980)}, 31);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12738),
            StringLookup.GetString(8072)}, 34);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12754),
            StringLookup.GetString(7324)}, 9);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12774),
            StringLookup.GetString(12792)}, 10);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12820),
            StringLookup.GetString(7740)}, 22);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12836),
            StringLookup.GetString(8230)}, 40);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12848),
            StringLookup.GetString(12876)}, 11);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12910),
            StringLookup.GetString(12938)}, 12);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(12972),
            StringLookup.GetString(13000)}, 13);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13034),
            StringLookup.GetString(13062)}, 14);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDataSet));
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13096),
            StringLookup.GetString(13132)}, 46);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13158),
            StringLookup.GetString(13196)}, 47);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13224),
            StringLookup.GetString(8430)}, 48);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13264),
            StringLookup.GetString(13298)}, 49);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13322),
            StringLookup.GetString(8484)}, 50);
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
            StringLookup.GetString(13362),
            StringLookup.GetString(8514)}, 51);
            this.grpMarker = new System.Windows.Forms.GroupBox();
            this.pnlClickOptions = new System.Windows.Forms.Panel();
            this.lblClickOptions = new System.Windows.Forms.Label();
            this.lnkHyperlinkColumn = new System.Windows.Forms.LinkLabel();
            this.chkShowInfoBox = new System.Windows.Forms.CheckBox();
            this.lnkInfoboxColumns = new System.Windows.Forms.LinkLabel();
            this.chkOpenHyperlink = new System.Windows.Forms.CheckBox();
            this.chkScrollToDataRow = new System.Windows.Forms.CheckBox();
            this.lblIcon = new System.Windows.Forms.Label();
            this.cboIcon = new System.Windows.Forms.ComboBox();
            this.chkAllowPinMove = new System.Windows.Forms.CheckBox();
            this.grpDataSet = new System.Windows.Forms.GroupBox();
            this.lblRangeValue = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.lblSheetValue = new System.Windows.Forms.Label();
            this.lblSheet = new System.Windows.Forms.Label();
            this.cboLabelField = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblLabelField = new System.Windows.Forms.Label();
            this.cboLatitude = new System.Windows.Forms.ComboBox();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.cboNumericField = new System.Windows.Forms.ComboBox();
            this.cboDataType = new System.Windows.Forms.ComboBox();
            this.lblNumericField = new System.Windows.Forms.Label();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.cboLongitude = new System.Windows.Forms.ComboBox();
            this.lblDataType = new System.Windows.Forms.Label();
            this.lvwPinIcons = new System.Windows.Forms.ListView();
            this.colPinIconName = new System.Windows.Forms.ColumnHeader();
            this.colPinIconKey = new System.Windows.Forms.ColumnHeader();
            this.imlPinIcons = new System.Windows.Forms.ImageList(this.components);
            this.lvwShapeIcons = new System.Windows.Forms.ListView();
            this.colShapeIconName = new System.Windows.Forms.ColumnHeader();
            this.colShapeIconKey = new System.Windows.Forms.ColumnHeader();
            this.imlShapeIcons = new System.Windows.Forms.ImageList(this.components);
            this.grpMarker.SuspendLayout();
            this.pnlClickOptions.SuspendLayout();
            this.grpDataSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMarker
            // 
            this.grpMarker.Controls.Add(this.pnlClickOptions);
            this.grpMarker.Controls.Add(this.lblIcon);
            this.grpMarker.Controls.Add(this.cboIcon);
            this.grpMarker.Controls.Add(this.chkAllowPinMove);
            this.grpMarker.Location = new System.Drawing.Point(355, 3);
            this.grpMarker.Name = StringLookup.GetString(13400);
            this.grpMarker.Size = new System.Drawing.Size(210, 216);
            this.grpMarker.TabIndex = 17;
            this.grpMarker.TabStop = false;
            this.grpMarker.Text = StringLookup.GetString(13422);
            // 
            // pnlClickOptions
            // 
            this.pnlClickOptions.Controls.Add(this.lblClickOptions);
            this.pnlClickOptions.Controls.Add(this.lnkHyperlinkColumn);
            this.pnlClickOptions.Controls.Add(this.chkShowInfoBox);
            this.pnlClickOptions.Controls.Add(this.lnkInfoboxColumns);
            this.pnlClickOptions.Controls.Add(this.chkOpenHyperlink);
            this.pnlClickOptions.Controls.Add(this.chkScrollToDataRow);
            this.pnlClickOptions.Location = new System.Drawing.Point(7, 76);
            this.pnlClickOptions.Name = StringLookup.GetString(13448);
            this.pnlClickOptions.Size = new System.Drawing.Size(170, 125);
            this.pnlClickOptions.TabIndex = 23;
            // 
            // lblClickOptions
            // 
            this.lblClickOptions.AutoSize = true;
            this.lblClickOptions.Location = new System.Drawing.Point(0, 0);
            this.lblClickOptions.Name = StringLookup.GetString(13468);
            this.lblClickOptions.Size = new System.Drawing.Size(120, 13);
            this.lblClickOptions.TabIndex = 21;
            this.lblClickOptions.Text = StringLookup.GetString(13500);
            // 
            // lnkHyperlinkColumn
            // 
            this.lnkHyperlinkColumn.AutoSize = true;
            this.lnkHyperlinkColumn.Enabled = false;
            this.lnkHyperlinkColumn.Location = new System.Drawing.Point(34, 104);
            this.lnkHyperlinkColumn.Name = StringLookup.GetString(13552);
            this.lnkHyperlinkColumn.Size = new System.Drawing.Size(122, 13);
            this.lnkHyperlinkColumn.TabIndex = 26;
            this.lnkHyperlinkColumn.TabStop = true;
            this.lnkHyperlinkColumn.Text = StringLookup.GetString(12592);
            this.lnkHyperlinkColumn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkHyperlinkColumn_LinkClicked);
            // 
            // chkShowInfoBox
            // 
            this.chkShowInfoBox.AutoSize = true;
            this.chkShowInfoBox.Checked = true;
            this.chkShowInfoBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInfoBox.Location = new System.Drawing.Point(19, 21);
            this.chkShowInfoBox.Name = StringLookup.GetString(13592);
            this.chkShowInfoBox.Size = new System.Drawing.Size(146, 17);
            this.chkShowInfoBox.TabIndex = 22;
            this.chkShowInfoBox.Text = StringLookup.GetString(13624);
            this.chkShowInfoBox.UseVisualStyleBackColor = true;
            this.chkShowInfoBox.CheckedChanged += new System.EventHandler(chkShowInfoBox_CheckedChanged);
            // 
            // lnkInfoboxColumns
            // 
            this.lnkInfoboxColumns.AutoSize = true;
            this.lnkInfoboxColumns.Location = new System.Drawing.Point(34, 40);
            this.lnkInfoboxColumns.Name = StringLookup.GetString(13678);
            this.lnkInfoboxColumns.Size = new System.Drawing.Size(129, 13);
            this.lnkInfoboxColumns.TabIndex = 23;
            this.lnkInfoboxColumns.TabStop = true;
            this.lnkInfoboxColumns.Text = StringLookup.GetString(13716);
            this.lnkInfoboxColumns.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkInfoboxColumns_LinkClicked);
            // 
            // chkOpenHyperlink
            // 
            this.chkOpenHyperlink.AutoSize = true;
            this.chkOpenHyperlink.Location = new System.Drawing.Point(19, 85);
            this.chkOpenHyperlink.Name = StringLookup.GetString(13770);
            this.chkOpenHyperlink.Size = new System.Drawing.Size(103, 17);
            this.chkOpenHyperlink.TabIndex = 25;
            this.chkOpenHyperlink.Text = StringLookup.GetString(13810);
            this.chkOpenHyperlink.UseVisualStyleBackColor = true;
            this.chkOpenHyperlink.CheckedChanged += new System.EventHandler(chkOpenHyperlink_CheckedChanged);
            // 
            // chkScrollToDataRow
            // 
            this.chkScrollToDataRow.AutoSize = true;
            this.chkScrollToDataRow.Checked = true;
            this.chkScrollToDataRow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScrollToDataRow.Location = new System.Drawing.Point(19, 62);
            this.chkScrollToDataRow.Name = StringLookup.GetString(13848);
            this.chkScrollToDataRow.Size = new System.Drawing.Size(149, 17);
            this.chkScrollToDataRow.TabIndex = 24;
            this.chkScrollToDataRow.Text = StringLookup.GetString(13888);
            this.chkScrollToDataRow.UseVisualStyleBackColor = true;
            this.chkScrollToDataRow.CheckedChanged += new System.EventHandler(chkScrollToDataRow_CheckedChanged);
            // 
            // lblIcon
            // 
            this.lblIcon.AutoSize = true;
            this.lblIcon.Location = new System.Drawing.Point(6, 25);
            this.lblIcon.Name = StringLookup.GetString(13944);
            this.lblIcon.Size = new System.Drawing.Size(25, 13);
            this.lblIcon.TabIndex = 18;
            this.lblIcon.Text = StringLookup.GetString(13960);
            // 
            // cboIcon
            // 
            this.cboIcon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIcon.FormattingEnabled = true;
            this.cboIcon.Location = new System.Drawing.Point(35, 20);
            this.cboIcon.Name = StringLookup.GetString(13974);
            this.cboIcon.Size = new System.Drawing.Size(168, 21);
            this.cboIcon.TabIndex = 19;
            this.cboIcon.DrawItem += new System.Windows.Forms.DrawItemEventHandler(cboIcon_DrawItem);
            this.cboIcon.SelectedIndexChanged += new System.EventHandler(cboIcon_SelectedIndexChanged);
            // 
            // chkAllowPinMove
            // 
            this.chkAllowPinMove.AutoSize = true;
            this.chkAllowPinMove.Checked = true;
            this.chkAllowPinMove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowPinMove.Location = new System.Drawing.Point(9, 53);
            this.chkAllowPinMove.Name = StringLookup.GetString(13990);
            this.chkAllowPinMove.Size = new System.Drawing.Size(137, 17);
            this.chkAllowPinMove.TabIndex = 20;
            this.chkAllowPinMove.Text = StringLookup.GetString(14024);
            this.chkAllowPinMove.UseVisualStyleBackColor = true;
            this.chkAllowPinMove.CheckedChanged += new System.EventHandler(chkAllowPinMove_CheckedChanged);
            // 
            // grpDataSet
            // 
            this.grpDataSet.Controls.Add(this.lblRangeValue);
            this.grpDataSet.Controls.Add(this.lblRange);
            this.grpDataSet.Controls.Add(this.lblSheetValue);
            this.grpDataSet.Controls.Add(this.lblSheet);
            this.grpDataSet.Controls.Add(this.cboLabelField);
            this.grpDataSet.Controls.Add(this.lblName);
            this.grpDataSet.Controls.Add(this.txtName);
            this.grpDataSet.Controls.Add(this.lblLabelField);
            this.grpDataSet.Controls.Add(this.cboLatitude);
            this.grpDataSet.Controls.Add(this.lblLongitude);
            this.grpDataSet.Controls.Add(this.cboNumericField);
            this.grpDataSet.Controls.Add(this.cboDataType);
            this.grpDataSet.Controls.Add(this.lblNumericField);
            this.grpDataSet.Controls.Add(this.lblLatitude);
            this.grpDataSet.Controls.Add(this.cboLongitude);
            this.grpDataSet.Controls.Add(this.lblDataType);
            this.grpDataSet.Location = new System.Drawing.Point(0, 0);
            this.grpDataSet.Name = StringLookup.GetString(2156);
            this.grpDataSet.Size = new System.Drawing.Size(346, 239);
            this.grpDataSet.TabIndex = 0;
            this.grpDataSet.TabStop = false;
            this.grpDataSet.Text = StringLookup.GetString(14074);
            // 
            // lblRangeValue
            // 
            this.lblRangeValue.AutoSize = true;
            this.lblRangeValue.Location = new System.Drawing.Point(107, 51);
            this.lblRangeValue.Name = StringLookup.GetString(14110);
            this.lblRangeValue.Size = new System.Drawing.Size(0, 13);
            this.lblRangeValue.TabIndex = 4;
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(6, 51);
            this.lblRange.Name = StringLookup.GetString(1748);
            this.lblRange.Size = new System.Drawing.Size(42, 13);
            this.lblRange.TabIndex = 3;
            this.lblRange.Text = StringLookup.GetString(14138);
            // 
            // lblSheetValue
            // 
            this.lblSheetValue.AutoSize = true;
            this.lblSheetValue.Location = new System.Drawing.Point(107, 25);
            this.lblSheetValue.Name = StringLookup.GetString(14154);
            this.lblSheetValue.Size = new System.Drawing.Size(0, 13);
            this.lblSheetValue.TabIndex = 2;
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSize = true;
            this.lblSheet.Location = new System.Drawing.Point(6, 25);
            this.lblSheet.Name = StringLookup.GetString(1852);
            this.lblSheet.Size = new System.Drawing.Size(62, 13);
            this.lblSheet.TabIndex = 1;
            this.lblSheet.Text = StringLookup.GetString(14182);
            // 
            // cboLabelField
            // 
            this.cboLabelField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLabelField.FormattingEnabled = true;
            this.cboLabelField.Location = new System.Drawing.Point(107, 208);
            this.cboLabelField.Name = StringLookup.GetString(14206);
            this.cboLabelField.Size = new System.Drawing.Size(232, 21);
            this.cboLabelField.TabIndex = 16;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 76);
            this.lblName.Name = StringLookup.GetString(1898);
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 5;
            this.lblName.Text = StringLookup.GetString(14226);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(106, 73);
            this.txtName.Name = StringLookup.GetString(14242);
            this.txtName.Size = new System.Drawing.Size(233, 20);
            this.txtName.TabIndex = 6;
            this.txtName.TextChanged += new System.EventHandler(txtName_TextChanged);
            // 
            // lblLabelField
            // 
            this.lblLabelField.AutoSize = true;
            this.lblLabelField.Location = new System.Drawing.Point(6, 211);
            this.lblLabelField.Name = StringLookup.GetString(8666);
            this.lblLabelField.Size = new System.Drawing.Size(74, 13);
            this.lblLabelField.TabIndex = 15;
            this.lblLabelField.Text = StringLookup.GetString(14260);
            // 
            // cboLatitude
            // 
            this.cboLatitude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLatitude.FormattingEnabled = true;
            this.cboLatitude.Location = new System.Drawing.Point(107, 99);
            this.cboLatitude.Name = StringLookup.GetString(14292);
            this.cboLatitude.Size = new System.Drawing.Size(232, 21);
            this.cboLatitude.TabIndex = 8;
            // 
            // lblLongitude
            // 
            this.lblLongitude.AutoSize = true;
            this.lblLongitude.Location = new System.Drawing.Point(6, 129);
            this.lblLongitude.Name = StringLookup.GetString(2226);
            this.lblLongitude.Size = new System.Drawing.Size(95, 13);
            this.lblLongitude.TabIndex = 9;
            this.lblLongitude.Text = StringLookup.GetString(14308);
            // 
            // cboNumericField
            // 
            this.cboNumericField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNumericField.FormattingEnabled = true;
            this.cboNumericField.Location = new System.Drawing.Point(107, 181);
            this.cboNumericField.Name = StringLookup.GetString(14348);
            this.cboNumericField.Size = new System.Drawing.Size(232, 21);
            this.cboNumericField.TabIndex = 14;
            // 
            // cboDataType
            // 
            this.cboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataType.FormattingEnabled = true;
            this.cboDataType.Items.AddRange(new object[] {
            StringLookup.GetString(14372),
            StringLookup.GetString(14436),
            StringLookup.GetString(14478)});
            this.cboDataType.Location = new System.Drawing.Point(107, 154);
            this.cboDataType.Name = StringLookup.GetString(14524);
            this.cboDataType.Size = new System.Drawing.Size(232, 21);
            this.cboDataType.TabIndex = 12;
            this.cboDataType.SelectedIndexChanged += new System.EventHandler(cboDataType_SelectedIndexChanged);
            // 
            // lblNumericField
            // 
            this.lblNumericField.AutoSize = true;
            this.lblNumericField.Location = new System.Drawing.Point(6, 184);
            this.lblNumericField.Name = StringLookup.GetString(8832);
            this.lblNumericField.Size = new System.Drawing.Size(87, 13);
            this.lblNumericField.TabIndex = 13;
            this.lblNumericField.Text = StringLookup.GetString(14550);
            // 
            // lblLatitude
            // 
            this.lblLatitude.AutoSize = true;
            this.lblLatitude.Location = new System.Drawing.Point(6, 102);
            this.lblLatitude.Name = StringLookup.GetString(1642);
            this.lblLatitude.Size = new System.Drawing.Size(86, 13);
            this.lblLatitude.TabIndex = 7;
            this.lblLatitude.Text = StringLookup.GetString(14586);
            // 
            // cboLongitude
            // 
            this.cboLongitude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLongitude.FormattingEnabled = true;
            this.cboLongitude.Location = new System.Drawing.Point(107, 126);
            this.cboLongitude.Name = StringLookup.GetString(14624);
            this.cboLongitude.Size = new System.Drawing.Size(232, 21);
            this.cboLongitude.TabIndex = 10;
            // 
            // lblDataType
            // 
            this.lblDataType.AutoSize = true;
            this.lblDataType.Location = new System.Drawing.Point(6, 157);
            this.lblDataType.Name = StringLookup.GetString(9542);
            this.lblDataType.Size = new System.Drawing.Size(60, 13);
            this.lblDataType.TabIndex = 11;
            this.lblDataType.Text = StringLookup.GetString(14640);
            // 
            // lvwPinIcons
            // 
            this.lvwPinIcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPinIconName,
            this.colPinIconKey});
            this.lvwPinIcons.Font = new System.Drawing.Font(StringLookup.GetString(1462), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwPinIcons.FullRowSelect = true;
            this.lvwPinIcons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwPinIcons.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15});
            this.lvwPinIcons.Location = new System.Drawing.Point(585, 6);
            this.lvwPinIcons.MultiSelect = false;
            this.lvwPinIcons.Name = StringLookup.GetString(14666);
            this.lvwPinIcons.Size = new System.Drawing.Size(214, 117);
            this.lvwPinIcons.SmallImageList = this.imlPinIcons;
            this.lvwPinIcons.TabIndex = 21;
            this.lvwPinIcons.UseCompatibleStateImageBehavior = false;
            this.lvwPinIcons.View = System.Windows.Forms.View.Details;
            this.lvwPinIcons.Visible = false;
            // 
            // colPinIconName
            // 
            this.colPinIconName.Text = StringLookup.GetString(14688);
            this.colPinIconName.Width = 150;
            // 
            // colPinIconKey
            // 
            this.colPinIconKey.Width = 0;
            // 
            // imlPinIcons
            // 
            this.imlPinIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringLookup.GetString(8542))));
            this.imlPinIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imlPinIcons.Images.SetKeyName(0, StringLookup.GetString(7086));
            this.imlPinIcons.Images.SetKeyName(1, StringLookup.GetString(7122));
            this.imlPinIcons.Images.SetKeyName(2, StringLookup.GetString(7150));
            this.imlPinIcons.Images.SetKeyName(3, StringLookup.GetString(7186));
            this.imlPinIcons.Images.SetKeyName(4, StringLookup.GetString(7208));
            this.imlPinIcons.Images.SetKeyName(5, StringLookup.GetString(7228));
            this.imlPinIcons.Images.SetKeyName(6, StringLookup.GetString(7256));
            this.imlPinIcons.Images.SetKeyName(7, StringLookup.GetString(7284));
            this.imlPinIcons.Images.SetKeyName(8, StringLookup.GetString(7306));
            this.imlPinIcons.Images.SetKeyName(9, StringLookup.GetString(7324));
            this.imlPinIcons.Images.SetKeyName(10, StringLookup.GetString(7352));
            this.imlPinIcons.Images.SetKeyName(11, StringLookup.GetString(7380));
            this.imlPinIcons.Images.SetKeyName(12, StringLookup.GetString(7414));
            this.imlPinIcons.Images.SetKeyName(13, StringLookup.GetString(7448));
            this.imlPinIcons.Images.SetKeyName(14, StringLookup.GetString(7482));
            this.imlPinIcons.Images.SetKeyName(15, StringLookup.GetString(7516));
            this.imlPinIcons.Images.SetKeyName(16, StringLookup.GetString(7550));
            this.imlPinIcons.Images.SetKeyName(17, StringLookup.GetString(7584));
            this.imlPinIcons.Images.SetKeyName(18, StringLookup.GetString(7612));
            this.imlPinIcons.Images.SetKeyName(19, StringLookup.GetString(7654));
            this.imlPinIcons.Images.SetKeyName(20, StringLookup.GetString(7682));
            this.imlPinIcons.Images.SetKeyName(21, StringLookup.GetString(7718));
            this.imlPinIcons.Images.SetKeyName(22, StringLookup.GetString(7740));
            this.imlPinIcons.Images.SetKeyName(23, StringLookup.GetString(7764));
            this.imlPinIcons.Images.SetKeyName(24, StringLookup.GetString(7786));
            this.imlPinIcons.Images.SetKeyName(25, StringLookup.GetString(7810));
            this.imlPinIcons.Images.SetKeyName(26, StringLookup.GetString(7840));
            this.imlPinIcons.Images.SetKeyName(27, StringLookup.GetString(7876));
            this.imlPinIcons.Images.SetKeyName(28, StringLookup.GetString(7900));
            this.imlPinIcons.Images.SetKeyName(29, StringLookup.GetString(7926));
            this.imlPinIcons.Images.SetKeyName(30, StringLookup.GetString(7954));
            this.imlPinIcons.Images.SetKeyName(31, StringLookup.GetString(7980));
            this.imlPinIcons.Images.SetKeyName(32, StringLookup.GetString(8004));
            this.imlPinIcons.Images.SetKeyName(33, StringLookup.GetString(8040));
            this.imlPinIcons.Images.SetKeyName(34, StringLookup.GetString(8072));
            this.imlPinIcons.Images.SetKeyName(35, StringLookup.GetString(8096));
            this.imlPinIcons.Images.SetKeyName(36, StringLookup.GetString(8114));
            this.imlPinIcons.Images.SetKeyName(37, StringLookup.GetString(8140));
            this.imlPinIcons.Images.SetKeyName(38, StringLookup.GetString(8162));
            this.imlPinIcons.Images.SetKeyName(39, StringLookup.GetString(8196));
            this.imlPinIcons.Images.SetKeyName(40, StringLookup.GetString(8230));
            this.imlPinIcons.Images.SetKeyName(41, StringLookup.GetString(8250));
            this.imlPinIcons.Images.SetKeyName(42, StringLookup.GetString(8286));
            this.imlPinIcons.Images.SetKeyName(43, StringLookup.GetString(8306));
            this.imlPinIcons.Images.SetKeyName(44, StringLookup.GetString(8326));
            this.imlPinIcons.Images.SetKeyName(45, StringLookup.GetString(8348));
            this.imlPinIcons.Images.SetKeyName(46, StringLookup.GetString(8376));
            // 
            // lvwShapeIcons
            // 
            this.lvwShapeIcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colShapeIconName,
            this.colShapeIconKey});
            this.lvwShapeIcons.Font = new System.Drawing.Font(StringLookup.GetString(1462), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwShapeIcons.FullRowSelect = true;
            this.lvwShapeIcons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwShapeIcons.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem16,
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20,
            listViewItem21});
            this.lvwShapeIcons.Location = new System.Drawing.Point(585, 129);
            this.lvwShapeIcons.MultiSelect = false;
            this.lvwShapeIcons.Name = StringLookup.GetString(14698);
            this.lvwShapeIcons.Size = new System.Drawing.Size(214, 76);
            this.lvwShapeIcons.SmallImageList = this.imlShapeIcons;
            this.lvwShapeIcons.TabIndex = 22;
            this.lvwShapeIcons.UseCompatibleStateImageBehavior = false;
            this.lvwShapeIcons.View = System.Windows.Forms.View.Details;
            this.lvwShapeIcons.Visible = false;
            // 
            // colShapeIconName
            // 
            this.colShapeIconName.Text = StringLookup.GetString(14688);
            this.colShapeIconName.Width = 150;
            // 
            // colShapeIconKey
            // 
            this.colShapeIconKey.Width = 0;
            // 
            // imlShapeIcons
            // 
            this.imlShapeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringLookup.GetString(7038))));
            this.imlShapeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imlShapeIcons.Images.SetKeyName(0, StringLookup.GetString(7086));
            this.imlShapeIcons.Images.SetKeyName(1, StringLookup.GetString(7122));
            this.imlShapeIcons.Images.SetKeyName(2, StringLookup.GetString(7150));
            this.imlShapeIcons.Images.SetKeyName(3, StringLookup.GetString(7186));
            this.imlShapeIcons.Images.SetKeyName(4, StringLookup.GetString(7208));
            this.imlShapeIcons.Images.SetKeyName(5, StringLookup.GetString(7228));
            this.imlShapeIcons.Images.SetKeyName(6, StringLookup.GetString(7256));
            this.imlShapeIcons.Images.SetKeyName(7, StringLookup.GetString(7284));
            this.imlShapeIcons.Images.SetKeyName(8, StringLookup.GetString(7306));
            this.imlShapeIcons.Images.SetKeyName(9, StringLookup.GetString(7324));
            this.imlShapeIcons.Images.SetKeyName(10, StringLookup.GetString(7352));
            this.imlShapeIcons.Images.SetKeyName(11, StringLookup.GetString(7380));
            this.imlShapeIcons.Images.SetKeyName(12, StringLookup.GetString(7414));
            this.imlShapeIcons.Images.SetKeyName(13, StringLookup.GetString(7448));
            this.imlShapeIcons.Images.SetKeyName(14, StringLookup.GetString(7482));
            this.imlShapeIcons.Images.SetKeyName(15, StringLookup.GetString(7516));
            this.imlShapeIcons.Images.SetKeyName(16, StringLookup.GetString(7550));
            this.imlShapeIcons.Images.SetKeyName(17, StringLookup.GetString(7584));
            this.imlShapeIcons.Images.SetKeyName(18, StringLookup.GetString(7612));
            this.imlShapeIcons.Images.SetKeyName(19, StringLookup.GetString(7654));
            this.imlShapeIcons.Images.SetKeyName(20, StringLookup.GetString(7682));
            this.imlShapeIcons.Images.SetKeyName(21, StringLookup.GetString(7718));
            this.imlShapeIcons.Images.SetKeyName(22, StringLookup.GetString(7740));
            this.imlShapeIcons.Images.SetKeyName(23, StringLookup.GetString(7764));
            this.imlShapeIcons.Images.SetKeyName(24, StringLookup.GetString(7786));
            this.imlShapeIcons.Images.SetKeyName(25, StringLookup.GetString(7810));
            this.imlShapeIcons.Images.SetKeyName(26, StringLookup.GetString(7840));
            this.imlShapeIcons.Images.SetKeyName(27, StringLookup.GetString(7876));
            this.imlShapeIcons.Images.SetKeyName(28, StringLookup.GetString(7900));
            this.imlShapeIcons.Images.SetKeyName(29, StringLookup.GetString(7926));
            this.imlShapeIcons.Images.SetKeyName(30, StringLookup.GetString(7954));
            this.imlShapeIcons.Images.SetKeyName(31, StringLookup.GetString(7980));
            this.imlShapeIcons.Images.SetKeyName(32, StringLookup.GetString(8004));
            this.imlShapeIcons.Images.SetKeyName(33, StringLookup.GetString(8040));
            this.imlShapeIcons.Images.SetKeyName(34, StringLookup.GetString(8072));
            this.imlShapeIcons.Images.SetKeyName(35, StringLookup.GetString(8096));
            this.imlShapeIcons.Images.SetKeyName(36, StringLookup.GetString(8114));
            this.imlShapeIcons.Images.SetKeyName(37, StringLookup.GetString(8140));
            this.imlShapeIcons.Images.SetKeyName(38, StringLookup.GetString(8162));
            this.imlShapeIcons.Images.SetKeyName(39, StringLookup.GetString(8196));
            this.imlShapeIcons.Images.SetKeyName(40, StringLookup.GetString(8230));
            this.imlShapeIcons.Images.SetKeyName(41, StringLookup.GetString(8250));
            this.imlShapeIcons.Images.SetKeyName(42, StringLookup.GetString(8286));
            this.imlShapeIcons.Images.SetKeyName(43, StringLookup.GetString(8306));
            this.imlShapeIcons.Images.SetKeyName(44, StringLookup.GetString(8326));
            this.imlShapeIcons.Images.SetKeyName(45, StringLookup.GetString(8348));
            this.imlShapeIcons.Images.SetKeyName(46, StringLookup.GetString(8376));
            this.imlShapeIcons.Images.SetKeyName(47, StringLookup.GetString(8402));
            this.imlShapeIcons.Images.SetKeyName(48, StringLookup.GetString(8430));
            this.imlShapeIcons.Images.SetKeyName(49, StringLookup.GetString(8460));
            this.imlShapeIcons.Images.SetKeyName(50, StringLookup.GetString(8484));
            this.imlShapeIcons.Images.SetKeyName(51, StringLookup.GetString(8514));
            // 
            // EditDataSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvwPinIcons);
            this.Controls.Add(this.lvwShapeIcons);
            this.Controls.Add(this.grpMarker);
            this.Controls.Add(this.grpDataSet);
            this.Name = StringLookup.GetString(14716);
            this.Size = new System.Drawing.Size(564, 237);
            this.Load += new System.EventHandler(EditDataSet_Load);
            this.grpMarker.ResumeLayout(false);
            this.grpMarker.PerformLayout();
            this.pnlClickOptions.ResumeLayout(false);
            this.pnlClickOptions.PerformLayout();
            this.grpDataSet.ResumeLayout(false);
            this.grpDataSet.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}

/*
 * Edits an ordered list of regions held in V_Items.Regions, with a checkbox that switches the
 * given shape layer on and off. Add commands build an entry with a default box and open it in a
 * modal rectangle dialog, and append it only when the dialog returns OK. Edit, copy, delete and
 * move act on the selected row, whose index is kept equal to the region's index. Each change calls
 * MarkChanged and then either rebuilds the list box from the regions or applies the same move to
 * both lists. V_Initializing blocks reentry while values are pushed into controls, so the checkbox
 * handler does not write back during LoadValues.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

#region Region list editor design
/// <summary>Editor for a list of regions</summary>
public sealed partial class RegionListEditor : EditorControl, IBorderPanel
{
    /// <summary>Components</summary>
    private IContainer components = null;
    /// <summary>Main panel</summary>
    private GroupBox pnlMain;
    /// <summary>Used</summary>
    private CheckBox chkUse;
    /// <summary>List</summary>
    private OwnerDrawListBox lstItem;
    /// <summary>Toolbar</summary>
    private CustomToolStrip tlap;
    /// <summary>Toolbar add</summary>
    private ToolStripDropDownButton tlbAdd;
    /// <summary>Menu add first type</summary>
    private ToolStripMenuItem mnuAddClear;
    /// <summary>Menu add second type</summary>
    private ToolStripMenuItem mnuAddClosed;
    /// <summary>Toolbar edit</summary>
    private ToolStripButton tlbEdit;
    /// <summary>Separator</summary>
    private ToolStripSeparator tlsp;
    /// <summary>Toolbar delete</summary>
    private ToolStripButton tlbDelete;
    /// <summary>Toolbar up</summary>
    private ToolStripButton tlbUp;
    /// <summary>Toolbar down</summary>
    private ToolStripButton tlbDown;
    /// <summary>Menu add third type</summary>
    private ToolStripMenuItem mnuAddEdit;
    /// <summary>Separator</summary>
    private ToolStripSeparator tlsp1;
    /// <summary>Menu add copy</summary>
    private ToolStripMenuItem mnuAddImage;

    /// <summary>Layer being edited</summary>
    private ShapeLayer V_Editor;
    /// <summary>Item list</summary>
    private ItemList V_Items;
    /// <summary>Is initializing</summary>
    private bool V_Initializing = false;

    /// <summary>Constructor</summary>
    public RegionListEditor(ShapeLayer editor, ItemList items)
    {
        // Handlers are attached after InitializeComponent has created the controls. The checkbox
        // handler is attached only after V_Editor is stored, because that handler writes to it.
        InitializeComponent();
        tlap.Renderer = new CustomToolStripRenderer();

        mnuAddClear.Click += new EventHandler(cw_AddClear);
        mnuAddClosed.Click += new EventHandler(cw_AddClosed);
        mnuAddEdit.Click += new EventHandler(cw_AddEdit);
        mnuAddImage.Click += new EventHandler(cw_AddCopy);

        tlbEdit.Click += new EventHandler(cw_EditSelected);
        tlbDelete.Click += new EventHandler(cw_Remove);
        tlbUp.Click += new EventHandler(cw_Up);
        tlbDown.Click += new EventHandler(cw_Down);

        // Double-clicking a row runs the same path as the Edit button.
        lstItem.MouseDoubleClick += new MouseEventHandler(cw_DoubleClick);

        V_Editor = editor;
        V_Items = items;

        chkUse.CheckedChanged += new EventHandler(cw_Use);
    }

    /// <summary>Dispose the used objects</summary>
    /// <param name="disposing">Managed objects too</param>
    protected override void Dispose(bool disposing)
    {
        // The components container is null unless designer components were added; base.Dispose
        // releases the child controls.
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>Initialize the component</summary>
    private void InitializeComponent()
    {
        pnlMain = new GroupBox();
        lstItem = new OwnerDrawListBox();
        tlap = new CustomToolStrip();
        tlbAdd = new ToolStripDropDownButton();
        mnuAddClear = new ToolStripMenuItem();
        mnuAddClosed = new ToolStripMenuItem();
        mnuAddEdit = new ToolStripMenuItem();
        tlsp1 = new ToolStripSeparator();
        mnuAddImage = new ToolStripMenuItem();
        tlbEdit = new ToolStripButton();
        tlsp = new ToolStripSeparator();
        tlbDelete = new ToolStripButton();
        tlbDown = new ToolStripButton();
        tlbUp = new ToolStripButton();
        chkUse = new CheckBox();

        pnlMain.SuspendLayout();
        tlap.SuspendLayout();
        SuspendLayout();
        pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pnlMain.Controls.Add(lstItem);
        pnlMain.Controls.Add(tlap);
        pnlMain.Location = new Point(1, 1);
        pnlMain.Name = StringResolver.Lookup(-97440805);
        pnlMain.Size = new Size(375, 265);
        pnlMain.TabIndex = 1;
        pnlMain.TabStop = false;
        lstItem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        lstItem.DrawMode = DrawMode.OwnerDrawFixed;
        lstItem.FormattingEnabled = true;
        lstItem.SetIndentSize(16);
        lstItem.ItemHeight = 16;
        lstItem.IntegralHeight = false;
        lstItem.Location = new Point(13, 52);
        lstItem.Name = StringResolver.Lookup(-97447607);
        lstItem.SetSelectedItem(null);
        lstItem.SetShowTreeLines(false);
        lstItem.Size = new Size(349, 198);
        lstItem.TabIndex = 11;
        tlap.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        tlap.AutoSize = false;
        tlap.Dock = DockStyle.None;
        tlap.GripStyle = ToolStripGripStyle.Hidden;
        tlap.Items.AddRange(new ToolStripItem[] { tlbAdd, tlbEdit, tlsp, tlbDelete, tlbDown, tlbUp });
        tlap.Location = new Point(13, 26);
        tlap.Name = StringResolver.Lookup(-97444038);
        tlap.Size = new Size(349, 25);
        tlap.TabIndex = 12;
        tlap.Text = StringResolver.Lookup(-97444038);
        tlbAdd.DropDownItems.AddRange(new ToolStripItem[] { mnuAddClear, mnuAddEdit, mnuAddClosed, tlsp1, mnuAddImage });
        tlbAdd.Image = IconResources.ajc();
        tlbAdd.ImageTransparentColor = Color.Magenta;
        tlbAdd.Name = StringResolver.Lookup(-97447560);
        tlbAdd.Size = new Size(55, 22);
        tlbAdd.Text = StringResolver.Lookup(-97447574);
        mnuAddClear.Image = IconResources.xy();
        mnuAddClear.Name = StringResolver.Lookup(-97447584);
        mnuAddClear.Size = new Size(227, 22);
        mnuAddClear.Text = StringResolver.Lookup(-97447543);
        mnuAddClosed.Image = IconResources.xw();
        mnuAddClosed.Name = StringResolver.Lookup(-97447425);
        mnuAddClosed.Size = new Size(227, 22);
        mnuAddClosed.Text = StringResolver.Lookup(-97447446);
        mnuAddEdit.Image = IconResources.xz();
        mnuAddEdit.Name = StringResolver.Lookup(-97447499);
        mnuAddEdit.Size = new Size(227, 22);
        mnuAddEdit.Text = StringResolver.Lookup(-97447463);
        tlsp1.Name = StringResolver.Lookup(-97447912);
        tlsp1.Size = new Size(224, 6);
        mnuAddImage.Image = IconResources.xv();
        mnuAddImage.Name = StringResolver.Lookup(-97447932);
        mnuAddImage.Size = new Size(227, 22);
        mnuAddImage.Text = StringResolver.Lookup(-97447886);
        tlbEdit.Image = IconResources.ye();
        tlbEdit.ImageTransparentColor = Color.Magenta;
        tlbEdit.Name = StringResolver.Lookup(-97447856);
        tlbEdit.Size = new Size(45, 22);
        tlbEdit.Text = StringResolver.Lookup(-97447871);
        tlsp.Name = StringResolver.Lookup(-97447818);
        tlsp.Size = new Size(6, 25);
        tlbDelete.Image = IconResources.yd();
        tlbDelete.ImageTransparentColor = Color.Magenta;
        tlbDelete.Name = StringResolver.Lookup(-97447839);
        tlbDelete.Size = new Size(23, 22);
        tlbDown.Alignment = ToolStripItemAlignment.Right;
        tlbDown.Image = IconResources.ym();
        tlbDown.ImageTransparentColor = Color.Magenta;
        tlbDown.Name = StringResolver.Lookup(-97447792);
        tlbDown.Size = new Size(23, 22);
        tlbUp.Alignment = ToolStripItemAlignment.Right;
        tlbUp.Image = IconResources.yn();
        tlbUp.ImageTransparentColor = Color.Magenta;
        tlbUp.Name = StringResolver.Lookup(-97447747);
        tlbUp.Size = new Size(23, 22);
        chkUse.AutoSize = true;
        chkUse.Location = new Point(14, 0);
        chkUse.Name = StringResolver.Lookup(-97442351);
        chkUse.Size = new Size(139, 17);
        chkUse.TabIndex = 0;
        chkUse.Text = StringResolver.Lookup(-97447764);
        chkUse.UseVisualStyleBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(chkUse);
        Controls.Add(pnlMain);
        Name = StringResolver.Lookup(-97447728);
        Size = new Size(376, 266);
        pnlMain.ResumeLayout(false);
        tlap.ResumeLayout(false);
        tlap.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>Load the values into the control</summary>
    public override void LoadValues()
    {
        // Setting chkUse.Checked raises CheckedChanged; with this flag set, cw_Use returns without
        // writing the value back or marking a change.
        if (V_Initializing) return;

        V_Initializing = true;
        chkUse.Checked = V_Editor.IsEnabled();
        pnlMain.Enabled = V_Editor.IsEnabled();

        // The change mark is cleared only after the controls reflect the layer, so loading does
        // not count as an edit.
        SetChanged(false);
        // The list is rebuilt so it shows the regions currently in V_Items.
        cw_UpdateDescription();

        V_Initializing = false;
    }

    /// <summary>Update the titles</summary>
    public void ApplyResources()
    {
        // Each second argument is the same text InitializeComponent assigned to that control.
        chkUse.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447688), StringResolver.Lookup(-97447764));

        tlbAdd.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447151), StringResolver.Lookup(-97447574));
        tlbAdd.ToolTipText = Localization.TextResources.Text2(StringResolver.Lookup(-97447136), StringResolver.Lookup(-97447055));
        mnuAddClear.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447011), StringResolver.Lookup(-97447543));
        mnuAddClosed.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447000), StringResolver.Lookup(-97447446));
        mnuAddEdit.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97446923), StringResolver.Lookup(-97447463));
        mnuAddImage.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447365), StringResolver.Lookup(-97447886));
        tlbEdit.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447349), StringResolver.Lookup(-97447871));
        tlbEdit.ToolTipText = Localization.TextResources.Text2(StringResolver.Lookup(-97447271), StringResolver.Lookup(-97447255));
        // Delete, up and down pass an empty default, matching InitializeComponent, which gives
        // these icon buttons no caption.
        tlbDelete.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97447217), string.Empty);
        tlbDelete.ToolTipText = Localization.TextResources.Text2(StringResolver.Lookup(-97448677), StringResolver.Lookup(-97448663));
        tlbUp.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97448627), string.Empty);
        tlbUp.ToolTipText = Localization.TextResources.Text2(StringResolver.Lookup(-97448551), StringResolver.Lookup(-97448537));
        tlbDown.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97448502), string.Empty);
        tlbDown.ToolTipText = Localization.TextResources.Text2(StringResolver.Lookup(-97448940), StringResolver.Lookup(-97448928));
    }

    /// <summary>Use the control</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_Use(object sender, EventArgs e)
    {
        // Returns when LoadValues is the one changing the checkbox.
        if (V_Initializing) return;

        V_Initializing = true;
        // The layer's enabled state follows the checkbox, and the list panel is enabled or
        // disabled with it.
        V_Editor.SetEnabled(chkUse.Checked);
        MarkChanged();

        pnlMain.Enabled = chkUse.Checked;
        V_Initializing = false;
    }

    /// <summary>Add a region of the first type</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_AddClear(object sender, EventArgs e)
    {
        RegionEntry sp = new RegionEntry();
        // The three add handlers differ only in Type (0, 1 or 2); all of them start with the box
        // from 0.2 to 0.8.
        sp.Type = 0;
        sp.X1 = 0.2;
        sp.Y1 = 0.2;
        sp.X2 = 0.8;
        sp.Y2 = 0.8;

        // The new entry is kept only if the dialog is confirmed; cancelling discards it without
        // marking a change.
        if (!cw_Edit(ref sp)) return;

        // Appending and then rebuilding keeps row indexes equal to region indexes. The rebuild
        // restores the previous selection index, so the new last row is not selected
        // automatically.
        V_Items.Regions.Add(sp);
        MarkChanged();
        cw_UpdateDescription();
    }

    /// <summary>Add a region of the second type</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_AddClosed(object sender, EventArgs e)
    {
        RegionEntry sp = new RegionEntry();
        sp.Type = 1;
        sp.X1 = 0.2;
        sp.Y1 = 0.2;
        sp.X2 = 0.8;
        sp.Y2 = 0.8;

        // Same flow as the first add command: discard on cancel, otherwise append and rebuild.
        if (!cw_Edit(ref sp)) return;

        V_Items.Regions.Add(sp);
        MarkChanged();
        cw_UpdateDescription();
    }

    /// <summary>Add a region of the third type</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_AddEdit(object sender, EventArgs e)
    {
        RegionEntry sp = new RegionEntry();
        sp.Type = 2;
        sp.X1 = 0.2;
        sp.Y1 = 0.2;
        sp.X2 = 0.8;
        sp.Y2 = 0.8;

        // Same flow again; only the Type assigned above differs.
        if (!cw_Edit(ref sp)) return;

        V_Items.Regions.Add(sp);
        MarkChanged();
        cw_UpdateDescription();
    }

    /// <summary>Add a copy of the selected region</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_AddCopy(object sender, EventArgs e)
    {
        // Copying needs a selected row; with none the command does nothing.
        if (lstItem.GetSelectedItem() == null) return;

        RegionEntry sp = (lstItem.GetSelectedItem() as RegionListItem).Region;
        RegionEntry newsp = new RegionEntry();
        string newname = Localization.TextResources.Text2(StringResolver.Lookup(-97448895), StringResolver.Lookup(-97448807));
        // The copy takes every field that ToString writes out by parsing that text into a fresh
        // entry.
        newsp.FromString(sp.ToString());
        // The copied name is replaced by a localized prefix, a fixed separator and the text
        // RegionListItem.aci returns for the source region.
        newsp.Name = newname + StringResolver.Lookup(-97436275) + RegionListItem.aci(sp);

        // Unlike the add commands, no dialog is shown; the copy is appended directly.
        V_Items.Regions.Add(newsp);
        MarkChanged();
        cw_UpdateDescription();
    }

    /// <summary>Edit the selected region</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_EditSelected(object sender, EventArgs e)
    {
        if (lstItem.GetSelectedItem() == null) return;

        RegionEntry sp = (lstItem.GetSelectedItem() as RegionListItem).Region;

        // On OK, cw_Edit has already written the dialog's shape and rectangle into sp, before the
        // change is marked and the list is rebuilt.
        if (!cw_Edit(ref sp)) return;

        MarkChanged();
        cw_UpdateDescription();
    }

    /// <summary>Remove current item</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_Remove(object sender, EventArgs e)
    {
        // The selected row index doubles as the region index; the bounds check also rejects no
        // selection (-1).
        int sel = lstItem.SelectedIndex;

        if (sel < 0 || sel >= V_Items.Regions.Count) return;

        // Both lists drop the same index so they stay aligned without a rebuild.
        V_Items.Regions.RemoveAt(sel);
        lstItem.Items.RemoveAt(sel);
        MarkChanged();

        // The selection moves to the row above the removed one, or stays at 0. Removing row 3 of 5
        // selects row 2, removing row 0 of 3 selects the new row 0, and removing the only row
        // leaves nothing selected.
        if ((sel - 1) >= 0) sel--;
        if (sel < lstItem.Items.Count) lstItem.SelectedIndex = sel;
    }

    /// <summary>Move up</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_Up(object sender, EventArgs e)
    {
        // Moving up takes the upper neighbour out and reinserts it one place lower; with sel 2,
        // the item at 1 moves to 2 and the selected item ends up at 1.
        int sel = lstItem.SelectedIndex;

        // Row 0 and no selection (-1) cannot move up.
        if (sel < 1) return;

        RegionEntry sp = V_Items.Regions[sel - 1];
        V_Items.Regions.RemoveAt(sel - 1);
        V_Items.Regions.Insert(sel, sp);
        MarkChanged();

        // The list box gets the identical swap so its rows keep matching the regions, and the
        // selection follows the moved item.
        RegionListItem item = (RegionListItem)lstItem.Items[sel - 1];
        lstItem.Items.RemoveAt(sel - 1);
        lstItem.Items.Insert(sel, item);
        lstItem.SelectedIndex = sel - 1;
    }

    /// <summary>Move down</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_Down(object sender, EventArgs e)
    {
        int sel = lstItem.SelectedIndex;

        // The last row and no selection cannot move down; the bound uses the list box count, which
        // is kept equal to the region count.
        if (sel < 0 || sel + 1 >= lstItem.Items.Count) return;

        // Here the selected item itself is removed and reinserted one place lower; sel 1 in a list
        // of four ends at index 2.
        RegionEntry sp = V_Items.Regions[sel];
        V_Items.Regions.RemoveAt(sel);
        V_Items.Regions.Insert(sel + 1, sp);
        MarkChanged();

        RegionListItem item = (RegionListItem)lstItem.Items[sel];
        lstItem.Items.RemoveAt(sel);
        lstItem.Items.Insert(sel + 1, item);
        // The selection follows the moved item to its new row.
        lstItem.SelectedIndex = sel + 1;
    }

    /// <summary>Edit</summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void cw_DoubleClick(object sender, MouseEventArgs e)
    {
        // Reuses the Edit button handler, so with no row selected a double-click does nothing.
        cw_EditSelected(this, null);
    }

    /// <summary>Update description</summary>
    private void cw_UpdateDescription()
    {
        // The previous selection is captured before Clear resets it. It is restored if still in
        // range, otherwise row 0 is selected; selection 4 with only 3 regions left selects row 0.
        int sel = lstItem.SelectedIndex;
        // BeginUpdate and EndUpdate suppress repainting while the rows are rebuilt one by one.
        lstItem.BeginUpdate();
        lstItem.Items.Clear();

        // Each region gets a new RegionListItem in list order, so row and region indexes match.
        foreach (RegionEntry sp in V_Items.Regions)
            lstItem.Items.Add(new RegionListItem(sp));

        if (lstItem.Items.Count > 0)
        {
            if (sel >= 0 && sel < lstItem.Items.Count)
                lstItem.SelectedIndex = sel;
            else
                lstItem.SelectedIndex = 0;
        }

        lstItem.EndUpdate();
    }

    /// <summary>Data edition</summary>
    /// <param name="portion">Item to edit</param>
    /// <returns>Apply changes</returns>
    private bool cw_Edit(ref RegionEntry portion)
    {
        // The host receives the entry's shape and the dialog a separate rectangle; results are
        // copied back only after OK.
        RegionEditorHost de = new RegionEditorHost();
        de.SetShape(portion);

        // The two corners are normalized whatever their order; X1 0.8, X2 0.2, Y1 0.2, Y2 0.8 give
        // left 0.2, top 0.2, width 0.6 and height 0.6.
        RectangleF R = new RectangleF((float)Math.Min(portion.X1, portion.X2), (float)Math.Min(portion.Y1, portion.Y2), (float)Math.Abs(portion.X2 - portion.X1), (float)Math.Abs(portion.Y2 - portion.Y1));
        RectangleDialog ccfg = new RectangleDialog();
        ccfg.SetRectangle(R);

        // The host's appearance group joins the dialog's control tracker, and the host's shape is
        // set as the painter drawn inside the rectangle.
        ccfg.GetControlTracker().Add(de.GetGroupAppearance());
        ccfg.SetRectPainter((IDrawable)de.GetShape());
        // The smallest rectangle the tracker allows is the unit square.
        ccfg.GetRectTracker().SetRectMin(new RectangleF(0f, 0f, 1f, 1f));

        // On cancel this returns false before anything is copied back.
        if (ccfg.ShowDialog() != DialogResult.OK) return false;

        // The shape's text form is parsed back first and the corners are then overwritten from the
        // dialog rectangle, so the dialog's rectangle wins. The corners come back normalized, with
        // X1/Y1 top-left and X2/Y2 bottom-right.
        portion.FromString(de.GetShape().ToString());
        portion.X1 = ccfg.GetRectangle().Left;
        portion.Y1 = ccfg.GetRectangle().Top;
        portion.X2 = ccfg.GetRectangle().Right;
        portion.Y2 = ccfg.GetRectangle().Bottom;
        return true;
    }

    /// <summary>List item showing a region</summary>
    private sealed partial class RegionListItem : OwnerDrawListBox.ListBoxItemBase
    {
        /// <summary>Region</summary>
        public RegionEntry Region;

        /// <summary>Constructor</summary>
        /// <param name="region">Region</param>
        public RegionListItem(RegionEntry region)
        {
            Region = region;
            // UpdateItemInfo runs only after Region is assigned, so anything it reads from this
            // item already sees the region.
            this.UpdateItemInfo();
        }
    }
}
#endregion

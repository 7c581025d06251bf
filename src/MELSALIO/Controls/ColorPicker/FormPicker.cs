/*
 * Runs a modal color dialog in which a preview label holds the current color, and the RGBA numeric
 * boxes and one palette control are kept in step with it. Each change source, whether the
 * SelectedColor setter, a numeric box or a palette event, writes the preview and then pushes the
 * new color to the other views. The m_bBusy flag is set while that happens, so the ValueChanged
 * and SelectedColorChanged events raised by those updates return early instead of echoing back.
 * The palettes are created once and stored as Tags on drop-down items. Choosing one swaps it in as
 * the panel's only child, which UpdatePalette then reads as Controls[0].
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MELSALIO.Controls.ColorPicker.Palettes;
using MELSALIO.Controls.ColorPicker.Controls;
using MELSALIO.Controls.ColorPicker.Classes;

namespace MELSALIO.Controls.ColorPicker
{
    /// <summary>
    /// Summary description for FormPicker.
    /// </summary>
    public class FormPicker : Form
    {
        /// <summary>
        /// True while one source is updating the others. Each handler checks it first, which keeps
        /// update loops from forming.
        /// </summary>
        private bool m_bBusy = false;

        private IContainer components;
        private Button buttonCancel;
        private Button buttonOK;
        private Label labelR;
        private NumericUpDown numericR;
        private NumericUpDown numericG;
        private Label labelG;
        private NumericUpDown numericB;
        private Label labelB;
        private NumericUpDown numericA;
        private Label labelA;
        private Label labelSeparator;
        private ColorLabel labelPreview;
        private System.Windows.Forms.ToolStrip tools;
        private System.Windows.Forms.ToolStripDropDownButton toolPalettes;
        private Panel panelPalettes;
        
        /// <summary>
        /// Get/Set the currently selected color
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return this.labelPreview.SelectedColor;
                }
            set
            {
                // The flag must be raised before the numeric boxes change, otherwise their
                // ValueChanged handler would rebuild the color from partially updated values.
                m_bBusy = true;
                this.labelPreview.SelectedColor = value;
                this.UpdateNumerics();
                this.UpdatePalette();
                m_bBusy = false;
                }
            }
        
        public FormPicker()
        {
            // The designer must create the controls first, because InitializePalettes fills the
            // toolPalettes drop-down it creates.
            this.InitializeComponent();

            this.InitializePalettes();

            this.tools.Renderer = new SystemRenderer();

            // These handlers are attached only after the designer has set the initial numeric
            // values, so those assignments do not fire them.
            this.numericR.ValueChanged += new EventHandler(numericRGBA_ValueChanged);
            this.numericG.ValueChanged += new EventHandler(numericRGBA_ValueChanged);
            this.numericB.ValueChanged += new EventHandler(numericRGBA_ValueChanged);
            this.numericA.ValueChanged += new EventHandler(numericRGBA_ValueChanged);

            this.buttonOK.Click += new EventHandler(buttonOK_Click);
            this.buttonCancel.Click += new EventHandler(buttonCancel_Click);

            }

        private void toolPalettes_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if ( e.ClickedItem == null || e.ClickedItem.Tag == null )
                return;

            try
            {
                foreach ( ToolStripMenuItem _Item in this.toolPalettes.DropDownItems )
                    _Item.Checked = (_Item == e.ClickedItem);

                PaletteBase _Palette = (PaletteBase)e.ClickedItem.Tag;

                // The palette is sized to the panel before it is added, and Fill then keeps it
                // matched to later resizes.
                _Palette.Bounds = this.panelPalettes.ClientRectangle;
                _Palette.Dock = DockStyle.Fill;

                // The new palette is added at the end, and the older children are removed from
                // index 0 until only it remains, leaving it at index 0 for UpdatePalette.
                this.panelPalettes.Controls.Add(_Palette);

                while ( this.panelPalettes.Controls.Count > 1 )
                    this.panelPalettes.Controls.RemoveAt(0);

                // A newly shown palette takes the current preview color, so switching palettes
                // keeps the chosen color.
                _Palette.SelectedColor = this.labelPreview.SelectedColor;
            }
            catch
            {
            }
        }

        private void numericRGBA_ValueChanged(object sender, EventArgs e)
        {
            if ( m_bBusy )
                return;

            m_bBusy = true;
            // FromArgb takes alpha first. Each box is limited to 0 through 255, so every component
            // is in range.
            this.labelPreview.SelectedColor = Color.FromArgb((int)this.numericA.Value, (int)this.numericR.Value, (int)this.numericG.Value, (int)this.numericB.Value);
            this.UpdatePalette();
            m_bBusy = false;
        }

        private void palette_SelectedColorChanged(object sender, System.EventArgs e)
        {
            if ( sender == null || !(sender is PaletteBase) )
                return;

            if ( m_bBusy )
                return;

            PaletteBase _Palette = (PaletteBase)sender;

            m_bBusy = true;
            // Palettes without alpha keep the alpha from numericA. For example, with A at 128 and
            // opaque red picked, the preview becomes (128, 255, 0, 0).
            if ( _Palette.SupportAlpha )
                this.labelPreview.SelectedColor = _Palette.SelectedColor;
            else
                this.labelPreview.SelectedColor = Color.FromArgb((int)this.numericA.Value, _Palette.SelectedColor);
            
            // The busy flag stays raised here, so the numeric changes made by UpdateNumerics do
            // not send the color back to the palette.
            this.UpdateNumerics();
            m_bBusy = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializePalettes()
        {
            this.toolPalettes.DropDownItems.Clear();
            this.InitializePaletteAdd(new HSVPicker());
            this.InitializePaletteAdd(new PhotoshopPicker());
            this.InitializePaletteAdd(new PaletteHex());
            this.InitializePaletteAdd(new ColorsKnown());
            this.InitializePaletteAdd(new ColorsSystem());
            this.InitializePaletteAdd(new ColorsConsole());
            this.toolPalettes.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(toolPalettes_DropDownItemClicked);

            // Simulates a click on the first entry so the HSVPicker is shown at startup. This
            // works only after every palette has been added and the handler wired.
            this.toolPalettes_DropDownItemClicked(this, new ToolStripItemClickedEventArgs(this.toolPalettes.DropDownItems[0]));
        }
        
        private void InitializePaletteAdd(PaletteBase oPalette)
        {
            System.Windows.Forms.ToolStripItem _Item = this.toolPalettes.DropDownItems.Add(oPalette.Title);
            oPalette.SelectedColorChanged += new System.EventHandler(this.palette_SelectedColorChanged);
            // The Tag links the menu entry to one palette instance, which is reused each time that
            // entry is chosen.
            _Item.Tag = (oPalette);
        }

        private void UpdateNumerics()
        {
            this.numericR.Value = this.labelPreview.SelectedColor.R;
            this.numericG.Value = this.labelPreview.SelectedColor.G;
            this.numericB.Value = this.labelPreview.SelectedColor.B;
            this.numericA.Value = this.labelPreview.SelectedColor.A;
        }

        private void UpdatePalette()
        {
            try
            {
                // There is no palette to update until one has been shown.
                if ( this.panelPalettes.Controls.Count < 1 )
                    return;

                PaletteBase _Palette = (PaletteBase)this.panelPalettes.Controls[0];

                _Palette.SelectedColor = this.labelPreview.SelectedColor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MELSALIO.Controls.ColorPicker.FormPicker));
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.labelR = new Label();
            this.numericR = new NumericUpDown();
            this.numericG = new NumericUpDown();
            this.labelG = new Label();
            this.numericB = new NumericUpDown();
            this.labelB = new Label();
            this.numericA = new NumericUpDown();
            this.labelA = new Label();
            this.labelSeparator = new Label();
            this.labelPreview = new ColorLabel();
            this.tools = new System.Windows.Forms.ToolStrip();
            this.toolPalettes = new System.Windows.Forms.ToolStripDropDownButton();
            this.panelPalettes = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericA)).BeginInit();
            this.tools.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonCancel.Location = new global::System.Drawing.Point(231, 182);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new global::System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonOK.Location = new global::System.Drawing.Point(150, 182);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new global::System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            //
            // labelR
            //
            this.labelR.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.labelR.AutoSize = true;
            this.labelR.Location = new global::System.Drawing.Point(235, 71);
            this.labelR.Name = "labelR";
            this.labelR.Size = new global::System.Drawing.Size(15, 13);
            this.labelR.TabIndex = 2;
            this.labelR.Text = "R";
            //
            // numericR
            //
            this.numericR.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.numericR.Location = new global::System.Drawing.Point(256, 69);
            this.numericR.Maximum = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            this.numericR.Name = "numericR";
            this.numericR.Size = new global::System.Drawing.Size(50, 20);
            this.numericR.TabIndex = 4;
            this.numericR.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericR.Value = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            //
            // numericG
            //
            this.numericG.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.numericG.Location = new global::System.Drawing.Point(256, 93);
            this.numericG.Maximum = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            this.numericG.Name = "numericG";
            this.numericG.Size = new global::System.Drawing.Size(50, 20);
            this.numericG.TabIndex = 6;
            this.numericG.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericG.Value = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            //
            // labelG
            //
            this.labelG.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.labelG.AutoSize = true;
            this.labelG.Location = new global::System.Drawing.Point(235, 95);
            this.labelG.Name = "labelG";
            this.labelG.Size = new global::System.Drawing.Size(15, 13);
            this.labelG.TabIndex = 5;
            this.labelG.Text = "G";
            //
            // numericB
            //
            this.numericB.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.numericB.Location = new global::System.Drawing.Point(256, 117);
            this.numericB.Maximum = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            this.numericB.Name = "numericB";
            this.numericB.Size = new global::System.Drawing.Size(50, 20);
            this.numericB.TabIndex = 8;
            this.numericB.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericB.Value = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            //
            // labelB
            //
            this.labelB.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.labelB.AutoSize = true;
            this.labelB.Location = new global::System.Drawing.Point(235, 119);
            this.labelB.Name = "labelB";
            this.labelB.Size = new global::System.Drawing.Size(14, 13);
            this.labelB.TabIndex = 7;
            this.labelB.Text = "B";
            //
            // numericA
            //
            this.numericA.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.numericA.Location = new global::System.Drawing.Point(256, 141);
            this.numericA.Maximum = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            this.numericA.Name = "numericA";
            this.numericA.Size = new global::System.Drawing.Size(50, 20);
            this.numericA.TabIndex = 10;
            this.numericA.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericA.Value = new global::System.Decimal(new global::System.Int32[] {
                            255,
                            0,
                            0,
                            0});
            //
            // labelA
            //
            this.labelA.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.labelA.AutoSize = true;
            this.labelA.Location = new global::System.Drawing.Point(235, 143);
            this.labelA.Name = "labelA";
            this.labelA.Size = new global::System.Drawing.Size(14, 13);
            this.labelA.TabIndex = 9;
            this.labelA.Text = "A";
            //
            // labelSeparator
            //
            this.labelSeparator.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelSeparator.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator.Location = new global::System.Drawing.Point(8, 171);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new global::System.Drawing.Size(298, 2);
            this.labelSeparator.TabIndex = 11;
            //
            // labelPreview
            //
            this.labelPreview.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.labelPreview.Border3DStyle = global::System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.labelPreview.Location = new global::System.Drawing.Point(238, 8);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.SelectedColor = global::System.Drawing.Color.Black;
            this.labelPreview.Size = new global::System.Drawing.Size(68, 50);
            this.labelPreview.TabIndex = 13;
            //
            // tools
            //
            this.tools.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tools.AutoSize = false;
            this.tools.Dock = global::System.Windows.Forms.DockStyle.None;
            this.tools.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tools.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                            this.toolPalettes});
            this.tools.Location = new global::System.Drawing.Point(10, 10);
            this.tools.Name = "tools";
            this.tools.Padding = new global::System.Windows.Forms.Padding(3, 1, 1, 1);
            this.tools.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.System;
            this.tools.Size = new global::System.Drawing.Size(219, 27);
            this.tools.TabIndex = 14;
            this.tools.Text = "toolStrip1";
            //
            // toolPalettes
            //
            this.toolPalettes.Image = ((global::System.Drawing.Image)(resources.GetObject("toolPalettes.Image")));
            this.toolPalettes.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolPalettes.Name = "toolPalettes";
            this.toolPalettes.Size = new global::System.Drawing.Size(75, 22);
            this.toolPalettes.Text = "Palettes";
            //
            // panelPalettes
            //
            this.panelPalettes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelPalettes.Location = new global::System.Drawing.Point(13, 46);
            this.panelPalettes.Name = "panelPalettes";
            this.panelPalettes.Size = new global::System.Drawing.Size(212, 115);
            this.panelPalettes.TabIndex = 15;
            //
            // FormPicker
            //
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(314, 213);
            this.Controls.Add(this.panelPalettes);
            this.Controls.Add(this.labelPreview);
            this.Controls.Add(this.tools);
            this.Controls.Add(this.numericR);
            this.Controls.Add(this.labelR);
            this.Controls.Add(this.labelG);
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.numericA);
            this.Controls.Add(this.numericG);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelB);
            this.Controls.Add(this.numericB);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Color";
            ((System.ComponentModel.ISupportInitialize)(this.numericR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericA)).EndInit();
            this.tools.ResumeLayout(false);
            this.tools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

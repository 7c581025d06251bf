/*
 * Settings panel for fading the desktop wallpaper with a color. It offers an enable box, a layout
 * list (horizontal, vertical, ellipse), a color, and two percentage fields whose meaning depends
 * on the layout. Control edits are written straight into the given SettingsEffectFader and the
 * plugin's Enabled flag, and FromOptions pushes those values back into the controls. Settings hold
 * fractions from 0 to 1 while the fields show percent, so each transfer multiplies or divides by
 * 100. FromOptions and the value handlers share m_bBusy, so control changes the code makes while
 * one of them runs are not written back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MELSALIO.Controls.ColorPicker;
using MELSALIO.Controls;



namespace MELSALIO.Plugins.EffectFader
{
    public class ConfigEffectFader : ConfigBase
    {
        private System.ComponentModel.IContainer components;



        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label labelValue1Title;
        private System.Windows.Forms.GroupBox groupSettings;
        private System.Windows.Forms.NumericUpDown numericValue1;
        private System.Windows.Forms.NumericUpDown numericValue2;
        private System.Windows.Forms.Label labelValue2Title;
        private System.Windows.Forms.Label labelValue1Percent;
        private System.Windows.Forms.Label labelValue2Percent;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.Label labelColor;
        private ControlPicker colorPicker;
        private System.Windows.Forms.ListView listViewType;

        /// <summary>
        /// Plugin and settings come from the caller and are edited in place; the panel keeps no
        /// copy of its own.
        /// </summary>
        private PluginEffectFader m_oPlugin;
        private SettingsEffectFader m_oSettings;
        /// <summary>
        /// Re-entrancy flag: every handler except listViewType_MouseUp returns at once while it is
        /// set. Any handler that proceeds sets it and clears it when done, so a control change made
        /// inside a handler does not trigger another handler's write.
        /// </summary>
        bool m_bBusy;



        #region - Component Designer generated code -

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelValue1Title = new System.Windows.Forms.Label();
            this.groupSettings = new System.Windows.Forms.GroupBox();
            this.listViewType = new System.Windows.Forms.ListView();
            this.colorPicker = new MELSALIO.Controls.ColorPicker.ControlPicker();
            this.labelValue1Percent = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.labelValue2Percent = new System.Windows.Forms.Label();
            this.numericValue2 = new System.Windows.Forms.NumericUpDown();
            this.labelValue2Title = new System.Windows.Forms.Label();
            this.numericValue1 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.groupSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue1)).BeginInit();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Select folder with images";
            // 
            // labelValue1Title
            // 
            this.labelValue1Title.AutoSize = true;
            this.labelValue1Title.Location = new System.Drawing.Point(10, 122);
            this.labelValue1Title.Name = "labelValue1Title";
            this.labelValue1Title.Size = new System.Drawing.Size(40, 13);
            this.labelValue1Title.TabIndex = 3;
            this.labelValue1Title.Text = "Value1";
            // 
            // groupSettings
            // 
            this.groupSettings.Anchor = ((AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
            this.groupSettings.Controls.Add(this.listViewType);
            this.groupSettings.Controls.Add(this.colorPicker);
            this.groupSettings.Controls.Add(this.labelValue1Percent);
            this.groupSettings.Controls.Add(this.labelColor);
            this.groupSettings.Controls.Add(this.labelValue2Percent);
            this.groupSettings.Controls.Add(this.numericValue2);
            this.groupSettings.Controls.Add(this.labelValue2Title);
            this.groupSettings.Controls.Add(this.numericValue1);
            this.groupSettings.Controls.Add(this.labelValue1Title);
            this.groupSettings.Location = new System.Drawing.Point(1, 1);
            this.groupSettings.Name = "groupSettings";
            this.groupSettings.Size = new System.Drawing.Size(375, 265);
            this.groupSettings.TabIndex = 1;
            this.groupSettings.TabStop = false;
            // 
            // listViewType
            // 
            this.listViewType.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
            this.listViewType.BackColor = System.Drawing.SystemColors.Window;
            this.listViewType.Location = new System.Drawing.Point(13, 26);
            this.listViewType.Name = "listViewType";
            this.listViewType.Scrollable = false;
            this.listViewType.Size = new System.Drawing.Size(349, 58);
            this.listViewType.TabIndex = 0;
            this.listViewType.UseCompatibleStateImageBehavior = false;
            // 
            // colorPicker
            // 
            this.colorPicker.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.colorPicker.Location = new System.Drawing.Point(80, 92);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.SelectedColor = System.Drawing.Color.Black;
            this.colorPicker.Size = new System.Drawing.Size(60, 22);
            this.colorPicker.TabIndex = 2;
            // 
            // labelValue1Percent
            // 
            this.labelValue1Percent.AutoSize = true;
            this.labelValue1Percent.Location = new System.Drawing.Point(146, 122);
            this.labelValue1Percent.Name = "labelValue1Percent";
            this.labelValue1Percent.Size = new System.Drawing.Size(15, 13);
            this.labelValue1Percent.TabIndex = 5;
            this.labelValue1Percent.Text = "%";
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(10, 94);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(31, 13);
            this.labelColor.TabIndex = 1;
            this.labelColor.Text = "Color";
            // 
            // labelValue2Percent
            // 
            this.labelValue2Percent.AutoSize = true;
            this.labelValue2Percent.Location = new System.Drawing.Point(146, 148);
            this.labelValue2Percent.Name = "labelValue2Percent";
            this.labelValue2Percent.Size = new System.Drawing.Size(15, 13);
            this.labelValue2Percent.TabIndex = 8;
            this.labelValue2Percent.Text = "%";
            // 
            // numericValue2
            // 
            this.numericValue2.DecimalPlaces = 2;
            this.numericValue2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericValue2.Location = new System.Drawing.Point(80, 146);
            this.numericValue2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericValue2.Name = "numericValue2";
            this.numericValue2.Size = new System.Drawing.Size(60, 20);
            this.numericValue2.TabIndex = 7;
            this.numericValue2.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labelValue2Title
            // 
            this.labelValue2Title.AutoSize = true;
            this.labelValue2Title.Location = new System.Drawing.Point(10, 148);
            this.labelValue2Title.Name = "labelValue2Title";
            this.labelValue2Title.Size = new System.Drawing.Size(40, 13);
            this.labelValue2Title.TabIndex = 6;
            this.labelValue2Title.Text = "Value2";
            // 
            // numericValue1
            // 
            this.numericValue1.DecimalPlaces = 2;
            this.numericValue1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericValue1.Location = new System.Drawing.Point(80, 120);
            this.numericValue1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericValue1.Name = "numericValue1";
            this.numericValue1.Size = new System.Drawing.Size(60, 20);
            this.numericValue1.TabIndex = 4;
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(14, 0);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(187, 17);
            this.checkBoxEnable.TabIndex = 0;
            this.checkBoxEnable.Text = "Fade desktop wallpaper with color";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // ConfigEffectFader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.groupSettings);
            this.Name = "ConfigEffectFader";
            this.Size = new System.Drawing.Size(376, 266);
            this.groupSettings.ResumeLayout(false);
            this.groupSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        #region - Construct object -

        public ConfigEffectFader(PluginEffectFader oPlugin, SettingsEffectFader oSettings)
        {
            InitializeComponent();

            // setup list
            InitializeList();

            // events
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            this.colorPicker.SelectedColorChanged += new EventHandler(this.colorPicker_SelectedColorChanged);
            this.numericValue1.ValueChanged += new EventHandler(this.numericValue1_ValueChanged);
            this.numericValue2.ValueChanged += new EventHandler(this.numericValue2_ValueChanged);


            m_oPlugin = oPlugin;
            m_oSettings = oSettings;
        }

        #endregion



        #region - Object methods -

        /// <summary>
        /// Pushes plugin and settings values into the controls. Adding the layout index raises
        /// SelectedIndexChanged while m_bBusy is set, so that handler is called once more at the
        /// end to show the layout's titles and values.
        /// </summary>
        public override void FromOptions()
        {
            // busy here?
            if (m_bBusy)
            {
                return;
            }
            m_bBusy = true;

            // get properties
            this.checkBoxEnable.Checked = m_oPlugin.Enabled;
            this.groupSettings.Enabled = m_oPlugin.Enabled;

            // Mono's Clear keeps items selected while the list has no handle yet.
            foreach (System.Windows.Forms.ListViewItem oItem in this.listViewType.Items) oItem.Selected = false;
            this.listViewType.SelectedIndices.Clear();
            // The stored Layout is used directly as an item index, so it has to lie within the
            // three items added by InitializeList.
            this.listViewType.SelectedIndices.Add(m_oSettings.Layout);

            this.colorPicker.SelectedColor = m_oSettings.Color;


            m_bBusy = false;
            listViewType_SelectedIndexChanged(this, EventArgs.Empty);
        }



        #endregion




        #region - Handlers -

        #region - Enable -

        private void checkBoxEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            // busy here?
            if (m_bBusy)
            {
                return;
            }
            m_bBusy = true;

            // update plugin
            m_oPlugin.Enabled = this.checkBoxEnable.Checked;
            // Disabling the group greys out the layout list, color and both value fields together
            // with the plugin.
            this.groupSettings.Enabled = this.checkBoxEnable.Checked;


            m_bBusy = false;
        }

        #endregion



        #region - Layout -

        private void listViewType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // busy here?
            if (m_bBusy)
            {
                return;
            }
            m_bBusy = true;


            // update
            if (this.listViewType.SelectedIndices.Count > 0)
            {
                // The selected item index becomes the layout, so the item order in InitializeList
                // must match the SettingsEffectFader layout constants. With nothing selected,
                // settings and fields are left as they are.
                m_oSettings.Layout = this.listViewType.SelectedIndices[0];
                if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutHorizontal)
                {
                    this.labelValue1Title.Text = "Left";
                    this.labelValue2Title.Text = "Right";
                    this.numericValue1.Minimum = 0;
                    this.numericValue1.Maximum = 99;
                    this.numericValue2.Minimum = 1;
                    this.numericValue2.Maximum = 100;
                    // Minimum and Maximum are set before Value, because assigning a value outside
                    // the current range throws; a full-size ellipse (Left 1, Right 0) is brought
                    // inside it.
                    this.numericValue1.Value = Math.Min(this.numericValue1.Maximum, (decimal)(100.0 * m_oSettings.Left));
                    this.numericValue2.Value = Math.Max(this.numericValue2.Minimum, (decimal)(100.0 * m_oSettings.Right));
                    // Horizontal uses only Left and Right, so the vertical extent is reset to the
                    // full height.
                    m_oSettings.Top = 0.0;
                    m_oSettings.Bottom = 1.0;
                }
                else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutVertical)
                {
                    this.labelValue1Title.Text = "Top";
                    this.labelValue2Title.Text = "Bottom";
                    this.numericValue1.Minimum = 0;
                    this.numericValue1.Maximum = 99;
                    this.numericValue2.Minimum = 1;
                    this.numericValue2.Maximum = 100;
                    this.numericValue1.Value = Math.Min(this.numericValue1.Maximum, (decimal)(100.0 * m_oSettings.Top));
                    this.numericValue2.Value = Math.Max(this.numericValue2.Minimum, (decimal)(100.0 * m_oSettings.Bottom));
                    // Vertical uses only Top and Bottom, so the horizontal span is reset to the
                    // full width.
                    m_oSettings.Left = 0.0;
                    m_oSettings.Right = 1.0;
                }
                else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutEllipse)
                {
                    // For the ellipse, Left stores the size and Top the fade, while Right and
                    // Bottom mirror them: a size of 30 % keeps Left 0.3 and Right 0.7.
                    this.labelValue1Title.Text = "Size";
                    this.labelValue2Title.Text = "Fade";
                    this.numericValue1.Minimum = 0;
                    // Unlike the 0–99 and 1–100 split of the edge layouts, both ellipse fields
                    // span 0–100.
                    this.numericValue1.Maximum = 100;
                    this.numericValue2.Minimum = 0;
                    this.numericValue2.Maximum = 100;
                    // No clamp is needed here because any stored fraction from 0 to 1 maps into
                    // the 0–100 range.
                    this.numericValue1.Value = (decimal)(100.0 * m_oSettings.Left);
                    this.numericValue2.Value = (decimal)(100.0 * m_oSettings.Top);
                    m_oSettings.Right = 1.0 - m_oSettings.Left;
                    m_oSettings.Bottom = 1.0 - m_oSettings.Top;
                }
            }


            m_bBusy = false;
        }

        private void listViewType_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // look for selected item
            if (this.listViewType.SelectedIndices.Count < 1)
            {
                // Clicking empty space in the list can clear the selection; reselecting the
                // current layout keeps one item chosen and raises SelectedIndexChanged, which
                // reapplies that layout.
                this.listViewType.SelectedIndices.Add(m_oSettings.Layout);
            }
        }

        #endregion



        #region - Color -

        private void colorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            // busy here
            if (m_bBusy)
            {
                return;
            }
            m_bBusy = true;

            // set new color
            m_oSettings.Color = this.colorPicker.SelectedColor;

            m_bBusy = false;
        }

        #endregion



        #region - Numeric -

        private void numericValue1_ValueChanged(object sender, EventArgs e)
        {
            // busy here?
            if (m_bBusy)
            {
                return;
            }
            m_bBusy = true;


            // update
            if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutHorizontal)
            {
                // handle
                if (this.numericValue1.Value >= this.numericValue2.Value)
                {
                    // Keeps the start strictly below the end. With the second field at 50 and the
                    // first raised to 50, the first drops to 50 minus one Increment, but not below
                    // 0. Its renewed ValueChanged returns early because m_bBusy is set.
                    this.numericValue1.Value = Math.Max(0, this.numericValue2.Value - this.numericValue2.Increment);
                }
                // The field shows percent, so 25.5 is stored as 0.255.
                m_oSettings.Left = (double)this.numericValue1.Value / 100.0;
                m_oSettings.Top = 0.0;
                m_oSettings.Bottom = 1.0;
            }
            else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutVertical)
            {
                // handle
                if (this.numericValue1.Value >= this.numericValue2.Value)
                {
                    this.numericValue1.Value = Math.Max(0, this.numericValue2.Value - this.numericValue2.Increment);
                }
                m_oSettings.Top = (double)this.numericValue1.Value / 100.0;
                m_oSettings.Left = 0.0;
                m_oSettings.Right = 1.0;
            }
            else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutEllipse)
            {
                // Ellipse: the first field is the size, and Right follows as 1 minus Left, so 40
                // gives Left 0.4 and Right 0.6.
                m_oSettings.Left = (double)this.numericValue1.Value / 100.0;
                m_oSettings.Right = 1.0 - m_oSettings.Left;
            }


            m_bBusy = false;
        }

        private void numericValue2_ValueChanged(object sender, EventArgs e)
        {
            // busy here?
            if (m_bBusy)
            {
                return;
            }
            m_bBusy = true;


            // update
            if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutHorizontal)
            {
                // handle
                if (this.numericValue2.Value <= this.numericValue1.Value)
                {
                    // Mirror of the first field's rule: with the first at 40 and the second
                    // lowered to 30, the second becomes 40 plus one Increment, capped at 100.
                    this.numericValue2.Value = Math.Min(100, this.numericValue1.Value + this.numericValue1.Increment);
                }
                m_oSettings.Right = (double)this.numericValue2.Value / 100.0;
                m_oSettings.Top = 0.0;
                m_oSettings.Bottom = 1.0;
            }
            else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutVertical)
            {
                // handle
                if (this.numericValue2.Value <= this.numericValue1.Value)
                {
                    this.numericValue2.Value = Math.Min(100, this.numericValue1.Value + this.numericValue1.Increment);
                }
                m_oSettings.Bottom = (double)this.numericValue2.Value / 100.0;
                m_oSettings.Left = 0.0;
                m_oSettings.Right = 1.0;
            }
            else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutEllipse)
            {
                // Ellipse: the second field is the fade, stored in Top, with Bottom kept as 1
                // minus Top.
                m_oSettings.Top = (double)this.numericValue2.Value / 100.0;
                m_oSettings.Bottom = 1.0 - m_oSettings.Top;
            }


            m_bBusy = false;
        }

        #endregion



        #region - Misc -

        private void InitializeList()
        {
            // image list
            ImageList imageList = new ImageList();
            // Images are added in the order of the items' ImageIndex values 0, 1 and 2.
            imageList.ImageSize = new Size(32, 32);
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageList.Images.Add(MELSALIO.Properties.Resources.FadeHorizontal32);
            imageList.Images.Add(MELSALIO.Properties.Resources.FadeVertical32);
            imageList.Images.Add(MELSALIO.Properties.Resources.FadeEllipse32);

            System.Windows.Forms.ListViewItem lvi1 = new System.Windows.Forms.ListViewItem("Horitontal");
            System.Windows.Forms.ListViewItem lvi2 = new System.Windows.Forms.ListViewItem("Vertical");
            System.Windows.Forms.ListViewItem lvi3 = new System.Windows.Forms.ListViewItem("Ellipse");
            lvi1.ImageIndex = 0;
            lvi2.ImageIndex = 1;
            lvi3.ImageIndex = 2;


            // style, events
            this.listViewType.SelectedIndexChanged += new System.EventHandler(this.listViewType_SelectedIndexChanged);
            // MouseUp reselects the layout after clicks that leave nothing selected; MultiSelect
            // off below keeps at most one layout selected.
            this.listViewType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewType_MouseUp);
            this.listViewType.LargeImageList = imageList;
            this.listViewType.BeginUpdate();
            // The chosen layout stays highlighted when the list loses focus.
            this.listViewType.HideSelection = false;
            this.listViewType.MultiSelect = false;
            this.listViewType.Items.Clear();
            this.listViewType.Items.Add(lvi1);
            this.listViewType.Items.Add(lvi2);
            this.listViewType.Items.Add(lvi3);
            this.listViewType.SelectedIndices.Clear();
            // Item 0 starts selected; FromOptions later replaces it with the stored layout.
            this.listViewType.SelectedIndices.Add(0);
            this.listViewType.EndUpdate();
        }

        #endregion

        #endregion
    }
}

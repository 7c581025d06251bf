/*
 * A settings panel for the clock plugin that connects its controls to a PluginPaintClock and a
 * SettingsPaintClock. FromOptions copies the current values into the controls, and each control's
 * change handler writes its one value back. The m_bBusy flag makes every handler return at once
 * while FromOptions is filling the controls, so the change events those assignments raise don't
 * write partial state back. The position is edited as a rectangle in fractions of the screen
 * through a separate dialog, because the small tracker is read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MELSALIO.Controls;
using MELSALIO.Controls.ColorPicker;
using MELSALIO.Controls.Tracking;
using MELSALIO.Controls.Tracking.Forms;
using MELSALIO.Controls.Tracking.Rect;

namespace MELSALIO.Plugins.PaintClock
{
    public partial class ConfigPaintClock : ConfigBase
    {
        #region Data
        /// <summary>
        /// plugin being configured
        /// </summary>
        private PluginPaintClock m_oPlugin;
        /// <summary>
        /// settings being configured
        /// </summary>
        private SettingsPaintClock m_oSettings;
        /// <summary>
        /// prevents reentrant updates
        /// </summary>
        private bool m_bBusy;
        #endregion


        #region Inner/Outer life cycle
        /// <summary>
        /// constructor
        /// </summary>
        public ConfigPaintClock(PluginPaintClock oPlugin, SettingsPaintClock oSettings)
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, so the designer's initial property
            // values raise none of them.
            checkBoxEnable.CheckedChanged += new EventHandler(checkBoxEnable_CheckedChanged);
            colorPicker.SelectedColorChanged += new EventHandler(colorPicker_SelectedColorChanged);
            checkInvertColors.CheckedChanged += new EventHandler(checkInvertColors_CheckedChanged);
            comboBoxType.SelectedIndexChanged += new EventHandler(comboBoxType_SelectedIndexChanged);
            trackLocation.ValueChanged += new EventHandler(trackLocation_ValueChanged);
            trackLocation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trackLocation_MouseClick);
            buttonLocation.Click += new EventHandler(buttonLocation_Click);

            // FromOptions and every handler dereference these two references, so they must not be
            // null.
            m_oPlugin = oPlugin;
            m_oSettings = oSettings;
        }
        #endregion


        #region Overrides

        /// <summary>
        /// sets plugin options into dialog
        /// </summary>
        public override void FromOptions()
        {
            // A call made while another update is running is ignored entirely.
            if (m_bBusy) return;
            m_bBusy = true;

            checkBoxEnable.Checked = m_oPlugin.Enabled;
            // The settings group is enabled only when the plugin is enabled, here and in
            // checkBoxEnable_CheckedChanged.
            groupSettings.Enabled = m_oPlugin.Enabled;

            // Only the first entry of the settings' color list is edited by this panel.
            colorPicker.SelectedColor = m_oSettings.Colors[0];
            checkInvertColors.Checked = m_oSettings.InvertColors;

            InitializeComboType();
            InitializeTracker();
                        
            // The flag is reset only on this normal path; an exception above would leave every
            // handler disabled.
            m_bBusy = false;
        }
        #endregion


        #region Event handling


        /// <summary>
        /// analog or digital clock enable checked changed
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bBusy) 
                return;
            m_bBusy = true;

            m_oPlugin.Enabled = checkBoxEnable.Checked;
            groupSettings.Enabled = checkBoxEnable.Checked;

            m_bBusy = false;
        }

        /// <summary>
        /// clock type changed
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bBusy)
                return;
            m_bBusy = true;

            // Besides the type, this also copies the enable checkbox into the plugin.
            m_oPlugin.Enabled = checkBoxEnable.Checked;
            // The type is stored as the item's display name, which InitializeComboType later looks
            // up with FindString.
            m_oSettings.Type = comboBoxType.Text;

            m_bBusy = false;
        }

        /// <summary>
        /// color changed
        /// </summary>
        private void colorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            if (m_bBusy)
                return;
            m_bBusy = true;

            // This writes into the settings' color list in place through the Colors indexer.
            m_oSettings.Colors[0] = colorPicker.SelectedColor;

            m_bBusy = false;
        }

        /// <summary>
        /// invert color checked changed
        /// </summary>
        private void checkInvertColors_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bBusy)
                return;
            m_bBusy = true;

            m_oSettings.InvertColors = checkInvertColors.Checked;

            m_bBusy = false;
        }
        

        /// <summary>
        /// location tracker value changed
        /// </summary>
        private void trackLocation_ValueChanged(object sender, EventArgs e)
        {
            if (m_bBusy)
                return;
            m_bBusy = true;

            // Edges are stored, not the size: Right and Bottom are Left plus Width and Top plus
            // Height, and InitializeTracker converts them back by subtracting.
            m_oSettings.Left = trackLocation.RectValue.Left;
            m_oSettings.Top = trackLocation.RectValue.Top;
            m_oSettings.Right = trackLocation.RectValue.Right;
            m_oSettings.Bottom = trackLocation.RectValue.Bottom;

            m_bBusy = false;
        }
        #endregion


        #region UI Event Handling

        /// <summary>
        /// mouse click on location tracker
        /// </summary>
        private void trackLocation_MouseClick(object sender, MouseEventArgs e)
        {
            // The tracker is read-only, so clicking it opens the same editing dialog as the
            // button.
            buttonLocation_Click(this, null);
        }

        /// <summary>
        /// button to edit location via dialog
        /// </summary>
        private void buttonLocation_Click(object sender, EventArgs e)
        {
            FormRectTracker oDialog = new FormRectTracker();
            // The dialog works on the same fractional rectangle the tracker holds.
            oDialog.RectPercent = trackLocation.RectValue;

            // Cancelling leaves the tracker and the settings unchanged.
            if (oDialog.ShowDialog() != DialogResult.OK)
                return;

            trackLocation.RectValue = oDialog.RectPercent;
            // The handler is called directly so the settings receive the new rectangle whether or
            // not assigning RectValue raises ValueChanged.
            trackLocation_ValueChanged(this, null);
        }
        #endregion


        #region Inner helpers

        /// <summary>
        /// initializes clock type selector with available options
        /// </summary>
        private void InitializeComboType()
        {
            comboBoxType.BeginUpdate();
            // DropDownList style allows only the listed clock types to be chosen.
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.Items.Clear();

            foreach (SettingsPaintClock.ClockType oType in m_oSettings.ClockTypes)
            {
                comboBoxType.Items.Add(oType.Name);
            }
            // FindString does a case-insensitive prefix match and returns -1 when nothing matches,
            // which leaves no item selected; the resulting event is ignored because m_bBusy is
            // set.
            comboBoxType.SelectedIndex = comboBoxType.FindString(m_oSettings.Type);

            comboBoxType.EndUpdate();
        }

        /// <summary>
        /// initializes location tracker
        /// </summary>
        private void InitializeTracker()
        {
            // work occurs in percents since screen size is unknown
            Rectangle oScreen = Screen.PrimaryScreen.Bounds;
            // The minimum size is 32 pixels of the primary screen expressed as a fraction; on a
            // 1920x1080 screen that is about 0.0167 by 0.0296.
            trackLocation.RectMin = new RectangleF(0, 0, (float)32 / oScreen.Width, (float)32 / oScreen.Height);
            trackLocation.RectMax = new RectangleF(0, 0, 1, 1);
            // The settings hold edges, so width and height are derived here, for example Right 0.9
            // minus Left 0.6 gives 0.3.
            trackLocation.RectValue = new RectangleF
            (
                    (float)m_oSettings.Left, (float)m_oSettings.Top,
                    (float)(m_oSettings.Right - m_oSettings.Left),
                    (float)(m_oSettings.Bottom - m_oSettings.Top)
            );
            // Direct edits on the tracker are disabled, so changes come only through the dialog.
            trackLocation.ReadOnly = true; 
            trackLocation.ShowSizes = false;

            // update width to display square according to screen resolution
            SuspendLayout();
            // The gap to the button is measured before the resize so the button can be moved to
            // keep it.
            int nSpacer = this.buttonLocation.Left - trackLocation.Right;
            // The width follows the screen's aspect ratio, and multiplying before dividing limits
            // integer truncation; for example, a height of 68 on 1920x1080 gives 68*1920/1080 =
            // 120.
            trackLocation.Width = trackLocation.Height * oScreen.Width / oScreen.Height;
            buttonLocation.Left = trackLocation.Right + nSpacer;
            ResumeLayout(true);
        }
        #endregion
    }
}

/*
 * Paints a calendar onto the wallpaper inside a rectangle given as fractions of the drawing
 * surface. Settings are loaded from and saved to one options group under fixed keys, then pushed
 * into the config panel. That panel is built around the same settings object, so its edits reach
 * drawing directly. NeedUpdate asks for a redraw once the minute changes, and Draw scales the
 * fractions to pixels and hands the rectangle and current time to the settings object's Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MELSALIO.Classes;
using MELSALIO.Classes.Options;
using MELSALIO.Controls.ColorPicker;
using MELSALIO.Controls;



namespace MELSALIO.Plugins.PaintCalendar
{
    public class PluginPaintCalendar : PluginBase
    {
        private ConfigPaintCalendar m_oConfig;
        private SettingsPaintCalendar m_oSettings = new SettingsPaintCalendar();

        /// <summary>
        /// Minute of the hour at the last NeedUpdate that returned true; -1 never matches, so the
        /// first call returns true.
        /// </summary>
        private int m_nPreviousUpdateMinute = -1;



        #region - Construct object -

        public PluginPaintCalendar(PluginManager oManager)
            : base(oManager)
        {
            m_sName = "Paint Calendar";
            m_oImage = MELSALIO.Properties.Resources.Calendar16;
            m_bEnabled = true;
            m_sOptionsGroup = "PaintCalendar";
            m_nUpdateInterval = 1000;

            // The settings field initializer has run by now, so the panel gets the same instance
            // the plugin draws from.
            m_oConfig = new ConfigPaintCalendar(this, m_oSettings);
        }

        #endregion



        #region - System methods -

        public override ConfigBase ConfigControl
        {
            get
            {
                return m_oConfig;
            }
        }

        public override void FromOptions(FileBase oOptions)
        {
            // from options
            base.FromOptions(oOptions);

            // get settings
            m_oSettings.FontName = oOptions.GetValue(m_sOptionsGroup, "FontName", m_oSettings.FontName);
            m_oSettings.Left = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Left", ""), m_oSettings.Left);
            m_oSettings.Top = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Top", ""), m_oSettings.Top);
            m_oSettings.Right = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Right", ""), m_oSettings.Right);
            m_oSettings.Bottom = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Bottom", ""), m_oSettings.Bottom);
            m_oSettings.ColorsDate.FromString(oOptions.GetValue(m_sOptionsGroup, "ColorsDate", ""));
            m_oSettings.ColorsDays.FromString(oOptions.GetValue(m_sOptionsGroup, "ColorsDays", ""));
            m_oSettings.ColorsNumbers.FromString(oOptions.GetValue(m_sOptionsGroup, "ColorsNumbers", ""));
            m_oSettings.ColorsNow.FromString(oOptions.GetValue(m_sOptionsGroup, "ColorsNow", ""));


            // get config
            m_oConfig.FromOptions();
        }

        public override void ToOptions(FileBase oOptions)
        {
            // to options
            base.ToOptions(oOptions);

            // set settings
            oOptions.SetValue(m_sOptionsGroup, "FontName", m_oSettings.FontName);
            // Keys and conversions mirror FromOptions; a key renamed in only one of the two
            // methods is not read back on the next load.
            oOptions.SetValue(m_sOptionsGroup, "Left", Strings.FromDouble(m_oSettings.Left));
            oOptions.SetValue(m_sOptionsGroup, "Top", Strings.FromDouble(m_oSettings.Top));
            oOptions.SetValue(m_sOptionsGroup, "Right", Strings.FromDouble(m_oSettings.Right));
            oOptions.SetValue(m_sOptionsGroup, "Bottom", Strings.FromDouble(m_oSettings.Bottom));
            oOptions.SetValue(m_sOptionsGroup, "ColorsDate", m_oSettings.ColorsDate.ToString());
            oOptions.SetValue(m_sOptionsGroup, "ColorsDays", m_oSettings.ColorsDays.ToString());
            oOptions.SetValue(m_sOptionsGroup, "ColorsNumbers", m_oSettings.ColorsNumbers.ToString());
            oOptions.SetValue(m_sOptionsGroup, "ColorsNow", m_oSettings.ColorsNow.ToString());
        }

        public override bool NeedUpdate()
        {
            // Only the minute of the hour is compared. Two calls exactly an hour apart, with none
            // in between, therefore match and return false.
            if (m_nPreviousUpdateMinute == System.DateTime.Now.Minute)
            {
                return false;
            }
            m_nPreviousUpdateMinute = System.DateTime.Now.Minute;

            return true;
        }

        public override void Update()
        {
            // enabled here?
            if (!m_bEnabled)
            {
                return;
            }

            // all is ok
            m_nPreviousUpdateTime = System.DateTime.Now.Ticks;
        }

        /// <summary>
        /// Any exception from scaling or drawing is caught and dropped inside this method. The
        /// antialias mode set on oGraphics is left in place afterwards.
        /// </summary>
        public override void Draw(Graphics oGraphics, int nWidth, int nHeight)
        {
            // enabled here?
            if (!m_bEnabled)
            {
                return;
            }

            // draw
            try
            {
                // smoothing
                oGraphics.SmoothingMode = SmoothingMode.AntiAlias;

                // size
                float nL = (float)(m_oSettings.Left * nWidth);
                // Fractions scale to pixels: Left 0.25 and Right 0.75 on a 1920-wide surface give
                // x 480 and a width of 960.
                float nR = (float)(m_oSettings.Right * nWidth);
                float nT = (float)(m_oSettings.Top * nHeight);
                float nB = (float)(m_oSettings.Bottom * nHeight);

                // draw calendar
                m_oSettings.Draw(oGraphics, new RectangleF(nL, nT, nR - nL, nB - nT), System.DateTime.Now);
            }
            catch
            {
            }
        }

        #endregion
    }
}

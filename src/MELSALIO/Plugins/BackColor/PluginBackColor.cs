/*
 * A plugin that fills the whole wallpaper with one brush. The brush type and two colours are kept
 * in a settings object shared with its config control and stored in the BackColor options group.
 */
using MELSALIO.Classes.Options;
using System.Drawing;
using static MELSALIO.Classes.Rendering.Paint;
using MELSALIO.Classes;
using MELSALIO.Properties;
using MELSALIO.Controls;

namespace MELSALIO.Plugins.BackColor
{
    public class PluginBackColor : PluginBase
    {
        public override ConfigBase ConfigControl
        {
            get { return m_oConfig; }
        }



        private ConfigBackColor m_oConfig;
        private SettingsBackColor m_oSettings = new SettingsBackColor();

        public PluginBackColor(PluginManager oManager)
            : base(oManager)
        {
            m_sName = "Background";
            m_oImage = Resources.Color16;
            m_bEnabled = true;
            m_sOptionsGroup = "BackColor";
            m_nUpdateInterval = -1;

            // The config control gets the same settings object the plugin draws from.
            m_oConfig = new ConfigBackColor(this, m_oSettings);
        }

        public override void FromOptions(FileBase oOptions)
        {
            base.FromOptions(oOptions);

            // Settings are read after the base options, and the config control is refreshed only
            // after all three are loaded.
            m_oSettings.BrushType   = Strings.ToInt   (oOptions.GetValue(m_sOptionsGroup, "BrushType",   ""), m_oSettings.BrushType);
            m_oSettings.BrushColor1 = Strings.ToColor (oOptions.GetValue(m_sOptionsGroup, "BrushColor1", ""), m_oSettings.BrushColor1);
            m_oSettings.BrushColor2 = Strings.ToColor (oOptions.GetValue(m_sOptionsGroup, "BrushColor2", ""), m_oSettings.BrushColor2);

            m_oConfig.FromOptions();
        }

        public override void ToOptions(FileBase oOptions)
        {
            base.ToOptions(oOptions);

            oOptions.SetValue(m_sOptionsGroup, "BrushType",   Strings.FromInt   (m_oSettings.BrushType));
            oOptions.SetValue(m_sOptionsGroup, "BrushColor1", Strings.FromColor (m_oSettings.BrushColor1, true));
            oOptions.SetValue(m_sOptionsGroup, "BrushColor2", Strings.FromColor (m_oSettings.BrushColor2, true));
        }

        public override void Draw(System.Drawing.Graphics oGraphics, int nWidth, int nHeight)
        {
            // A disabled plugin draws nothing.
            if (m_bEnabled == false) { return; }

            try
            {
                Rectangle oBounds = new Rectangle(0, 0, nWidth, nHeight);
                // The stored int is cast to BrushStyles, PenStyles.None skips the outline, and the
                // bounds span the whole image size given by the caller. Any drawing error is
                // swallowed.
                Main.DrawRectangle(oGraphics, oBounds, PenStyles.None, Color.Transparent, (BrushStyles)m_oSettings.BrushType, m_oSettings.BrushColor1, m_oSettings.BrushColor2, 0);
            }
            catch
            {
            }
        }
    }
}

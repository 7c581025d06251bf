/*
 * Clock plugin that keeps its settings in the PaintClock options group and asks for a redraw once
 * per clock minute. It paints the clock through the settings' Painter, into a region given as
 * fractions of the target size. FromOptions and ToOptions carry the settings both ways, with the
 * color list stored as one '|'-joined string. The configuration control is built on the same
 * SettingsPaintClock instance, so its edits and the plugin's reads share one object.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MELSALIO.Classes.Options;
using MELSALIO.Classes;

namespace MELSALIO.Plugins.PaintClock
{
	public class PluginPaintClock : PluginBase
	{
		private ConfigPaintClock m_oConfig = null;
		private SettingsPaintClock m_oSettings = new SettingsPaintClock();
		private int m_nPreviousUpdateMinute = -1;

		public PluginPaintClock(PluginManager oManager)
			: base(oManager)
		{
			// Состояние плагина

			m_sName = "Paint Clock";
			m_oImage = Properties.Resources.Clock16;

			m_bEnabled = true;

			m_sOptionsGroup = "PaintClock";
			m_nUpdateInterval = 1000;

			m_oConfig = new ConfigPaintClock(this, m_oSettings);
		}

		// Свойства

		public override Controls.ConfigBase ConfigControl
		{
			get { return m_oConfig; }
		}

		// Основные функции

		public override void FromOptions(FileBase oOptions)
		{
			// Each value falls back to its current setting when missing or unreadable, so the
			// defaults are whatever SettingsPaintClock starts with.
			base.FromOptions(oOptions);

			m_oSettings.Type = oOptions.GetValue(m_sOptionsGroup, "Type", m_oSettings.Type);
			m_oSettings.Left = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Left", ""), m_oSettings.Left);
			m_oSettings.Top = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Top", ""), m_oSettings.Top);
			m_oSettings.Right = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Right", ""), m_oSettings.Right);
			m_oSettings.Bottom = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Bottom", ""), m_oSettings.Bottom);
			m_oSettings.InvertColors = Strings.ToBool(oOptions.GetValue(m_sOptionsGroup, "InvertColors", ""), m_oSettings.InvertColors);

			m_oSettings.Colors.Clear();
			string sColors = oOptions.GetValue(m_sOptionsGroup, "Colors", "");
			// Splitting an empty string yields one empty entry, which ToColor turns into black, so
			// Colors holds at least one entry after loading. Any unreadable entry also becomes
			// black.
			string[] oColors = sColors.Split('|');
			if (oColors != null)
			{
				foreach (string sColor in oColors)
				{
					m_oSettings.Colors.Add(Strings.ToColor(sColor, Color.Black));
				}
			}

			// Runs last, so the configuration control shows the values just loaded.
			this.m_oConfig.FromOptions();
		}

		public override void ToOptions(FileBase oOptions)
		{
			base.ToOptions(oOptions);

			oOptions.SetValue(m_sOptionsGroup, "Type", m_oSettings.Type);
			oOptions.SetValue(m_sOptionsGroup, "Left", Strings.FromDouble(m_oSettings.Left));
			oOptions.SetValue(m_sOptionsGroup, "Top", Strings.FromDouble(m_oSettings.Top));
			oOptions.SetValue(m_sOptionsGroup, "Right", Strings.FromDouble(m_oSettings.Right));
			oOptions.SetValue(m_sOptionsGroup, "Bottom", Strings.FromDouble(m_oSettings.Bottom));
			oOptions.SetValue(m_sOptionsGroup, "InvertColors", Strings.FromBool(m_oSettings.InvertColors));

			string sColors = "";
			foreach (Color oColor in m_oSettings.Colors)
			{
				if (sColors.Length > 0)
				{
					sColors += "|";
				}
				// Colors are written in the #AARRGGBB form and joined with '|'.
				sColors += Strings.FromColor(oColor, true);
			}
			oOptions.SetValue(m_sOptionsGroup, "Colors", sColors);
		}

		public override bool NeedUpdate()
		{
			// Only the minute field is compared. Because the field starts at -1, the first call
			// returns true, as does each later call in a new minute, and the call records that
			// minute.
			if (this.m_nPreviousUpdateMinute == DateTime.Now.Minute)
			{
				return false;
			}
			this.m_nPreviousUpdateMinute = DateTime.Now.Minute;
			return true;
		}

		public override void Update()
		{
			if (!m_bEnabled)
			{
				return;
			}

			m_nPreviousUpdateTime = DateTime.Now.Ticks;
		}

		public override void Draw(Graphics oGraphics, int nWidth, int nHeight)
		{
			if (!m_bEnabled && m_oSettings.Painter != null)
			{
				return;
			}

			try
			{
				oGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				// Settings hold fractions of the drawing size: Left 0.1 and Right 0.9 on a 200
				// pixel width give a clock area from x 20 to 180, 160 wide.
				float fL = (float)(m_oSettings.Left * nWidth);
				float fR = (float)(m_oSettings.Right * nWidth);
				float fT = (float)(m_oSettings.Top * nHeight);
				float fB = (float)(m_oSettings.Bottom * nHeight);

				// Only the first color is passed to the painter. The catch swallows any failure,
				// so a missing painter or color leaves the frame without a clock.
				m_oSettings.Painter.Draw(oGraphics, new RectangleF(fL, fT, fR - fL, fB - fT), DateTime.Now, m_oSettings.Colors[0], m_oSettings.InvertColors);
			}
			catch
			{
			}
		}
	}
}

/*
 * Paints a colour fade effect over a width-by-height area and stores its settings in the
 * "EffectFader" options group. FromOptions reads each setting, passing the current value as the
 * fallback, then calls the config control's FromOptions; ToOptions writes the same keys. Draw
 * picks a layout: horizontal and vertical both use DrawSide, which fades in from the edges and
 * corners, and the ellipse layout uses DrawEllipse, which fades around a centred circle. Left,
 * Top, Right and Bottom are multiplied by the width and height to get pixel positions. Any
 * exception during drawing is swallowed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using MELSALIO.Classes.Options;
using MELSALIO.Properties;
using MELSALIO.Classes;
using MELSALIO.Controls;

namespace MELSALIO.Plugins.EffectFader
{
	public class PluginEffectFader : PluginBase
	{
		private ConfigEffectFader m_oConfig;
		/// <summary>
		/// This same settings object is passed to the config control in the constructor.
		/// </summary>
		private SettingsEffectFader m_oSettings = new SettingsEffectFader();


		public PluginEffectFader(PluginManager oManager) : base(oManager)
		{
			m_sName = "Color Fader";
			m_oImage = Resources.Gradient16;

			m_bEnabled = true;
			m_sOptionsGroup = "EffectFader";
			// An interval of -1 makes PluginBase.NeedUpdate return false, so this plugin never
			// asks for periodic updates.
			m_nUpdateInterval = -1;

			m_oConfig = new ConfigEffectFader(this, m_oSettings);
		}

		public override ConfigBase ConfigControl
		{
			get { return m_oConfig; }
		}

		public override void FromOptions(FileBase oOptions)
		{
			base.FromOptions(oOptions);

			// Each value is read with the current setting as its fallback.
			m_oSettings.Layout = Strings.ToInt(oOptions.GetValue(m_sOptionsGroup, "Layout", ""), m_oSettings.Layout);
			m_oSettings.Left = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Left", ""), m_oSettings.Left);
			m_oSettings.Top = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Top", ""), m_oSettings.Top);
			m_oSettings.Right = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Right", ""), m_oSettings.Right);
			m_oSettings.Bottom = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Bottom", ""), m_oSettings.Bottom);
			m_oSettings.Color = Strings.ToColor(oOptions.GetValue(m_sOptionsGroup, "Color", ""), m_oSettings.Color);

			// This runs last, after every setting has been read.
			m_oConfig.FromOptions();
		}

		public override void ToOptions(FileBase oOptions)
		{
			base.ToOptions(oOptions);

			oOptions.SetValue(m_sOptionsGroup, "Layout", Strings.FromInt(m_oSettings.Layout));
			oOptions.SetValue(m_sOptionsGroup, "Left", Strings.FromDouble(m_oSettings.Left));
			oOptions.SetValue(m_sOptionsGroup, "Top", Strings.FromDouble(m_oSettings.Top));
			oOptions.SetValue(m_sOptionsGroup, "Right", Strings.FromDouble(m_oSettings.Right));
			oOptions.SetValue(m_sOptionsGroup, "Bottom", Strings.FromDouble(m_oSettings.Bottom));
			oOptions.SetValue(m_sOptionsGroup, "Color", Strings.FromColor(m_oSettings.Color, true));
		}

		public override void Draw(Graphics oGraphics, int nWidth, int nHeight)
		{
			// A disabled plugin draws nothing.
			if (!m_bEnabled) return;

			// An exception here stops drawing for this frame without being reported.
			try
			{
				if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutHorizontal || m_oSettings.Layout == SettingsEffectFader.c_nLayoutVertical)
					DrawSide(oGraphics, nWidth, nHeight);
				else if (m_oSettings.Layout == SettingsEffectFader.c_nLayoutEllipse)
					DrawEllipse(oGraphics, nWidth, nHeight);
			}
			catch { }
		}

		private void DrawSide(Graphics oGraphics, int nWidth, int nHeight)
		{
			// Example with 800×600, Left 0.1, Right 0.9, Top 0.1 and Bottom 0.9: the pixel bounds
			// are 80, 720, 60 and 540. This gives eight border cells around a centre rectangle
			// that is left unpainted.
			int nLeft = (int)(m_oSettings.Left * nWidth);
			int nRight = (int)(m_oSettings.Right * nWidth);
			int nTop = (int)(m_oSettings.Top * nHeight);
			int nBottom = (int)(m_oSettings.Bottom * nHeight);

			Rectangle oRectTopLeft = new Rectangle(0, 0, nLeft, nTop);
			Rectangle oRectTopCenter = new Rectangle(nLeft, 0, nRight - nLeft, nTop);
			Rectangle oRectTopRight = new Rectangle(nRight, 0, nWidth - nRight, nTop);
			Rectangle oRectCenterRight = new Rectangle(nRight, nTop, nWidth - nRight, nBottom - nTop);
			Rectangle oRectBottomRight = new Rectangle(nRight, nBottom, nWidth - nRight, nHeight - nBottom);
			Rectangle oRectBottomCenter = new Rectangle(nLeft, nBottom, nRight - nLeft, nHeight - nBottom);
			Rectangle oRectBottomLeft = new Rectangle(0, nBottom, nLeft, nHeight - nBottom);
			Rectangle oRectCenterLeft = new Rectangle(0, nTop, nLeft, nBottom - nTop);

			// Each edge strip gets a linear gradient from Color at the outer edge to transparent
			// toward the centre. Vertical mode goes from the first colour at the top to the second
			// at the bottom, and Horizontal goes from left to right. Strips with no width or
			// height are skipped.
			if (oRectTopCenter.Width > 0 && oRectTopCenter.Height > 0)
			{
				LinearGradientBrush oBrush = new LinearGradientBrush(oRectTopCenter, m_oSettings.Color, Color.Transparent, LinearGradientMode.Vertical);
				oGraphics.FillRectangle(oBrush, oRectTopCenter);
				oBrush.Dispose();
			}

			if (oRectCenterRight.Width > 0 && oRectCenterRight.Height > 0)
			{
				LinearGradientBrush oBrush = new LinearGradientBrush(oRectCenterRight, Color.Transparent, m_oSettings.Color, LinearGradientMode.Horizontal);
				oGraphics.FillRectangle(oBrush, oRectCenterRight);
				oBrush.Dispose();
			}

			if (oRectBottomCenter.Width > 0 && oRectBottomCenter.Height > 0)
			{
				LinearGradientBrush oBrush = new LinearGradientBrush(oRectBottomCenter, Color.Transparent, m_oSettings.Color, LinearGradientMode.Vertical);
				oGraphics.FillRectangle(oBrush, oRectBottomCenter);
				oBrush.Dispose();
			}

			if (oRectCenterLeft.Width > 0 && oRectCenterLeft.Height > 0)
			{
				LinearGradientBrush oBrush = new LinearGradientBrush(oRectCenterLeft, m_oSettings.Color, Color.Transparent, LinearGradientMode.Horizontal);
				oGraphics.FillRectangle(oBrush, oRectCenterLeft);
				oBrush.Dispose();
			}

			// Each corner uses an ellipse twice the cell's size whose centre lies on the cell's
			// inner corner. A path gradient runs from transparent at that corner to Color on the
			// ellipse edge. The part of the cell outside the ellipse is filled with solid Color
			// through a region that excludes the path. Example: an 80×60 top-left cell gives the
			// ellipse (0, 0, 160, 120) centred at (80, 60).
			if (oRectTopLeft.Width > 0 && oRectTopLeft.Height > 0)
			{
				GraphicsPath oPath = new GraphicsPath();
				oPath.AddEllipse(oRectTopLeft.Left, oRectTopLeft.Top, oRectTopLeft.Width * 2, oRectTopLeft.Height * 2);
				PathGradientBrush oBrush = new PathGradientBrush(oPath);
				oBrush.SurroundColors = new Color[] { m_oSettings.Color };
				oBrush.CenterColor = Color.Transparent;
				oBrush.CenterPoint = new PointF(oRectTopLeft.Right, oRectTopLeft.Bottom);
				oGraphics.FillRectangle(oBrush, oRectTopLeft);
				Region oRegion = new Region(oRectTopLeft);
				oRegion.Exclude(oPath);
				oGraphics.FillRegion(new SolidBrush(m_oSettings.Color), oRegion);
			}
			if (oRectTopRight.Width > 0 && oRectTopRight.Height > 0)
			{
				GraphicsPath oPath = new GraphicsPath();
				// The ellipse is shifted left by the cell width, so its centre is the cell's
				// bottom-left corner.
				oPath.AddEllipse(oRectTopRight.Left - oRectTopRight.Width, oRectTopRight.Top, oRectTopRight.Width * 2, oRectTopRight.Height * 2);
				PathGradientBrush oBrush = new PathGradientBrush(oPath);
				oBrush.SurroundColors = new Color[] { m_oSettings.Color };
				oBrush.CenterColor = Color.Transparent;
				oBrush.CenterPoint = new PointF(oRectTopRight.Left, oRectTopRight.Bottom);
				oGraphics.FillRectangle(oBrush, oRectTopRight);
				Region oRegion = new Region(oRectTopRight);
				oRegion.Exclude(oPath);
				oGraphics.FillRegion(new SolidBrush(m_oSettings.Color), oRegion);
			}
			if (oRectBottomRight.Width > 0 && oRectBottomRight.Height > 0)
			{
				GraphicsPath oPath = new GraphicsPath();
				// The ellipse is shifted left and up, so its centre is the cell's top-left corner.
				oPath.AddEllipse(oRectBottomRight.Left - oRectBottomRight.Width, oRectBottomRight.Top - oRectBottomRight.Height, oRectBottomRight.Width * 2, oRectBottomRight.Height * 2);
				PathGradientBrush oBrush = new PathGradientBrush(oPath);
				oBrush.SurroundColors = new Color[] { m_oSettings.Color };
				oBrush.CenterColor = Color.Transparent;
				oBrush.CenterPoint = new PointF(oRectBottomRight.Left, oRectBottomRight.Top);
				oGraphics.FillRectangle(oBrush, oRectBottomRight);
				Region oRegion = new Region(oRectBottomRight);
				oRegion.Exclude(oPath);
				oGraphics.FillRegion(new SolidBrush(m_oSettings.Color), oRegion);
			}
			if (oRectBottomLeft.Width > 0 && oRectBottomLeft.Height > 0)
			{
				// The bottom-left and bottom-right cells have the same height, nHeight - nBottom.
				// The centre of this ellipse is therefore the cell's top-right corner.
				GraphicsPath oPath = new GraphicsPath();
				oPath.AddEllipse(oRectBottomLeft.Left, oRectBottomLeft.Top - oRectBottomRight.Height, oRectBottomLeft.Width * 2, oRectBottomLeft.Height * 2);
				PathGradientBrush oBrush = new PathGradientBrush(oPath);
				oBrush.SurroundColors = new Color[] { m_oSettings.Color };
				oBrush.CenterColor = Color.Transparent;
				oBrush.CenterPoint = new PointF(oRectBottomLeft.Right, oRectBottomLeft.Top);
				oGraphics.FillRectangle(oBrush, oRectBottomLeft);
				Region oRegion = new Region(oRectBottomLeft);
				oRegion.Exclude(oPath);
				oGraphics.FillRegion(new SolidBrush(m_oSettings.Color), oRegion);
			}
		}

		private void DrawEllipse(Graphics oGraphics, int nWidth, int nHeight)
		{
			// The blend has 101 points, at positions 0 to 1 in steps of 0.01, with factor
			// position^(1 + 5 * Top). Top bends the fade curve here; it is not used as a bound.
			// Example: with Top 0.2 the exponent is 2, so position 0.5 gets factor 0.25.
			int nBlendItems = 101;
			Blend oBlend = new Blend(nBlendItems);
			oBlend.Positions = new float[nBlendItems];
			oBlend.Factors = new float[nBlendItems];

			for (int i = 0; i < nBlendItems; i++)
			{
				double nIndex = (double)i / (nBlendItems - 1);
				oBlend.Positions[i] = (float)nIndex;
				oBlend.Factors[i] = (float)Math.Pow(nIndex, 1.0 + 5.0 * m_oSettings.Top);
			}

			int nLeft = (int)(m_oSettings.Left * nWidth);
			int nRight = (int)(m_oSettings.Right * nWidth);
			int nTop = (int)(m_oSettings.Top * nHeight);
			int nBottom = (int)(m_oSettings.Bottom * nHeight);

			// Nothing is drawn when the pixel bounds cover the whole area, for example Left 0,
			// Right 1, Top 0 and Bottom 1.
			if (nLeft != 0 || nRight != nWidth || nTop != 0 || nBottom != nHeight)
			{

				Rectangle oRect = new Rectangle(0, 0, nWidth, nHeight);

				// The formula reduces to Left * nMax, that is Left times twice the larger side.
				// Example with 800×600 and Left 0.5: nMax is 1600, nMin is 600, and the diameter
				// is 300 + 500 = 800.
				int nMax = 2 * Math.Max(nWidth, nHeight);
				int nMin = Math.Min(nWidth, nHeight);
				int nDiameter = (int)(m_oSettings.Left * nMin + (nMax - nMin) * m_oSettings.Left);

				// The circle is centred in the area. Its offsets go negative when the diameter is
				// larger than a side.
				Rectangle oInnerRect = new Rectangle( (nWidth - nDiameter)/2, (nHeight - nDiameter)/2, nDiameter, nDiameter);
				GraphicsPath oPath = new GraphicsPath();
				oPath.AddEllipse(oInnerRect);
				PathGradientBrush oBrush = new PathGradientBrush(oPath);
				oBrush.SurroundColors = new Color[] { m_oSettings.Color };
				oBrush.CenterColor = Color.Transparent;
				oBrush.CenterPoint = new PointF(nWidth / 2, nHeight / 2);
				oBrush.Blend = oBlend;

				// The gradient covers the circle's bounding box. The region fill below paints
				// everything outside the circle in solid Color.
				oGraphics.FillRectangle(oBrush, oInnerRect);

				Region oRegion = new Region(oRect);
				oRegion.Exclude(oPath);
				oGraphics.FillRegion(new SolidBrush(m_oSettings.Color), oRegion);
			}
		}

		private void DrawRectangle(Graphics oGraphics, int nWidth, int nHeight)
		{
		}
	}
}

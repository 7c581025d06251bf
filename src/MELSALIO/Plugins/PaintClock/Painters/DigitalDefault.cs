/*
 * Draws a digital clock as text. Hours and minutes appear in large bold type meeting at a point
 * two-thirds down the rectangle, with a long date below and an optional colon above that point.
 * All sizes scale with the rectangle height, and every font, brush and format is created and
 * disposed within one call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using MELSALIO.Controls.Tracking.Rect;

namespace MELSALIO.Plugins.PaintClock.Painters {
    public class DigitalDefault : IClockPainter,IRectPainter {
		public string FontName = "Arial";
		public bool ShowSeconds = true;

		public void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, Color oBaseColor, bool bInvertColors) {		
			// Inversion replaces each RGB channel with 255 minus its value and keeps alpha, so
			// white becomes black.
			Color oColor = (bInvertColors?Color.FromArgb(oBaseColor.A, 255-oBaseColor.R, 255-oBaseColor.G, 255-oBaseColor.B):oBaseColor);
				
			// A height of 300 gives 100-pixel hour digits and a date font of about 14.3 pixels.
			float nFontHour = oRectangle.Height/3;
			float nFontDate = nFontHour/7;
			float nCenterX = oRectangle.Left + oRectangle.Width/2;
			float nCenterY = oRectangle.Top + 2*oRectangle.Height/3;
			string sHour = oTime.Hour.ToString("00");
			string sMinute = oTime.Minute.ToString("00");
			string sDate = oTime.ToString("d MMMM yyyy, dddd");

			float dX = 0;
			float dY = 0;
			Brush oForeBrush = new SolidBrush(oColor);
            // The 1000-pixel boxes end or start at the centre point. Far alignment puts the hours'
            // bottom-right corner there, and the minutes start at the same spot.
            RectangleF oRectangleH = new RectangleF(dX+ nCenterX-1000, dY+nCenterY-1000, 1000, 1000);
			RectangleF oRectangleM = new RectangleF(dX+ nCenterX, dY+nCenterY-1000, 1000,1000);
			// The date box begins a tenth of the hour font height above the centre line.
			RectangleF oRectangleD = new RectangleF(dX+ oRectangle.Left, dY+nCenterY-nFontHour/10, oRectangle.Width,1000);
			RectangleF oRectangleS = new RectangleF(dX+ oRectangle.Left, dY+oRectangle.Top, oRectangle.Width,nCenterY-oRectangle.Top);

			Font oFontHour = new Font(FontName, nFontHour, FontStyle.Bold , GraphicsUnit.Pixel);
			Font oFontDate = new Font(FontName, nFontDate, FontStyle.Regular, GraphicsUnit.Pixel);
			StringFormat oStringFormatHourL = new StringFormat();
			StringFormat oStringFormatHourR = new StringFormat();
			StringFormat oStringFormatDate = new StringFormat();
            StringFormat oStringFormatSep = new StringFormat();
			oStringFormatHourL.Alignment = StringAlignment.Far;
			oStringFormatHourL.LineAlignment = StringAlignment.Far;
			oStringFormatHourR.Alignment = StringAlignment.Near;
			oStringFormatHourR.LineAlignment = StringAlignment.Far;
			oStringFormatDate.Alignment = StringAlignment.Center;
			oStringFormatDate.LineAlignment = StringAlignment.Near;
            oStringFormatSep.Alignment = StringAlignment.Center;
            oStringFormatSep.LineAlignment = StringAlignment.Far;
			oGraphics.DrawString(sHour, oFontHour, oForeBrush, oRectangleH, oStringFormatHourL);
			oGraphics.DrawString(sMinute, oFontHour, oForeBrush, oRectangleM, oStringFormatHourR);
			oGraphics.DrawString(sDate, oFontDate, oForeBrush, oRectangleD, oStringFormatDate);
            // ShowSeconds only decides whether the colon is drawn.
            if (ShowSeconds) {
			    oGraphics.DrawString(":", oFontHour, oForeBrush, oRectangleS, oStringFormatSep);
            }
			oForeBrush.Dispose();
			oFontHour.Dispose();
			oFontDate.Dispose();
			oStringFormatHourL.Dispose();
			oStringFormatHourR.Dispose();
			oStringFormatDate.Dispose();
			oStringFormatSep.Dispose();
		}

		/// <summary>
		/// Paints the current time in white, without inversion.
		/// </summary>
		public void Draw(Graphics oGraphics, RectangleF oRectangle) {			
			Draw(oGraphics, oRectangle, DateTime.Now, Color.White, false);
		}
    }
}

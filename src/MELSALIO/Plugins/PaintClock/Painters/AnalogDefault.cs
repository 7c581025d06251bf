/*
 * Paints an analog clock face inside a rectangle: sixty dots around the rim, an optional seconds
 * hand, and minute and hour hands, all in one color that can be inverted. The two-argument Draw
 * paints the current time in white without inversion.
 */
using System;
using System.Drawing;
using MELSALIO.Controls.Tracking.Rect;

namespace MELSALIO.Plugins.PaintClock.Painters
{
	public class AnalogDefault : IClockPainter, IRectPainter
	{
		public void Draw(Graphics oGraphics, RectangleF oRectangle) { Draw(oGraphics, oRectangle, DateTime.Now, Color.White, false); }
		public bool ShowSeconds;
		public void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, Color oBaseColor, bool bInvertColors)
		{
			// Inversion flips each RGB channel and keeps alpha.
			Color cBase = bInvertColors ? Color.FromArgb(oBaseColor.A, 255 - oBaseColor.R, 255 - oBaseColor.G, 255 - oBaseColor.B) : oBaseColor;

			Brush oBrush = new SolidBrush(cBase);

			float fX = 0.5f * (oRectangle.Left + oRectangle.Right);
			float fY = 0.5f * (oRectangle.Top + oRectangle.Bottom);
			float fWidth = 0.5f * (oRectangle.Right - oRectangle.Left);
			float fHeight = 0.5f * (oRectangle.Bottom - oRectangle.Top);

			// The clock is a circle centered in the rectangle, with the smaller half-extent as its
			// radius. Dots are 2% of that radius; small ones are a quarter of that but never under
			// one pixel.
			float fR = Math.Min(fWidth, fHeight);
			float fRPoint = 0.02f * fR;
			float fRPointSmall = Math.Max(1f, 0.25f * fRPoint);
			// Angles start at minus a quarter turn so that zero points straight up, since screen y
			// grows downward.
			float fOffset = -0.5f * (float)Math.PI;
			// Shrinking the radius by the large dot's radius keeps the dots inside the rectangle.
			fR -= fRPoint;
			float fTPoint = fRPoint;

			int i;
			float fT, fPointX, fPointY;
			for (i = 0; i < 60; i++)
			{
				// Every fifth dot, twelve in all, is drawn large to mark the hours.
				if (i % 5 == 0) fTPoint = fRPoint; else fTPoint = fRPointSmall;
				fT = (float)((2 * Math.PI) * i / 60);
				fPointX = fX + fR * (float)Math.Cos(fOffset + fT);
				fPointY = fY + fR * (float)Math.Sin(fOffset + fT);
				oGraphics.FillEllipse(oBrush, fPointX - fTPoint, fPointY - fTPoint, 2f * fTPoint, 2f * fTPoint);
			}

			float fRSeconds, fSecondsT, fSecondsX, fSecondsY, fSecondsX2, fSecondsY2;
			Pen pSeconds;		
			if (ShowSeconds)
			{
				fRSeconds = fR;
				fSecondsT = (float)((2 * Math.PI) * oTime.Second / 60);
				// Each hand starts a little behind the center (20% of its length for seconds, 5%
				// for the others) and reaches its full length in front of it.
				fSecondsX = fX - 0.2f * fRSeconds * (float)Math.Cos(fOffset + fSecondsT);
				fSecondsY = fY - 0.2f * fRSeconds * (float)Math.Sin(fOffset + fSecondsT);
				fSecondsX2 = fX + fRSeconds * (float)Math.Cos(fOffset + fSecondsT);
				fSecondsY2 = fY + fRSeconds * (float)Math.Sin(fOffset + fSecondsT);
				pSeconds = new Pen(oBrush, 1);
				oGraphics.DrawLine(pSeconds, fSecondsX, fSecondsY, fSecondsX2, fSecondsY2);
				pSeconds.Dispose();
			}
			
			float fRMinutes = 0.75f * fR;
			// Seconds are folded in so that the minute hand moves smoothly: at 15:30:00 it turns
			// 1800/3600, half a circle.
			float fMinutesT = (float)((2 * Math.PI) * (oTime.Minute * 60 + oTime.Second) / 3600);
			float fMinutesX = fX - 0.05f * fRMinutes * (float)Math.Cos(fOffset + fMinutesT);
			float fMinutesY = fY - 0.05f * fRMinutes * (float)Math.Sin(fOffset + fMinutesT);
			float fMinutesX2 = fX + fRMinutes * (float)Math.Cos(fOffset + fMinutesT);
			float fMinutesY2 = fY + fRMinutes * (float)Math.Sin(fOffset + fMinutesT);
			Pen pMinutes = new Pen(oBrush, 3);
			pMinutes.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			pMinutes.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			oGraphics.DrawLine(pMinutes, fMinutesX, fMinutesY, fMinutesX2, fMinutesY2);
			pMinutes.Dispose();

			float fRHours = 0.6f * fR;
			// The hour angle counts minutes over twelve hours. For 15:30 that is 930/720 turns,
			// which sine and cosine wrap to about 0.29 of a turn, between three and four.
			float fHoursT = (float)((2 * Math.PI) * (oTime.Hour * 60 + oTime.Minute) / 720);
			float fHoursX = fX - 0.05f * fRHours * (float)Math.Cos(fOffset + fHoursT);
			float fHoursY = fY - 0.05f * fRHours * (float)Math.Sin(fOffset + fHoursT);
			float fHoursX2 = fX + fRHours * (float)Math.Cos(fOffset + fHoursT);
			float fHoursY2 = fY + fRHours * (float)Math.Sin(fOffset + fHoursT);
			Pen pHours = new Pen(oBrush, 5);
			pHours.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			pHours.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			oGraphics.DrawLine(pHours, fHoursX, fHoursY, fHoursX2, fHoursY2);
			pHours.Dispose();
			oBrush.Dispose();
		}
	}
}

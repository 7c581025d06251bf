using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using MELSALIO.Classes.Rendering;

namespace MELSALIO.Plugins.PaintCalendar
{
    /// <summary>
    /// settings for calendar painter plugin
    /// </summary>
    public class SettingsPaintCalendar
    {
        #region Data
        /// <summary>
        /// normalized left coord, starts at 0
        /// </summary>
        public double Left = 0;
        /// <summary>
        /// normalized top coord, starts at 0 
        /// </summary>
        public double Top = 0;
        /// <summary>
        /// normalized right coord, ends at 1
        /// </summary>
        public double Right = 1;
        /// <summary>
        /// normalized bottom coord, ends at 1
        /// </summary>
        public double Bottom = 1;
        /// <summary>
        /// name of a font to use for painting
        /// </summary>
        public string FontName = "Arial";
        /// <summary>
        /// month & year caption colors
        /// </summary>
        public Colors ColorsDate = new Colors(2);
        /// <summary>
        /// week day caption color
        /// </summary>
        public Colors ColorsDays = new Colors(2);
        /// <summary>
        /// day number color
        /// </summary>
        public Colors ColorsNumbers = new Colors(2);
        /// <summary>
        /// current day color
        /// </summary>
        public Colors ColorsNow = new Colors(3);
        #endregion


        #region Overrides / Interfaces

        /// <summary>
        /// draws month calendar to a graphics surface
        /// </summary>
        /// <param name="oGraphics">graphics to draw on</param>
        /// <param name="oRectangle">area to fill with data</param>
        public void Draw(Graphics oGraphics, RectangleF oRectangle)
        {
            // Draws the current month with today highlighted.
            Draw(oGraphics, oRectangle, DateTime.Now);
        }

        /// <summary>
        /// draws month calendar to a graphics surface
        /// </summary>
        /// <param name="oGraphics">graphics to draw on</param>
        /// <param name="oRectangle">area to fill with data</param>
        /// <param name="oTime">time to draw on the calendar</param>
        public void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime)
        {
            oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // The row height is a tenth of the area: half a row is trimmed at top and bottom, and
            // the rest holds the weekday row, up to six weeks and a header taller than two rows.
            float cly = oRectangle.Height / 10;
            float fonth = 0.75f * cly;
            // The font size is in pixels, so the text scales with the rectangle rather than the
            // screen DPI.
            Font fntMain = new Font(FontName, fonth, FontStyle.Regular, GraphicsUnit.Pixel);
            bool bDebug = false;

            // shrink top and bottom by half a row
            oRectangle.Inflate(0, -(int)cly/2);

            // month & year header
            float header = 2.5f * fntMain.GetHeight();
            // The header is anchored at the bottom of the trimmed area; the grid fills it from the
            // top.
            RectangleF oRectHeader = new RectangleF(oRectangle.Left, oRectangle.Bottom - header, oRectangle.Width, header);
            string sHeader = oTime.ToString("dddd\r\nd MMMM yyyy");
            StringFormat sfHeader = new StringFormat();
            sfHeader.Alignment = StringAlignment.Far;
            sfHeader.LineAlignment = StringAlignment.Far;
            Brush oBrush = new LinearGradientBrush(oRectHeader, ColorsDate[0], ColorsDate[1], LinearGradientMode.Vertical);
            oGraphics.DrawString(sHeader, fntMain, oBrush, oRectHeader, sfHeader);

            // week days

            float clx = 0;
            float clw = (float)oRectangle.Width / 7;
            float clh = cly;
            // nOffset starts negative by the number of blank cells before day 1 in a week that
            // begins on Monday. Example: a month starting on Wednesday gives -2.
            DateTime dtFirstDay = new DateTime(oTime.Year, oTime.Month, 1);
            int nOffset = 0;
            if (dtFirstDay.DayOfWeek == DayOfWeek.Monday) 
                nOffset = 0;
            else if (dtFirstDay.DayOfWeek == DayOfWeek.Tuesday) 
                nOffset = -1;
            else if (dtFirstDay.DayOfWeek == DayOfWeek.Wednesday) 
                nOffset = -2;
            else if (dtFirstDay.DayOfWeek == DayOfWeek.Thursday) 
                nOffset = -3;
            else if (dtFirstDay.DayOfWeek == DayOfWeek.Friday) 
                nOffset = -4;
            else if (dtFirstDay.DayOfWeek == DayOfWeek.Saturday) 
                nOffset = -5;
            else if (dtFirstDay.DayOfWeek == DayOfWeek.Sunday) 
                nOffset = -6;

            int nDayCount = DateTime.DaysInMonth(oTime.Year, oTime.Month);

            StringFormat sfDay = new StringFormat();
            sfDay.Alignment = StringAlignment.Far;
            sfDay.LineAlignment = StringAlignment.Center;

            for (int nx = 0; nx < 7; nx++)
            {
                // 1 January of year 1 was a Monday, so 1 + nx gives the weekday names Monday to
                // Sunday in the current culture.
                string sDay = new DateTime(1, 1, 1 + nx).ToString("ddd");
                // clx is always 0 and only shifts the grid vertically.
                Rectangle oRect = new Rectangle((int)(oRectangle.Left + nx * clw), (int)(oRectangle.Top + clx), (int)clw, (int)clh);
                if (bDebug) 
                    oGraphics.DrawRectangle(Pens.Turquoise, oRect);

                Brush oBrushDay = new LinearGradientBrush(oRect, ColorsDays[0], ColorsDays[1], LinearGradientMode.Vertical);
                oGraphics.DrawString(sDay, fntMain, oBrushDay, oRect, sfDay);
                oBrushDay.Dispose();
            }

            // month days (0..41)
            Brush oBrushDayCenter = new LinearGradientBrush(oRectangle, ColorsNumbers[0], ColorsNumbers[1], LinearGradientMode.ForwardDiagonal);

            // Six rows of seven cells hold up to 42 cells, enough for 31 days plus 6 leading
            // blanks.
            for (int ny = 0; ny < 6; ny++)
            {
                // nOffset advances with every cell, including the skipped blanks, so it serves as
                // the zero-based day number.
                for (int nx = 0; nx < 7; nx++, nOffset++)
                {
                    if (nOffset < 0)
                        continue;
                    if (nOffset >= nDayCount) 
                        break;

                    string sNumber = (nOffset + 1).ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                    Rectangle oRect = new Rectangle((int)(oRectangle.Left + nx * clw), (int)(oRectangle.Top + clx + (1 + ny) * clh), (int)clw, (int)clh);
                    if (bDebug) 
                        oGraphics.DrawRectangle(Pens.Magenta, oRect);

                    // Only the day matching oTime gets a frame and its own gradient; the time
                    // passed in decides which day that is.
                    if (nOffset + 1 != oTime.Day)
                    {
                        oGraphics.DrawString(sNumber, fntMain, oBrushDayCenter, oRect, sfDay);
                    }
                    else
                    {
                        Brush oBrushDayHighlight = new LinearGradientBrush(oRect, ColorsNow[0], ColorsNow[1], LinearGradientMode.ForwardDiagonal);
                        // The frame uses the third color, so ColorsNow must hold at least three
                        // colors.
                        Pen oPen = new Pen(ColorsNow[2]);
                        oGraphics.DrawRectangle(oPen, oRect);
                        oGraphics.DrawString(sNumber, fntMain, oBrushDayHighlight, oRect, sfDay);
                        oBrushDayHighlight.Dispose();
                        oPen.Dispose();
                    }
                }
                // Stops adding rows once every day is drawn, so a short month draws five rows or
                // fewer.
                if (nOffset >= nDayCount) 
                    break;
            }
            fntMain.Dispose();
            oBrush.Dispose();
            sfHeader.Dispose();
            sfDay.Dispose();
            oBrushDayCenter.Dispose();
        }
        #endregion
    }
}

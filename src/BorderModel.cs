/*
 * Paints a one-month calendar into a rectangle: the date as a title in the bottom band, a row of
 * weekday names, then up to six rows of day numbers with the given day outlined and painted with
 * its own gradient. Row height and font size scale with the rectangle's height, and every font,
 * format and brush is created and disposed within one call.
 */
using System;
using System.Drawing;

public sealed class BorderModel {
	public double offsetX;
	public double offsetY;
	public double scaleX = 1d;
	public double scaleY = 1d;
	public string fontName = StringResolver.Lookup( -97436196 );
	public ColorPalette titleColors = new ColorPalette( 2 );
	public ColorPalette weekdayColors = new ColorPalette( 2 );
	public ColorPalette dayColors = new ColorPalette( 2 );
	/// <summary>
	/// Each palette starts as a white-to-black gradient; todayColors needs a third entry for the
	/// outline pen, so it holds white, (128,128,128) and black.
	/// </summary>
	public ColorPalette todayColors = new ColorPalette( 3 );

	public BorderModel() {
	}

	public void Draw( Graphics gfx, RectangleF rect ) {
		Draw( gfx, rect, DateTime.Now );
	}

	public void Draw( Graphics gfx, RectangleF rect, DateTime dt ) {
		gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

		// For example, a 200-pixel rect gives 20-pixel rows and a 15-pixel font.
		Single rowHeight = rect.Height / 10f;
		Single fontSize = 0.75f * rowHeight;
		Font font = new Font( fontName, fontSize, FontStyle.Regular, GraphicsUnit.Pixel );

		// The cast binds before the negation and the integer division, so 20-pixel rows trim 10
		// pixels from both the top and the bottom.
		rect.Inflate( 0, -(Int32)rowHeight / 2 );
		Single titleHeight = 2.5f * font.GetHeight();
		RectangleF titleRect = new RectangleF( rect.Left, rect.Bottom - titleHeight, rect.Width, titleHeight );

		string title = dt.ToString( StringResolver.Lookup( -97443159 ) );

		StringFormat titleFormat = new StringFormat {
			Alignment = StringAlignment.Far,
			LineAlignment = StringAlignment.Far
		};

		using( Brush titleBrush = new System.Drawing.Drawing2D.LinearGradientBrush( titleRect, titleColors.GetColor( 0 ), titleColors.GetColor( 1 ),
			System.Drawing.Drawing2D.LinearGradientMode.Vertical ) ) {
			gfx.DrawString( title, font, titleBrush, titleRect, titleFormat );
		}
		titleFormat.Dispose();

		Single top = 0;
		Single cellWidth = rect.Width / 7;
		Single cellHeight = rowHeight;

		DateTime firstDay = new DateTime( dt.Year, dt.Month, 1 );
		Int32 dayIndex = 0;
		// dayIndex is the zero-based day shown in column 0 of the first row; a month starting on
		// Wednesday gives -2, leaving columns 0 and 1 blank and putting day 1 in column 2.
		if (firstDay.DayOfWeek == DayOfWeek.Monday) {
			dayIndex = 0;
		} else if (firstDay.DayOfWeek == DayOfWeek.Tuesday) {
			dayIndex = -1;
		} else if (firstDay.DayOfWeek == DayOfWeek.Wednesday) {
			dayIndex = -2;
		} else if (firstDay.DayOfWeek == DayOfWeek.Thursday) {
			dayIndex = -3;
		} else if (firstDay.DayOfWeek == DayOfWeek.Friday) {
			dayIndex = -4;
		} else if (firstDay.DayOfWeek == DayOfWeek.Saturday) {
			dayIndex = -5;
		} else if (firstDay.DayOfWeek == DayOfWeek.Sunday) {
			dayIndex = -6;
		}

		Int32 daysInMonth = DateTime.DaysInMonth( dt.Year, dt.Month );

		StringFormat cellFormat = new StringFormat {
			Alignment = StringAlignment.Far,
			LineAlignment = StringAlignment.Center
		};

		for (Int32 column = 0; column < 7; column++) {
			// January 1 to 7 of year 1 fall on Monday to Sunday, matching the Monday-first grid.
			string text = new DateTime( 1, 1, 1 + column ).ToString( StringResolver.Lookup( -97443119 ) );
			Rectangle cell = new Rectangle( (Int32)(rect.Left + column * cellWidth), (Int32)(rect.Top + top),
				(Int32)cellWidth, (Int32)cellHeight );
			using (Brush weekdayBrush = new System.Drawing.Drawing2D.LinearGradientBrush( cell, weekdayColors.GetColor( 0 ), weekdayColors.GetColor( 1 ),
				System.Drawing.Drawing2D.LinearGradientMode.Vertical )) {
				gfx.DrawString( text, font, weekdayBrush, cell, cellFormat );
			}
		}

		using (Brush dayBrush = new System.Drawing.Drawing2D.LinearGradientBrush( rect, dayColors.GetColor( 0 ), dayColors.GetColor( 1 ),
			System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal )) {
			// Six rows suffice: a 31-day month starting on Sunday begins at -6 and needs 37 of the
			// 42 cells; both breaks stop after the last day.
			for (Int32 row = 0; row < 6; row++) {
				for (Int32 column = 0; column < 7; column++) {
					if (dayIndex >= 0) {
						if (dayIndex >= daysInMonth) {
							break;
						}
						string text = (dayIndex + 1).ToString( System.Globalization.NumberFormatInfo.InvariantInfo );
						Rectangle cell = new Rectangle( (Int32)(rect.Left + column * cellWidth),
							(Int32)(rect.Top + top + (1 + row) * cellHeight), (Int32)cellWidth, (Int32)cellHeight );
						// Other days share one gradient stretched over the whole rect.
						if (dayIndex + 1 != dt.Day) {
							gfx.DrawString( text, font, dayBrush, cell, cellFormat );
						} else {
							using (Brush todayBrush = new System.Drawing.Drawing2D.LinearGradientBrush( cell, todayColors.GetColor( 0 ), todayColors.GetColor( 1 ),
							System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal )) {
								using (Pen todayPen = new Pen( todayColors.GetColor( 2 ) )) {
									gfx.DrawRectangle( todayPen, cell );
									gfx.DrawString( text, font, todayBrush, cell, cellFormat );
								}
							}
						}
					}
					dayIndex++;
				}

				if (dayIndex >= daysInMonth) {
					break;
				}
			}
		}

		cellFormat.Dispose();
		font.Dispose();
		font = null;
	}
}

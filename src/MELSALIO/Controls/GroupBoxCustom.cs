/*
 * Group box that paints itself entirely. With user painting turned on, OnPaint clears the control
 * and draws a border rectangle inset by Margin. It places the Title text at that rectangle's
 * top-left corner and adds a fading underline beneath it. The colors and title are plain fields
 * read at paint time, and their setters only store the value, so a change shows on the next
 * repaint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MELSALIO.Controls
{
    public class GroupBoxCustom : GroupBox
    {
		private string m_sText = "";

		private Color m_oColorBorder = SystemColors.ActiveBorder;
		private Color m_oColorText = SystemColors.HotTrack;

		public Color ColorBorder
		{
			get { return m_oColorBorder; }
			set { m_oColorBorder = value; }
		}

		public Color ColorText
		{
			get { return m_oColorText; }
			set { m_oColorText = value; }
		}

		/// <summary>
		/// Kept apart from the inherited Text, which OnPaint never draws.
		/// </summary>
		public string Title
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		public GroupBoxCustom()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(this.BackColor);

			Pen oPen = new Pen(m_oColorBorder);

			// A fully transparent color switches off its part, and an empty title switches off the
			// text.
			bool bHasText = (!string.IsNullOrEmpty(m_sText) && m_oColorText.A > 0);
			bool bHasBorder = (m_oColorBorder.A > 0);
			
			// The extra 1 keeps the right and bottom edges drawn by DrawRectangle inside the
			// client area. Without a border, the whole client rectangle is used to place the text.
			Rectangle oRect = new Rectangle(Margin.Left, Margin.Top, ClientSize.Width - 1 - Margin.Horizontal, ClientSize.Height - 1 - Margin.Vertical);
			if (!bHasBorder)
			{
				oRect = ClientRectangle;
			}

			Rectangle oRectText = Rectangle.Empty;
			if (bHasText)
			{
				SizeF oSizeF = e.Graphics.MeasureString(m_sText, Font);

				oRectText.X = oRect.Left + 1;
				oRectText.Y = oRect.Top + 1;
				// The title box adds 8 pixels of width and 4 of height around the measured text,
				// and the text is centered in it.
				oRectText.Width = (int)(8 + oSizeF.Width);
				oRectText.Height = (int)(4 + oSizeF.Height);

				StringFormat oSF = new StringFormat();
				oSF.LineAlignment = oSF.Alignment = StringAlignment.Center;

				using (SolidBrush oBrush = new SolidBrush(m_oColorText)) e.Graphics.DrawString(m_sText, Font, oBrush, oRectText, oSF);
				oSF.Dispose();
			}

			if (bHasBorder)
			{
				e.Graphics.DrawRectangle(oPen, oRect);
				if (bHasText)
				{
					// Only this rectangle's top edge is drawn, as a line under the title. The line
					// is one and a half times the title box's width, so a 40 pixel box gives a 60
					// pixel line, and it fades from the border color to transparent.
					Rectangle oRL = new Rectangle(oRectText.Left, oRectText.Bottom, 3 * (oRectText.Right - oRectText.Left) / 2, oRectText.Bottom);
					System.Drawing.Drawing2D.LinearGradientBrush oBrushL = new System.Drawing.Drawing2D.LinearGradientBrush(oRL, m_oColorBorder, Color.Transparent, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					using (Pen oPenL = new Pen(oBrushL)) e.Graphics.DrawLine(
						oPenL,
						oRL.Left, oRL.Top, oRL.Right, oRL.Top);
					oBrushL.Dispose();
				}
			}
			oPen.Dispose();
		}
    }
}

/*
 * Paints the selected colour as a swatch over a grey-and-white checkerboard, so transparency
 * shows, and then a 3D border. Setting SelectedColor invalidates the control to repaint it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MELSALIO.Controls.ColorPicker.Controls
{
	public class ColorLabel : ControlBase

	{

		public Color SelectedColor
		{
			get { return m_oSelectedColor; }
			set
			{
				m_oSelectedColor = value;
				Invalidate();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintBack(e.Graphics);
			PaintFore(e.Graphics);
			PaintBorder(e.Graphics);
		}


		private void PaintBack(Graphics oGraphics)
		{
			HatchBrush hatch = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White);
			// Fixing the origin at the client corner keeps the checker squares aligned to the
			// control.
			oGraphics.RenderingOrigin = new Point(0, 0);
			oGraphics.FillRectangle(hatch, 0, 0, ClientSize.Width-1, ClientSize.Height-1);
			hatch.Dispose();
		}

		private void PaintFore(Graphics oGraphics)
		{
			// Fades from the opaque form of the colour at the top to its real alpha at the bottom,
			// so a translucent colour shows both tone and transparency; an opaque colour fills
			// flat.
			LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle,
				Color.FromArgb(255, m_oSelectedColor), m_oSelectedColor, LinearGradientMode.Vertical);
			oGraphics.FillRectangle(brush, 0, 0, ClientSize.Width-1, ClientSize.Height-1);
			brush.Dispose();
		}

		private void PaintBorder(Graphics oGraphics)
		{
			ControlPaint.DrawBorder3D(oGraphics, ClientRectangle, Border3DStyle);
		}


		private Color m_oSelectedColor = Color.Black;
	}
}

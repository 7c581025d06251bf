/*
 * Draws a gradient bar with a triangular marker, and lets the user drag the marker to pick a
 * number inside the gradient's range. OnPaint works out the gradient bounds and paints the
 * checkerboard, the gradient, the border and the marker, in that order. The layout is computed
 * only for the vertical orientation. The bounds and the marker's pixel row are kept in fields, and
 * ProcessMouse reads them, so mouse handling uses the layout from the last paint. ProcessMouse
 * turns a pixel row into a value through GetRange, raises SelectedValueChanged, and asks for a
 * repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


 #pragma warning disable 1591

namespace MELSALIO.Controls.ColorPicker.Controls
{
	public class ColorSelector : ControlBase
	{
		#region Event SelectedValueChanged

		/// <summary>
		/// Raised only by mouse input; setting Value in code does not raise it.
		/// </summary>
		public event EventHandler SelectedValueChanged;

		protected void OnSelectedValueChanged()
		{
			// Passes null instead of an EventArgs instance.
			if (SelectedValueChanged != null)
				SelectedValueChanged(this, null);
		}

		#endregion

		#region Properties

		bool m_bVertical = true;

		public bool Vertical
		{
			get { return m_bVertical; }
			set
			{
				m_bVertical = value;
				Invalidate();
			}
		}

		Classes.GradientList m_oGradient = new Classes.GradientList();

		public Classes.GradientList Gradient
		{
			get { return m_oGradient; }
			set
			{
				m_oGradient = value;
				Invalidate();
			}
		}

		double m_dValue = 0;

		/// <summary>
		/// In the gradient's own units, which GetRange maps onto the bar. Setting it repaints the
		/// control but raises no event.
		/// </summary>
		public double Value
		{
			get { return m_dValue; }
			set
			{
				m_dValue = value;
				Invalidate();
			}
		}
		
		bool m_bShowFullSelector = false;

		#endregion

		#region Constructor/destructor

		public ColorSelector()
			: base()
		{
			// Double buffering keeps the control from flickering while it repaints during a drag.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		#endregion

		#region Events

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (m_bVertical)
			{
				// The marker size is three quarters of the width, and the gradient gets that same
				// width. For example, a width of 40 gives 30, so the marker spans x 10 to 40 and
				// overlaps the bar's right part.
				m_nSelectorSize = ClientSize.Width * 3 / 4;

				m_oBoundsGradient.X = ClientRectangle.X;
				m_oBoundsGradient.Y = ClientRectangle.Y;
				m_oBoundsGradient.Width = m_nSelectorSize;
				m_oBoundsGradient.Height = ClientRectangle.Height;

				if (m_bShowFullSelector)
				{
					// Insets the bar by half a marker at the top and shortens it by a whole
					// marker, so both tips of the marker stay visible. For example, height 200 and
					// size 30 give Y 15 and height 170.
					m_oBoundsGradient.Y += m_nSelectorSize / 2;
					m_oBoundsGradient.Height -= m_nSelectorSize;
				}
			}

			// The checkerboard goes first so transparent gradient colors show it through; the
			// border and the marker go last so they sit on top.
			PaintBack(e.Graphics);
			PaintGradient(e.Graphics);
			PaintBorder(e.Graphics);
			PaintSelector(e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (!m_bMouseClicked) return;
			ProcessMouse(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (!m_bMouseClicked) return;
			ProcessMouse(e);
		}

		#endregion

		#region Implementation

		Rectangle m_oBoundsGradient = new Rectangle();

		void PaintBack(Graphics oGraphics)
		{
			HatchBrush oBrushBack = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White);
			// Anchors the hatch pattern at the bar's corner so the checkers line up with the bar.
			oGraphics.RenderingOrigin = m_oBoundsGradient.Location;
			oGraphics.FillRectangle(oBrushBack, m_oBoundsGradient);			
			oBrushBack.Dispose();
		}

		void PaintGradient(Graphics oGraphics)
		{
			// With no entries only the checkerboard shows; with one entry the bar is a solid fill.
			if (m_oGradient.Count < 1) return;

			Brush oBrush = null;
			if (m_oGradient.Count < 2)
				oBrush = new SolidBrush(m_oGradient[0].Color);
			else
			{
				
				// The end colors come from the first and last entries, and they alone are used if
				// GetRange returns false.
				LinearGradientBrush oBrushGradient = new LinearGradientBrush(m_oBoundsGradient
					, m_oGradient[0].Color
					, m_oGradient[m_oGradient.Count-1].Color
					, m_bVertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal
					);

				double dLeft = 0;
				double dRight = 1;
				if (m_oGradient.GetRange(ref dLeft, ref dRight))
				{
					// Scales each entry's value onto 0 to 1 of the range; the Max keeps a
					// zero-width range from dividing by zero. For example, values 10, 20, 30 with
					// range 10 to 30 give positions 0, 0.5, 1.
					double dLen = Math.Max(0.0001, dRight - dLeft);

					ColorBlend oBlend = new ColorBlend(m_oGradient.Count);
					for(int i = 0; i < m_oGradient.Count; i++)
					{
						oBlend.Positions[i] = (float)((m_oGradient[i].Value - dLeft) / dLen);
						oBlend.Colors[i] = m_oGradient[i].Color;
					}

					oBrushGradient.InterpolationColors = oBlend;
				}

				oBrush = oBrushGradient;
			}

			oGraphics.FillRectangle(oBrush, m_oBoundsGradient);			
			oBrush.Dispose();
		}

		void PaintBorder(Graphics oGraphics)
		{
			ControlPaint.DrawBorder3D(oGraphics, m_oBoundsGradient, this.Border3DStyle);			
		}

		int m_nSelectorSize = 10;

		void PaintSelector(Graphics oGraphics)
		{
			Point[] aPoints = new Point[3];
			double dLeft = 0;
			double dRight = 1;
			if (!m_oGradient.GetRange(ref dLeft, ref dRight)) return;

			if (m_bVertical)
			{
				// Maps the value to a row with a 1 px inset at each end. For example, Top 15,
				// Height 170, range 0 to 1 and value 0.5 give 15 + 1 + 168 × 0.5 = 100.
				// ProcessMouse compares against the stored row.
				m_nSelectorPosition = (int)(m_oBoundsGradient.Top + 1 + (m_oBoundsGradient.Height - 2) * (m_dValue - dLeft) / Math.Max(0.0001, dRight - dLeft));
				aPoints[0] = new Point(ClientRectangle.Right, m_nSelectorPosition - m_nSelectorSize / 2);
				aPoints[1] = new Point(ClientRectangle.Right - m_nSelectorSize, m_nSelectorPosition);
				aPoints[2] = new Point(ClientRectangle.Right, m_nSelectorPosition + m_nSelectorSize / 2);
			}

			oGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (SolidBrush oBrush = new SolidBrush(this.ForeColor)) oGraphics.FillPolygon(oBrush, aPoints);
			oGraphics.DrawPolygon(SystemPens.ButtonHighlight, aPoints);
		}

		/// <summary>
		/// Starts at int.MinValue, so before the first paint no mouse row can match it.
		/// </summary>
		int m_nSelectorPosition = int.MinValue;

		#region Mouse 

		void ProcessMouse(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.None) return;

			int nPos = int.MinValue;
			// Clamps the pointer to the bar's inner rows, so dragging past either end pins the
			// value at the range limit.
			if (m_bVertical) nPos = Math.Min(m_oBoundsGradient.Bottom - 1, Math.Max(m_oBoundsGradient.Top + 1, e.Y));
			// Skips the work when the pointer is still on the marker's painted row.
			if (nPos == m_nSelectorPosition) return;

			double dPos = 0;
			// The inverse of the mapping in PaintSelector. For example, Top 15, Height 170 and e.Y
			// 100 give (100 − 16) / 168 = 0.5. The Max guards against a bar 2 px high or less.
			if (m_bVertical) dPos = (double)(nPos - m_oBoundsGradient.Top - 1) / Math.Max(1, m_oBoundsGradient.Height - 2);

			double dLeft = 0;
			double dRight = 1;
			if (!m_oGradient.GetRange(ref dLeft, ref dRight)) return;

			// Writes the field directly, then raises the event and repaints.
			m_dValue = dLeft + dPos * (dRight - dLeft);

			OnSelectedValueChanged();
			Invalidate();
		}

		#endregion

		#endregion
	}
}

#pragma warning restore 1591

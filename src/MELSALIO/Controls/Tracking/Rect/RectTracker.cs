/*
 * A Windows Forms control that shows one rectangle inside a bounding data rectangle (RectMax) and
 * lets the user move or resize it with the mouse. Painting maps RectValue to screen pixels through
 * margin-aware converters and stores the result in m_oRectPaint. Hit testing then reads that
 * stored rectangle, so a press only finds an edge after at least one paint. Mouse down records
 * which part was grabbed, the press point and the starting rectangle. Each later move rebuilds
 * RectValue from that snapshot and raises ValueChanged, and mouse up or leave ends the drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MELSALIO.Controls.Tracking.Rect
{
    /// <summary>
    /// Объект слежения за прямоугольными координатами.
    /// </summary>
    public class RectTracker : Control
    {
	#region .CONSTRUCTOR.

		/// <summary>
		/// Достаточно стандартный конструктор
		/// </summary>
		public RectTracker()
		{
			// Together with the full Clear in OnPaint, these styles draw the whole frame
			// off-screen, so repainting on every drag step does not flicker.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			// Centred on both axes; used for the size label inside the rectangle and for each
			// distance label inside its text box.
			this.m_oFormatCenter.Alignment = this.m_oFormatCenter.LineAlignment = StringAlignment.Center;
		}
	#endregion

	#region .PROPERTIES + EVENTS.

		/// <summary>
		/// Событие: Изменение координат
		/// </summary>
		public event EventHandler ValueChanged;
		/// <summary>
		/// Метод: Вызвать событие ValueChanged
		/// </summary>
		protected void OnValueChanged()
		{
			// Handlers receive the current rectangle, boxed, as sender instead of the control, and
			// null as the event data.
			if (this.ValueChanged != null) this.ValueChanged(this.m_oRectValue, null);
		}

		/// <summary>
		/// Свойство: Минимальный размер
		/// </summary>
		public RectangleF RectMin
		{
			get { return this.m_oRectMin; }
			// Only Width and Height are read, and only by the clamping in OnMouseMove; setting
			// this neither clamps RectValue nor repaints.
			set { this.m_oRectMin = value; }
		}
		/// <summary>
		/// Свойство: Максимальный размер
		/// </summary>
        public RectangleF RectMax
		{
			get { return this.m_oRectMax; }
			// Defines the data space that the client area minus margins is mapped onto, and the
			// bounds for clamping; setting it does not repaint.
			set { this.m_oRectMax = value; }
		}
		/// <summary>
		/// Свойство: Текущие координаты
		/// </summary>
        public RectangleF RectValue
		{
			get { return this.m_oRectValue; }
			// Assigning here repaints but does not raise ValueChanged; only mouse drags raise it.
			set { this.m_oRectValue = value; this.Invalidate(); }
		}
		/// <summary>
		/// Свойство: Не позволять сходить с ума
		/// </summary>
		public bool CorrectRectangle
		{
			get { return this.m_bCorrectRectangle; }
			// When true, each drag step keeps the edges inside RectMax and the size at least
			// RectMin's width and height.
			set { this.m_bCorrectRectangle = value; }
		}
		/// <summary>
		/// Свойство: Только чтение
		/// </summary>
		public bool ReadOnly
		{
			get { return this.m_bReadOnly; }
			// When true, presses start no drag, moves change no cursor and the rectangle cannot be
			// edited by mouse.
			set { this.m_bReadOnly = value; }
		}
		/// <summary>
		/// Свойство: Показывать размеры
		/// </summary>
		public bool ShowSizes
		{
			get { return this.m_bShowSizes; }
			// This setter and the next three do not Invalidate; the new value shows on the next
			// paint.
			set { this.m_bShowSizes = value; }
		}
		/// <summary>
		/// Свойство: Маски для размерностей
		/// </summary>
		public string SizesFormat
		{
			get { return this.m_sSizesFormat; }
			// Passed to float.ToString for all five labels; the default "0 px" rounds to a whole
			// number followed by " px".
			set { this.m_sSizesFormat = value; }
		}
		/// <summary>
		/// Свойство: Цвет размерностей
		/// </summary>
		public Color SizesColor
		{
			get { return this.m_oSizesColor; }
			set { this.m_oSizesColor = value; }
		}
		/// <summary>
		/// Свойство: Стиль границы
		/// </summary>
		public Border3DStyle Border3DStyle
		{
			get { return this.m_eBorderStyle; }
			set { this.m_eBorderStyle = value; }
		}
        /// <summary>
        /// Свойство: Объект для отрисовки
        /// </summary>
        public IRectPainter RectPainter
        {
            get { return this.m_oRectPainter; }
            // If this stays null, PaintRects creates a default painter on the first paint and
            // keeps it.
            set { this.m_oRectPainter = value; }
        }
	#endregion

	#region .FIELDS.

		/// <summary>
		/// Минимальный прямоугольник
		/// </summary>
        private RectangleF m_oRectMin = new RectangleF(0, 0, 4, 4);
		/// <summary>
        /// Максимальный прямоугольник
		/// </summary>
        private RectangleF m_oRectMax = new RectangleF(0, 0, 100, 100);
		/// <summary>
		/// Текущее значение прямоугольника
		/// </summary>
        private RectangleF m_oRectValue = new RectangleF(0, 0, 10, 10);
		/// <summary>
		/// Прямоугольник для отображения
		/// </summary>
		private RectangleF m_oRectPaint = new RectangleF(0, 0, 0, 0);
		private bool m_bCorrectRectangle = false;
		private bool m_bReadOnly = false;
		private bool m_bShowSizes = false;
		private string m_sSizesFormat = "0 px";
		private Color m_oSizesColor = SystemColors.ControlDark;
		private Border3DStyle m_eBorderStyle = Border3DStyle.Flat;
		private StringFormat m_oFormatCenter = new StringFormat();
        private IRectPainter m_oRectPainter = null;

		/// <summary>
		/// Tolerance in pixels around each edge of m_oRectPaint within which a press grabs that
		/// edge.
		/// </summary>
		private float m_fTrackSnap = 4.0f;
		/// <summary>
		/// Drag state: set by OnMouseDown, read by OnMouseMove, cleared by OnMouseUp and
		/// OnMouseLeave.
		/// </summary>
		private bool m_bTrackProcess = false;
		private MouseTrackPos m_eTrackPos = MouseTrackPos.None;
		/// <summary>
		/// The press point and the rectangle at press time; each move is computed from these, so
		/// small steps never accumulate rounding.
		/// </summary>
		private Point m_oTrackPoint = Point.Empty;
		private RectangleF m_oTrackRect = RectangleF.Empty;
	#endregion

	#region .APPLICATION INTERFACE.

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (this.m_bReadOnly) return;

			// Without a drag the move only changes the cursor to show what a press here would
			// grab.
			if (!m_bTrackProcess)
			{
				SetMouseTrackCursor(GetMouseTrackPos());
				return;
			}

			SetMouseTrackCursor(this.m_eTrackPos);
			// Reads the live cursor position, not e.Location.
			Point oMouse = this.PointToClient(Control.MousePosition);
			// A corner sets two of these flags; Center sets none.
			bool bLeft = (this.m_eTrackPos == MouseTrackPos.Left || this.m_eTrackPos == MouseTrackPos.LeftBottom || this.m_eTrackPos == MouseTrackPos.LeftTop);
			bool bRight = (this.m_eTrackPos == MouseTrackPos.Right || this.m_eTrackPos == MouseTrackPos.RightBottom || this.m_eTrackPos == MouseTrackPos.RightTop);
			bool bTop = (this.m_eTrackPos == MouseTrackPos.Top || this.m_eTrackPos == MouseTrackPos.LeftTop || this.m_eTrackPos == MouseTrackPos.RightTop);
			bool bBottom = (this.m_eTrackPos == MouseTrackPos.Bottom || this.m_eTrackPos == MouseTrackPos.LeftBottom || this.m_eTrackPos == MouseTrackPos.RightBottom);

			// The press point and the current point are both turned into data units; their
			// difference is the offset for a Center drag.
			float fX1 = this.ToDataX(m_oTrackPoint.X);
			float fY1 = this.ToDataY(m_oTrackPoint.Y);
			float fX2 = this.ToDataX(oMouse.X);
			float fY2 = this.ToDataY(oMouse.Y);

			// Grabbed edges jump to the cursor's data coordinate while the others keep the start
			// values. For example, dragging Right from (10, 10, 20, 20) with the cursor at data X
			// 45 gives Right 45 and width 35.
			float fXmin = bLeft ? fX2 : this.m_oTrackRect.Left;
			float fXmax = bRight ? fX2 : this.m_oTrackRect.Right;
			float fYmin = bTop ? fY2 : this.m_oTrackRect.Top;
			float fYmax = bBottom ? fY2 : this.m_oTrackRect.Bottom;

			// A Center drag shifts all four start edges by the same offset, so the size is kept.
			if (this.m_eTrackPos == MouseTrackPos.Center)
			{
				fXmin += fX2 - fX1; fXmax += fX2 - fX1;
				fYmin += fY2 - fY1; fYmax += fY2 - fY1;
			}

			// Minimum edges are clamped first, and maximum edges are then clamped against them.
			// Example with RectMax (0, 0, 100, 100) and RectMin 4x4: fXmin -5 becomes 0, and fXmax
			// 2 becomes max(2, 0 + 4) = 4.
			if (this.m_bCorrectRectangle)
			{
				fXmin = Math.Min(Math.Max(fXmin, this.m_oRectMax.Left), this.m_oRectMax.Right - this.m_oRectMin.Width);
				fXmax = Math.Min(Math.Max(fXmax, fXmin+this.m_oRectMin.Width), this.m_oRectMax.Right);
				fYmin = Math.Min(Math.Max(fYmin, this.m_oRectMax.Top), this.m_oRectMax.Bottom - this.m_oRectMin.Height);
				fYmax = Math.Min(Math.Max(fYmax, fYmin+this.m_oRectMin.Height), this.m_oRectMax.Bottom);
			}

			// ValueChanged is raised on every move during a drag, even when the rectangle has not
			// changed.
			this.m_oRectValue = new RectangleF(fXmin, fYmin, (fXmax - fXmin), (fYmax - fYmin));
			this.OnValueChanged();
			this.Invalidate();
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (this.m_bReadOnly) return;

			// Hit testing uses m_oRectPaint from the last paint.
			this.m_eTrackPos = GetMouseTrackPos();
			if (this.m_eTrackPos == MouseTrackPos.None) return;

			this.m_bTrackProcess = true;
			this.m_oTrackPoint = this.PointToClient(Control.MousePosition);
			// Snapshot taken at press time and used as the base for the whole drag.
			this.m_oTrackRect = this.m_oRectValue;
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.m_bTrackProcess = false;
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the control also ends the drag, so further moves only update the cursor.
			this.m_bTrackProcess = false;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
			e.Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
			e.Graphics.Clear(this.BackColor);

			// Order matters: the border goes first, then the rectangle, and the labels are drawn
			// on top.
			this.PaintBorder(e.Graphics);
			this.PaintRects(e.Graphics);
			this.PaintSizes(e.Graphics);
		}
	#endregion

	#region .GRAPHICS.

		private void PaintBorder(Graphics oGraphics)
		{
			// The border is drawn only when every margin is at least 2 pixels.
			if (this.Margin.Left > 1 && this.Margin.Right > 1 && this.Margin.Top > 1 && this.Margin.Bottom > 1)
				ControlPaint.DrawBorder3D(oGraphics, this.ClientRectangle, this.Border3DStyle);
		}
		private void PaintRects(Graphics oGraphics)
		{
			// One pixel is added to Right and Bottom so the pixel of the far data edge is covered.
			// With no margins, client width 101 and RectMax width 100, the scale is 1, and data
			// 10..30 maps to screen 10..31, width 21.
			float fX0 = this.ToScreenX(this.m_oRectValue.Left);
			float fX1 = this.ToScreenX(this.m_oRectValue.Right) + 1.0f;
			float fY0 = this.ToScreenY(this.m_oRectValue.Top);
			float fY1 = this.ToScreenY(this.m_oRectValue.Bottom) + 1.0f;
			// Stored for hit testing in GetMouseTrackPos and for placing labels in PaintSizes.
			this.m_oRectPaint = new RectangleF(fX0, fY0, (fX1-fX0), (fY1-fY0));

			if(this.m_oRectPainter == null)
				this.m_oRectPainter = new RectPainterSimple(Color.FromArgb(96, this.ForeColor), Color.Transparent);
			this.m_oRectPainter.Draw(oGraphics, this.m_oRectPaint);
			// The outline is drawn 1 pixel short in width and height because DrawRectangle covers
			// width+1 pixels, which keeps it inside m_oRectPaint.
			using (Pen oPen = new Pen(Color.FromArgb(96, this.ForeColor))) oGraphics.DrawRectangle(oPen, this.m_oRectPaint.X, this.m_oRectPaint.Y, this.m_oRectPaint.Width-1, this.m_oRectPaint.Height-1);
		}
		private void PaintSizes(Graphics oGraphics)
		{
			if (!this.ShowSizes) return;
			oGraphics.SmoothingMode = SmoothingMode.HighQuality;
			float fMarginForText = 1.0f;
			float fMarginArrow = 3.0f;

			// - Позиция лейблов
			float fLabelPosX = this.m_oRectPaint.Left + (this.m_oRectPaint.Width/2.0f);
			// All labels are aligned with the centre of the painted rectangle: the horizontal
			// arrows on its middle row, the vertical arrows on its middle column.
			float fLabelPosY = this.m_oRectPaint.Top + (this.m_oRectPaint.Height/2.0f);

			Pen p = new Pen(this.m_oSizesColor, 1.0f);
			Brush b = new SolidBrush(this.ForeColor);

			string sLabelHorL = (this.m_oRectValue.Left - this.m_oRectMax.Left).ToString(this.m_sSizesFormat);
			// The left arrow runs from the left margin to 1 pixel before the rectangle; the other
			// three arrows mirror this.
			PaintArrowHor(oGraphics, p, b, sLabelHorL, fLabelPosY, this.Margin.Left, this.m_oRectPaint.Left - 1, fMarginForText, fMarginArrow);
			// Each label shows the distance in data units from the rectangle's edge to the edge of
			// RectMax, not a screen distance.
			string sLabelHorR = (this.m_oRectMax.Right - this.m_oRectValue.Right).ToString(this.m_sSizesFormat);
			PaintArrowHor(oGraphics, p, b, sLabelHorR, fLabelPosY, this.m_oRectPaint.Right + 1, this.ClientSize.Width - this.Margin.Right, fMarginForText, fMarginArrow);

			string sLabelVerT = (this.m_oRectValue.Top - this.m_oRectMax.Top).ToString(this.m_sSizesFormat);
			PaintArrowVer(oGraphics, p, b, sLabelVerT, fLabelPosX, this.Margin.Top, this.m_oRectPaint.Top - 1, fMarginForText, fMarginArrow);
			string sLabelVerB = (this.m_oRectMax.Bottom - this.m_oRectValue.Bottom).ToString(this.m_sSizesFormat);
			PaintArrowVer(oGraphics, p, b, sLabelVerB, fLabelPosX, this.m_oRectPaint.Bottom + 1, this.ClientSize.Height - this.Margin.Bottom, fMarginForText, fMarginArrow);

			// Width and height are shown in data units and centred inside the painted rectangle.
			string sLabelSize = "W: " + m_oRectValue.Width.ToString(m_sSizesFormat) + "\nH: " + m_oRectValue.Height.ToString(m_sSizesFormat);
			oGraphics.DrawString(sLabelSize, this.Font, b, this.m_oRectPaint, this.m_oFormatCenter);
			p.Dispose();
			b.Dispose();
		}
		/// <summary>
		/// If the label plus its margins fits in the span, it is centred there and two arrows point
		/// from the text box out to the ends. Otherwise one double-headed arrow is drawn if the
		/// span is wider than 2*fMarginArrow, and nothing if it is not. Example: span 40 and text
		/// width 30 give 32 &lt; 40, so the label fits.
		/// </summary>
		private void PaintArrowHor(Graphics oGraphics, Pen oPen, Brush oBrush, string sValue, float fCenterY, float fLeft, float fRight, float fMarginText, float fMarginArrow)
		{
			float fCenterX = (fLeft + fRight) / 2.0f;
			SizeF oValueSize = oGraphics.MeasureString(sValue, this.Font);

			if (oValueSize.Width + 2.0f*fMarginText < (fRight - fLeft))
			{
				RectangleF oTextArea = new RectangleF(fCenterX - oValueSize.Width/2.0f - fMarginText,
												      fCenterY - oValueSize.Height/2.0f - fMarginText,
													  oValueSize.Width + 2.0f*fMarginText,
													  oValueSize.Height + 2.0f*fMarginText);
				// The pen is shared with the other arrows, so each branch sets both caps before
				// drawing.
				oPen.StartCap = LineCap.ArrowAnchor;
				oPen.EndCap = LineCap.Flat;
				oGraphics.DrawLine(oPen, fLeft, fCenterY, oTextArea.Left, fCenterY);
				oGraphics.DrawLine(oPen, fRight, fCenterY, oTextArea.Right, fCenterY);
				oGraphics.DrawString(sValue, this.Font, oBrush, oTextArea, m_oFormatCenter);
			}
			else
			{
				if (2.0f*fMarginArrow < (fRight - fLeft))
				{
					oPen.StartCap = LineCap.ArrowAnchor;
					oPen.EndCap = LineCap.ArrowAnchor;
					oGraphics.DrawLine(oPen, fLeft, fCenterY, fRight, fCenterY);
				}
			}
		}
		/// <summary>
		/// The vertical form of PaintArrowHor; the fit test compares the label's height with the
		/// span.
		/// </summary>
		private void PaintArrowVer(Graphics oGraphics, Pen oPen, Brush oBrush, string sValue, float fCenterX, float fTop, float fBottom, float fMarginText, float fMarginArrow)
		{
			float fCenterY = (fTop + fBottom) / 2.0f;
			SizeF oValueSize = oGraphics.MeasureString(sValue, this.Font);

			if (oValueSize.Height + 2.0f*fMarginText < (fBottom - fTop))
			{
				RectangleF oTextArea = new RectangleF(fCenterX - oValueSize.Width/2.0f - fMarginText,
												      fCenterY - oValueSize.Height/2.0f - fMarginText,
													  oValueSize.Width + 2.0f*fMarginText,
													  oValueSize.Height + 2.0f*fMarginText);
				oPen.StartCap = LineCap.ArrowAnchor;
				oPen.EndCap = LineCap.Flat;
				oGraphics.DrawLine(oPen, fCenterX, fTop, fCenterX, oTextArea.Top);
				oGraphics.DrawLine(oPen, fCenterX, fBottom, fCenterX, oTextArea.Bottom);
				oGraphics.DrawString(sValue, this.Font, oBrush, oTextArea, m_oFormatCenter);
			}
			else
			{
				if (2.0f*fMarginArrow < (fBottom - fTop))
				{
					oPen.StartCap = LineCap.ArrowAnchor;
					oPen.EndCap = LineCap.ArrowAnchor;
					oGraphics.DrawLine(oPen, fCenterX, fTop, fCenterX, fBottom);
				}
			}
		}
	#endregion

	#region .COORDS CONVERTER.

		private float ToScreenX(float fDataX)
		{
			// Scales from RectMax to the inner client width; Math.Max keeps the divisor positive
			// when RectMax has zero width.
			return this.Margin.Left + ((float)this.ClientSize.Width - 1 - this.Margin.Horizontal)*(fDataX - this.m_oRectMax.X)/Math.Max(0.001f, this.m_oRectMax.Width);
		}
		private float ToScreenY(float fDataY)
		{
			return this.Margin.Top + ((float)this.ClientSize.Height - 1 - this.Margin.Vertical)*(fDataY - this.m_oRectMax.Y)/Math.Max(0.001f, this.m_oRectMax.Height);
		}
		private float ToDataX(float fScreenX)
		{
			// The inverse of ToScreenX, with the same guard against a zero pixel span.
			return m_oRectMax.X + m_oRectMax.Width*(fScreenX - this.Margin.Left)/Math.Max(0.001f, this.ClientSize.Width - 1 - this.Margin.Horizontal);
		}
		private float ToDataY(float fScreenY)
		{
			return m_oRectMax.Y + m_oRectMax.Height*(fScreenY - this.Margin.Top)/Math.Max(0.001f, this.ClientSize.Height - 1 - this.Margin.Vertical);
		}
	#endregion

	#region .MOUSE TRACK CURSOR.

		private MouseTrackPos GetMouseTrackPos()
		{
			Point oMouse = this.PointToClient(Control.MousePosition);
			// Outside the rectangle widened by the snap distance nothing is grabbed.
			if (oMouse.X < m_oRectPaint.Left - m_fTrackSnap ||
				oMouse.Y < m_oRectPaint.Top - m_fTrackSnap||
				oMouse.X > m_oRectPaint.Right + m_fTrackSnap ||
				oMouse.Y > m_oRectPaint.Bottom + m_fTrackSnap) return MouseTrackPos.None;

			bool bLeft = Math.Abs(oMouse.X - m_oRectPaint.Left) <= this.m_fTrackSnap;
			bool bTop = Math.Abs(oMouse.Y - m_oRectPaint.Top) <= this.m_fTrackSnap;
			bool bRight = Math.Abs(oMouse.X - m_oRectPaint.Right) <= this.m_fTrackSnap;
			bool bBottom = Math.Abs(oMouse.Y - m_oRectPaint.Bottom) <= this.m_fTrackSnap;

			// Corners are tested before single edges, so near a corner both resize together.
			// Example: snap 4, Left 10, Top 20, mouse (12, 18) gives LeftTop. On narrow rectangles
			// Left wins over Right.
			if (bLeft && bTop) return MouseTrackPos.LeftTop;
			if (bRight && bTop) return MouseTrackPos.RightTop;
			if (bRight && bBottom) return MouseTrackPos.RightBottom;
			if (bLeft && bBottom) return MouseTrackPos.LeftBottom;
			if (bLeft) return MouseTrackPos.Left;
			if (bTop) return MouseTrackPos.Top;
			if (bRight) return MouseTrackPos.Right;
			if (bBottom) return MouseTrackPos.Bottom;

			return MouseTrackPos.Center;
		}
		private void SetMouseTrackCursor(MouseTrackPos ePos)
		{
			switch (ePos)
			{
				// None restores the default cursor; Center shows the move cursor.
				case MouseTrackPos.None: this.Cursor = this.DefaultCursor; break;
				case MouseTrackPos.LeftTop:
				case MouseTrackPos.RightBottom: this.Cursor = Cursors.SizeNWSE; break;
				case MouseTrackPos.RightTop:
				case MouseTrackPos.LeftBottom: this.Cursor = Cursors.SizeNESW; break;
				case MouseTrackPos.Left:
				case MouseTrackPos.Right: this.Cursor = Cursors.SizeWE; break;
				case MouseTrackPos.Top:
				case MouseTrackPos.Bottom: this.Cursor = Cursors.SizeNS; break;
				case MouseTrackPos.Center: this.Cursor = Cursors.SizeAll; break;
			}
		}
		#region .ENUMERATORS.

		private enum MouseTrackPos
		{
			None = 0,
			Left = 1,
			Top = 2,
			Right = 3,
			Bottom = 4,
			LeftTop = 5,
			RightTop = 6,
			RightBottom = 7,
			LeftBottom = 8,
			Center = 9
		}
		#endregion
	#endregion
    }
}

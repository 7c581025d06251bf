using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MELSALIO.Controls.ColorPicker.Classes.Colors;

namespace MELSALIO.Controls.ColorPicker.Controls
{
    /// <summary>
    /// Палитра, в стиле Photoshop, зависит от Alpha-channel и Hue значений.
    /// </summary>
    public class PhotoshopPalette : ControlBase
    {
	#region .PROPERTIES + EVENTS.

		/// <summary>
		/// Событие: Изменился выбранный цвет.
		/// </summary>
		public event EventHandler SelectedColorChanged;
		/// <summary>
		/// Поднимает событие: Изменился выбранный цвет.
		/// </summary>
		private void OnSelectedColorChanged()
		{
			if (this.SelectedColorChanged != null)
				this.SelectedColorChanged(this, null);
		}

		/// <summary>
		/// Свойство: Прозрачность выбранного цвета.
		/// </summary>
		public int SelectedAlpha
		{
			get { return this.m_nSelectedAlpha; }
			set
			{
				// Alpha is baked into the cached gradients, so a change rebuilds the bitmap.
				if (value == this.m_nSelectedAlpha) return;
				this.m_nSelectedAlpha = value;
				this.DestroyImage();
				this.Invalidate();
			}
		}
		/// <summary>
		/// Свойство: Выбранный цвет.
		/// </summary>
		public HsvColor SelectedColor
		{
			get { return this.m_oSelectedColor; }
			set
			{
				// The cached background depends only on hue and alpha, so only a change in one of
				// them rebuilds it.
				if (value.Hue != this.m_oSelectedColor.Hue)
					this.DestroyImage();
				// A new saturation or value clears the selector position, so PaintSelector works
				// it out again from the colour.
				if (value.Saturation != this.m_oSelectedColor.Saturation ||
					value.Value != this.m_oSelectedColor.Value)
					this.m_oSelectorPosition = Point.Empty;
				this.m_oSelectedColor = value;
				this.Invalidate();
			}
		}
	#endregion

	#region .FIELDS.

		/// <summary>
		/// Выбранный цвет.
		/// </summary>
		private HsvColor m_oSelectedColor = new HsvColor();
		/// <summary>
		/// Уровень прозрачности.
		/// </summary>
		private int m_nSelectedAlpha = 255;
		/// <summary>
		/// Изображение фона сенсора.
		/// </summary>
		private Bitmap m_oBackImage = null;
		/// <summary>
		/// Координаты сенсорного круга.
		/// </summary>
		private Point m_oSelectorPosition = Point.Empty;
	#endregion

	#region .APPLICATION INTERFACE.

		/// <summary>
		/// Прорисовка палитры.
		/// </summary>
		/// <param name="e">Данные для прорисовки.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.PaintImage(e.Graphics);
			this.PaintSelector(e.Graphics);
			this.PaintBorder(e.Graphics);
		}
		/// <summary>
		/// Событие: Мышка была нажата.
		/// </summary>
		/// <param name="e">Данные события.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (!this.m_bMouseClicked) return;
			this.ProcessMouse(e);
		}
		/// <summary>
		/// Событие: Мышка была перемещена.
		/// </summary>
		/// <param name="e">Данные события.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			if (!this.m_bMouseClicked) return;
			this.ProcessMouse(e);
		}
	#endregion

	#region .GRAPHICS.

		/// <summary>
		/// Прорисовка содержимого палитры.
		/// </summary>
		/// <param name="oGraphics">Графика, с которой производим работу.</param>
		private void PaintImage(Graphics oGraphics)
		{
			try
			{
                if (this.ClientSize.Width < 1 || this.ClientSize.Height < 1) return;
				// The cache is rebuilt whenever the client size no longer matches the bitmap.
				if (m_oBackImage != null)
					if (m_oBackImage.Width != this.ClientSize.Width || m_oBackImage.Height != this.ClientSize.Height)
					{
						this.DestroyImage();
						// The selector is worked out again for the new size.
						this.m_oSelectorPosition = Point.Empty;
					}
				if (m_oBackImage == null)
				{
					m_oBackImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
					if (m_oBackImage == null) return;

					// The bitmap has three layers. A checkerboard shows through transparency. Over
					// it, a horizontal gradient runs from white to the pure hue at the chosen
					// alpha. On top, a vertical gradient runs from transparent to black at that
					// alpha.
					HsvColor oColorAlpha = new HsvColor(this.m_oSelectedColor.Hue, 100, 100);
					Color oColor = Color.FromArgb(this.m_nSelectedAlpha, Color.Black);
					Color oColorBG = Color.FromArgb(this.m_nSelectedAlpha, Color.White);
					Color oColorAlphaBG = Color.FromArgb(this.m_nSelectedAlpha, oColorAlpha.ToColor());
					Graphics oDrawGraphics = Graphics.FromImage(m_oBackImage);
					oDrawGraphics.CompositingQuality = CompositingQuality.AssumeLinear;
					oDrawGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					// The checkerboard is anchored to the client origin, so its squares line up
					// with the control.
					oDrawGraphics.RenderingOrigin = this.ClientRectangle.Location;
					HatchBrush oHatchBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White);
					oDrawGraphics.FillRectangle(oHatchBrush, this.ClientRectangle);
					LinearGradientBrush oGradientBrush = new LinearGradientBrush(this.ClientRectangle, oColorBG, oColorAlphaBG, LinearGradientMode.Horizontal);
					oDrawGraphics.FillRectangle(oGradientBrush, this.ClientRectangle);
					oGradientBrush.Dispose();
					Rectangle oInversePoint = this.ClientRectangle;
					oGradientBrush = new LinearGradientBrush(oInversePoint, Color.Transparent, oColor, LinearGradientMode.Vertical);
					oDrawGraphics.FillRectangle(oGradientBrush, oInversePoint);
					oGradientBrush.Dispose();
					oHatchBrush.Dispose();
					oDrawGraphics.Dispose();
				}
				oGraphics.DrawImage(m_oBackImage, this.ClientRectangle);
			}
			catch { }
		}
		/// <summary>
		/// Прорисовка курсора-сенсора.
		/// </summary>
		/// <param name="oGraphics">Графика, с которой производим работу.</param>
		private void PaintSelector(Graphics oGraphics)
		{
			if (m_oBackImage == null) return;

			int nX = this.m_oSelectorPosition.X;
			int nY = this.m_oSelectorPosition.Y;
			if (this.m_oSelectorPosition.IsEmpty)
			{
				// Saturation runs left to right and value runs top to bottom. Example: a 101x101
				// bitmap with S 50 and V 25 gives (50, 75).
				nX = (this.m_oBackImage.Width - 1)*m_oSelectedColor.Saturation/100;
				nY = (this.m_oBackImage.Height - 1)*(100 - m_oSelectedColor.Value)/100;
				this.m_oSelectorPosition.X = nX;
				this.m_oSelectorPosition.Y = nY;
			}
			// Drawn at any position, the top-left corner (0, 0) included.
			{
				int nSize = 2;
				using (Pen oPen = new Pen(this.ForeColor)) oGraphics.DrawRectangle(oPen,
					nX - nSize + 1, nY - nSize + 1, 2*(nSize - 1) + 1, 2*(nSize - 1) + 1);
				oGraphics.DrawRectangle(SystemPens.ButtonHighlight,
					nX - nSize, nY - nSize, 2*nSize + 1, 2*nSize + 1);
			}
		}
		/// <summary>
		/// Прорисовка границы палитры.
		/// </summary>
		/// <param name="oGraphics">Графика, с которой производим работу.</param>
		private void PaintBorder(Graphics oGraphics)
		{
			ControlPaint.DrawBorder3D(oGraphics, this.ClientRectangle, this.Border3DStyle);
		}
	#endregion

	#region .PROCESSING BUSINESS LOGIC.

		/// <summary>
		/// Логика обработки мышки.
		/// </summary>
		/// <param name="e">Данные события.</param>
		private void ProcessMouse(MouseEventArgs e)
		{
			// This needs a pressed button and a bitmap that has already been built.
			if (e.Button == MouseButtons.None || m_oBackImage == null) return;
			// The point is clamped into the bitmap, so dragging outside the control keeps the
			// colour at an edge.
			int nX = Math.Max(0, Math.Min(m_oBackImage.Width - 1, e.X));
			int nY = Math.Max(0, Math.Min(m_oBackImage.Height - 1, e.Y));
			this.m_oSelectedColor = this.ColorFromPosition(nX, nY);
			this.m_oSelectorPosition = new Point(nX, nY);
			this.OnSelectedColorChanged();
			this.Invalidate();
		}
		/// <summary>
		/// Вычислить цвет по координатам.
		/// </summary>
		/// <param name="nX">Координата Х.</param>
		/// <param name="nY">Координата Y.</param>
		/// <returns>Полученный цвета.</returns>
		private HsvColor ColorFromPosition(int nX, int nY)
		{
			// This is the inverse of the selector mapping. Integer division truncates: x 50 of
			// width 101 gives 50, and y 25 of height 101 gives 100 - 25 = 75.
			int nSaturation = 100*nX/(m_oBackImage.Width - 1);
			int nValue = 100 - 100*nY/(m_oBackImage.Height - 1);
			// Hue is kept as it is. The field only picks saturation and value.
			int nHue = this.m_oSelectedColor.Hue;
			return new HsvColor(nHue, nSaturation, nValue);
		}
		/// <summary>
		/// Уничтожить кэшированное изображение фона.
		/// </summary>
		private void DestroyImage()
		{
			if (this.m_oBackImage != null)
			{
				this.m_oBackImage.Dispose();
				GC.SuppressFinalize(this.m_oBackImage);
				GC.Collect();
				this.m_oBackImage = null;
			}
		}
	#endregion
    }
}

using System;
using System.Drawing;

namespace MELSALIO.Controls.ColorPicker.Classes.Colors
{
	/// <summary>
	/// Структура RGB цвета.
	/// </summary>
    public struct RgbColor
    {
	#region .FIELDS.

		/// <summary>
		/// Красный цвет.
		/// </summary>
		public int Red;
		/// <summary>
		/// Зеленый цвет.
		/// </summary>
		public int Green;
		/// <summary>
		/// Синий цвет.
		/// </summary>
		public int Blue;
	#endregion

	#region .CONSTRUCTORS.

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="R">Красная составляющая.</param>
		/// <param name="G">Зеленая составляющая.</param>
		/// <param name="B">Синия составляющая.</param>
		public RgbColor(int R, int G, int B)
		{
			this.Red = R;
			this.Green = G;
			this.Blue = B;
		}
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="oColor">Цвет для инициализации.</param>
		public RgbColor(Color oColor)
		{
			this.Red = oColor.R;
			this.Green = oColor.G;
			this.Blue = oColor.B;
		}
	#endregion

	#region .METHODS.

		/// <summary>
		/// Конвертировать HSV цвет в RGB.
		/// </summary>
		/// <param name="hsv">Данные HSV цвета.</param>
		/// <returns>Данные RGB цвета.</returns>
		public static RgbColor FromHsv(HsvColor hsv)
		{
			return hsv.ToRgb();
		}
		/// <summary>
		/// Конвертировать данные RGB в формат Color.
		/// </summary>
		/// <returns>Данные цвета в формате Color.</returns>
		public Color ToColor()
		{
			return Color.FromArgb(this.Red, this.Green, this.Blue);
		}
		/// <summary>
		/// Конвертировать RGB цвет в HSV.
		/// </summary>
		/// <returns>Данные HSV цвета.</returns>
		public HsvColor ToHsv()
		{
			double red = Red/255.0;
			double green = Green/255.0;
			double blue = Blue/255.0;
			double min, max, delta;
			min = Math.Min(Math.Min(red, green), blue);
			max = Math.Max(Math.Max(red, green), blue);
			delta = max - min;
			double h, s, v;
			v = max;
			// Black and greys have no defined hue, so hue and saturation are both set to 0.
			if (max == 0 || delta == 0)
			{
				s = 0;
				h = 0;
			}
			else
			{
				s = delta/max;
				// The hue's position within a sector depends on which channel is largest. Example:
				// (255, 128, 0) gives (0.502 - 0)/1 * 60 = 30.1, so hue 30, S 100, V 100.
				if (red == max) h = (green - blue)/delta;
				else if (green == max) h = 2 + (blue - red)/delta;
				else h = 4 + (red - green)/delta;
			}
			h *= 60;
			// When red is largest, a negative offset is wrapped into 0..360.
			if (h < 0) h += 360;
			// Truncating here and in ToRgb means a round trip can lose a step.
			return new HsvColor((int)h, (int)(s*100), (int)(v*100));
		}
		/// <summary>
		/// Получить строковое определение.
		/// </summary>
		/// <returns>Строковое определение.</returns>
		public override string ToString()
		{
			return String.Format("({0}, {1}, {2})", this.Red, this.Green, this.Blue);
		}
	#endregion
    }
}

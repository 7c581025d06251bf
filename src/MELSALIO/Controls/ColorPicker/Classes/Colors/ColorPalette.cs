using System;
using System.Drawing;
using System.Collections.Generic;

namespace MELSALIO.Controls.ColorPicker.Classes.Colors
{
	/// <summary>
	/// Палитра цветов.
	/// </summary>
    public class ColorPalette : System.Collections.Generic.List<Color>
    {
		/// <summary>
		/// Сортировать цвета по тону.
		/// </summary>
		public void SortByHue()
		{
			this.Sort(new ColorSorterHSV());
		}

		/// <summary>
		/// Сортировщик HSV.
		/// </summary>
		private class ColorSorterHSV : System.Collections.Generic.IComparer<Color>
		{
			/// <summary>
			/// Сравнение двух цветов.
			/// </summary>
			/// <param name="oColor1">Цвет 1.</param>
			/// <param name="oColor2">Цвет 2.</param>
			/// <returns>Результат сравнения.</returns>
			public int Compare(Color oColor1, Color oColor2)
			{
				// The order is alpha ascending first, then hue in degrees, then saturation, then
				// brightness.
				if (oColor1.A != oColor2.A)
					return oColor1.A - oColor2.A;
				// Differences are scaled by 1000 before the int cast, so fractional differences
				// still count. Values closer than 0.001 compare equal and fall through to the next
				// key.
				int nDelta = (int)(1000 * (oColor1.GetHue() - oColor2.GetHue()));
				if (nDelta != 0) return nDelta;
				nDelta = (int)(1000 * (oColor1.GetSaturation() - oColor2.GetSaturation()));
				if (nDelta != 0) return nDelta;
				return (int)(1000*(oColor1.GetBrightness() - oColor2.GetBrightness()));
			}
		}
    }
}

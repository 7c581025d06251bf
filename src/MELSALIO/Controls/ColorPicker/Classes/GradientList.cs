/*
 * Holds colour stops (value, colour) and maps a number to a colour blended between neighbouring
 * stops. Every method assumes the stops are sorted ascending by Value: range and position read
 * only the first and last stops, and GetColor walks forward to the first stop at or above the
 * value. Item converts to and from "argb|value" text with invariant formatting.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;


namespace MELSALIO.Controls.ColorPicker.Classes
{
	#region GradientList

	public class GradientList : List<GradientList.Item>

	{

		/// <summary>
		/// Both outputs are always set, but the result is false for fewer than two stops or a
		/// spread of 0.0001 or less.
		/// </summary>
		public bool GetRange(ref double dMinimum, ref double dMaximum)
		{
			if (Count < 1)
			{
				dMinimum = dMaximum = 0;
				return false;
			}
			if (Count == 1)
			{
				dMinimum = dMaximum = this[0].Value;
				return false;
			}
			dMaximum = this[Count-1].Value;
			dMinimum = this[0].Value;
			return ((dMaximum - dMinimum) > 0.0001);
		}

		/// <summary>
		/// Clamped to 0..1; stops 10 and 30 with value 15 give (15-10)/20 = 0.25. The 0.0001 floor
		/// keeps equal end values from dividing by zero.
		/// </summary>
		public double GetPosition(double dValue)
		{
			if (Count < 2)
				return 0;
			double dMaximum = this[Count-1].Value;
			double dMinimum = this[0].Value;
			return Math.Max(0, Math.Min(1, (dValue - dMinimum) / Math.Max(0.0001, (dMaximum - dMinimum))));
		}

		public Color GetColor(double dValue, Color oColorDef)
		{
			if (Count < 1)
				return oColorDef;
			if (Count == 1)
				return this[0].Color;
			// Values outside the stops clamp to the end colours.
			if (dValue <= this[0].Value)
				return this[0].Color;
			if (dValue >= this[Count-1].Value)
				return this[Count-1].Color;

			for (int n = 1; n < Count; n++)
			{
				if (dValue <= this[n].Value)
				{
					Item iStart = this[n - 1];
					Item iEnd = this[n];
					// Stops 0 (0,0,0) and 10 (255,100,0), both alpha 255, at value 5: percent 0.5,
					// so R 127 (127.5 truncated), G 50, B 0.
					double percent = (dValue - iStart.Value) / Math.Max(0.0001, (iEnd.Value - iStart.Value));
					return Color.FromArgb(
						(int) (iStart.Color.A + (iEnd.Color.A - iStart.Color.A) * percent),
						(int) (iStart.Color.R + (iEnd.Color.R - iStart.Color.R) * percent),
						(int) (iStart.Color.G + (iEnd.Color.G - iStart.Color.G) * percent),
						(int) (iStart.Color.B + (iEnd.Color.B - iStart.Color.B) * percent));
				}
			}
			return oColorDef;
		}

		public void CopyFrom(GradientList oGradient)
		{
			Clear();
			// AddRange shares the same Item objects, so editing a stop changes both lists.
			AddRange(oGradient);
		}



		public class Item
		{
			public double Value;
			public Color Color = Color.Transparent;

			public Item() {}

			public Item(Color oColor, double dValue)
			{
				Color = oColor;
				Value = dValue;
			}

			public override string ToString()
			{
				return Color.ToArgb().ToString(NumberFormatInfo.InvariantInfo) + "|" + Value.ToString(NumberFormatInfo.InvariantInfo);
			}

			public bool FromString(string s)
			{
				string[] ars = s.Split('|');
				if ((ars == null) || (ars.Length != 2))
					return false;
				int iC = 0;
				if (int.TryParse(ars[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out iC) == false)
					return false;
				// A failed TryParse still sets Value to 0, while Color stays unchanged.
				if (double.TryParse(ars[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out this.Value) == false)
					return false;
				this.Color = Color.FromArgb(iC);
				return true;
			}
		}
	}

	#endregion
}

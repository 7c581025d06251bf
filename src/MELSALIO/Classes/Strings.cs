/*
 * Converts between settings text and numbers, booleans, colors, points, sizes and fonts. It always
 * uses the invariant culture, so saved text reads back the same on any locale. Each To method
 * returns the caller's default on empty, malformed or wrongly shaped input instead of throwing.
 * The From methods write composite values with '|' between parts, in the order the To methods read
 * them, and write booleans as 1 and 0.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace MELSALIO.Classes
{
	public class Strings
	{
		/// <summary>
		/// NumberStyles.Number allows a sign, surrounding spaces, thousands separators and a
		/// decimal point, but the value must be integral: "1,000" gives 1000, while "2.5" fails and
		/// returns the default.
		/// </summary>
		public static int ToInt(string sValue, int nDefValue)
		{
			if (string.IsNullOrEmpty(sValue))
			{
				return nDefValue;
			}

			int nResult = nDefValue;
			if (!int.TryParse(sValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nResult))
			{
				return nDefValue;
			}

			return nResult;
		}

		public static double ToDouble(string sValue, double dDefValue)
		{
			if (string.IsNullOrEmpty(sValue))
			{
				return dDefValue;
			}

			double dResult = dDefValue;
			// Exponents are allowed on top of the Number style, so "1.5E3" reads as 1500.
			if (!double.TryParse(sValue, NumberStyles.Number | NumberStyles.AllowExponent, NumberFormatInfo.InvariantInfo, out dResult))
			{
				return dDefValue;
			}

			return dResult;
		}

		/// <summary>
		/// Accepts 1, 0, true and false, with the words in any letter case. Null, empty or any
		/// other text yields the default.
		/// </summary>
		public static bool ToBool(string sValue, bool bDefValue)
		{
			if (sValue == "1" || string.Compare(sValue, "true", true) == 0)
			{
				return true;
			}

			if (sValue == "0" || string.Compare(sValue, "false", true) == 0)
			{
				return false;
			}

			return bDefValue;
		}

		public static Color ToColor(string sValue, Color oDefValue)
		{
			if (string.IsNullOrEmpty(sValue))
			{
				return oDefValue;
			}

			int nColor = 0;
			// A plain integer is read first, as packed ARGB, so "-1" gives opaque white. Only text
			// that is not an integer reaches the HTML parser.
			if (int.TryParse(sValue, NumberStyles.Number, CultureInfo.InvariantCulture, out nColor))
			{
				return Color.FromArgb(nColor);
			}

			// ColorTranslator.FromHtml throws on text it cannot read, and the empty catch turns
			// that into the default.
			try
			{
				return ColorTranslator.FromHtml(sValue);
			}
			catch
			{
			}

			return oDefValue;
		}

		public static PointF ToPointF(string sValue, PointF oDefValue)
		{
			if (string.IsNullOrEmpty(sValue))
			{
				return oDefValue;
			}

			// Expects exactly two parts, as in "x|y": "1.5|2" gives (1.5, 2), while "1" or "1|2|3"
			// returns the default.
			string[] oStrs = sValue.Split('|');
			if (oStrs == null || oStrs.Length != 2)
			{
				return oDefValue;
			}

			double dX = (double)oDefValue.X;
			if (!double.TryParse(oStrs[0], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dX))
			{
				return oDefValue;
			}

			double dY = (double)oDefValue.Y;
			if (!double.TryParse(oStrs[1], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dY))
			{
				return oDefValue;
			}

			return new PointF((float)dX, (float)dY);
		}

		public static Size ToSize(string sValue, Size oDefValue)
		{
			if (string.IsNullOrEmpty(sValue))
			{
				return oDefValue;
			}

			string[] oStrs = sValue.Split('|');
			if (oStrs == null || oStrs.Length != 2)
			{
				return oDefValue;
			}

			int nW = 0;
			if (!int.TryParse(oStrs[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nW))
			{
				return oDefValue;
			}

			int nH = 0;
			if (!int.TryParse(oStrs[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nH))
			{
				return oDefValue;
			}

			return new Size(nW, nH);
		}

		public static Font ToFont(string sValue, Font oDefValue)
		{
			try
			{
				if (string.IsNullOrEmpty(sValue))
				{
					return oDefValue;
				}

				// Expects "name|size|style|unit" as FromFont writes it, for example
				// "Arial|9.75|1|3". The try block also covers the Font constructor, so a size it
				// rejects makes the method return the default.
				string[] oValues = sValue.Split('|');
				if (oValues == null || oValues.Length != 4)
				{
					return oDefValue;
				}

				double dSize = 0.0;
				if (!double.TryParse(oValues[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out dSize))
				{
					return oDefValue;
				}

				int nStyle = 0;
				if (!int.TryParse(oValues[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nStyle))
				{
					return oDefValue;
				}

				int nUnit = 0;
				if (!int.TryParse(oValues[3], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nUnit))
				{
					return oDefValue;
				}

				return new Font(oValues[0], (float)dSize, (FontStyle)nStyle, (GraphicsUnit)nUnit);
			}
			catch
			{
			}

			return oDefValue;
		}

		public static string FromInt(int nValue)
		{
			return nValue.ToString(NumberFormatInfo.InvariantInfo);
		}

		public static string FromDouble(double dValue)
		{
			return dValue.ToString(NumberFormatInfo.InvariantInfo);
		}

		public static string FromBool(bool bValue)
		{
			return bValue ? "1" : "0";
		}

		public static string FromPointF(PointF oPoint)
		{
			string sRes = "";
			
			sRes += oPoint.X.ToString(NumberFormatInfo.InvariantInfo);
			sRes += "|";
			sRes += oPoint.Y.ToString(NumberFormatInfo.InvariantInfo);
			
			return sRes;
		}

		public static string FromSize(Size oSize)
		{
			string sRes = "";

			sRes += oSize.Width.ToString(NumberFormatInfo.InvariantInfo);
			sRes += "|";
			sRes += oSize.Height.ToString(NumberFormatInfo.InvariantInfo);

			return sRes;
		}

		/// <summary>
		/// With bHex the result is "#" followed by alpha, red, green and blue as two uppercase hex
		/// digits each, so opaque red gives #FFFF0000. Otherwise the result is the signed ARGB
		/// integer, which ToColor reads back.
		/// </summary>
		public static string FromColor(Color oColor, bool bHex)
		{
			if (bHex)
			{
				string sF = "X2";
				return "#" + oColor.A.ToString(sF) + oColor.R.ToString(sF) + oColor.G.ToString(sF) + oColor.B.ToString(sF);
			}
			else
			{
				return Strings.FromInt(oColor.ToArgb());
			}
		}

		public static string FromFont(Font oFont)
		{
			string sRes = "";

			sRes += oFont.Name + "|";
			sRes += oFont.Size.ToString(NumberFormatInfo.InvariantInfo) + "|";
			sRes += ((int)oFont.Style).ToString(NumberFormatInfo.InvariantInfo) + "|";
			sRes += ((int)oFont.Unit).ToString(NumberFormatInfo.InvariantInfo);

			return sRes;
		}
	}
}

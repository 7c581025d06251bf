/*
 * Holds fader settings: one of three layout codes, Left/Top/Right/Bottom values defaulting to 0.0
 * and 1.0, and a fill color that starts black.
 */
using System.Drawing;
using MELSALIO.Classes;

namespace MELSALIO.Plugins.EffectFader
{
	public class SettingsEffectFader
	{
		public const int c_nLayoutHorizontal = 0;
		public const int c_nLayoutVertical = 1;
		public const int c_nLayoutEllipse = 2;

		public int Layout = c_nLayoutHorizontal;
		public double Left = 0.0;
		public double Top = 0.0;
		public double Right = 1.0;
		public double Bottom = 1.0;
		public Color Color = Color.Black;
	}
}

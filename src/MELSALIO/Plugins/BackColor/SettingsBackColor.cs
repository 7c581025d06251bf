using System.Drawing;

namespace MELSALIO.Plugins.BackColor
{
	/// <summary>
	/// Settings of the background fill plugin.
	/// </summary>
	public class SettingsBackColor
	{
		/// <summary>
		/// Brush type id; it matches an id in the fill style list of the settings control.
		/// </summary>
		public int BrushType = 1;
		public Color BrushColor1 = SystemColors.Desktop;
		public Color BrushColor2 = Color.Black;

		public SettingsBackColor()
		{
		}
	}
}

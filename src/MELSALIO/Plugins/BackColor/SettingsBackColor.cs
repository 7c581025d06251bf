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
		public int BrushType = (int)MELSALIO.Classes.Rendering.Paint.BrushStyles.Solid;
		public Color BrushColor1 = SystemColors.Desktop;
		public Color BrushColor2 = Color.Black;

		public SettingsBackColor()
		{
		}
	}
}

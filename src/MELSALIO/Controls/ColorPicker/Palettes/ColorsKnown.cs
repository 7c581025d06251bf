/*
 * Fills the picker list with the KnownColor enum values 28 through 167, sorted by hue and labelled
 * by color name. The list is wrapped in BeginUpdate and EndUpdate so it redraws once.
 */
using System.Drawing;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
	public class ColorsKnown : ColorsBase
	{
		public ColorsKnown()
		{
			this.m_sTitle			= "Known Colors";
			this.m_bSupportAlpha	= false;

			Classes.Colors.ColorPalette oPalette = new Classes.Colors.ColorPalette();
			for (int i = 28; i <= 167; ++i)
			{
				oPalette.Add(Color.FromKnownColor((KnownColor)i));
			}
			oPalette.SortByHue();

			this.list.BeginUpdate();
			this.list.Items.Clear();

			foreach (Color oColor in oPalette)
			{
				this.list.Items.Add(new Controls.ListBoxColors.Item(oColor.Name, oColor));
			}

			this.list.EndUpdate();
		}
	}
}

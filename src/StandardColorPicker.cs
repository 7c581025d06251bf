/*
 * Fills the inherited color list with sixteen fixed entries, from black through the half-intensity
 * and full-intensity primaries and their mixes to silver and white, and gives the picker its
 * display name.
 */
using System.Drawing;

public sealed class StandardColorPicker : ColorListPicker {
	/// <summary>
	/// The base constructor has already created colorList and attached its selection handler; Clear
	/// leaves no entry selected before the fixed entries are added.
	/// </summary>
	public StandardColorPicker() : base() {
		this.colorName = StringResolver.Lookup( -97443788 );
		this.isActive = false;

		colorList.BeginUpdate();

		colorList.Items.Clear();
		// FromArgb with three components gives full alpha, so ApplyColor's ARGB match finds an
		// entry only for fully opaque colors with exactly these values, e.g. (128, 0, 0) but not
		// (127, 0, 0).
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443808 ), Color.FromArgb( 0, 0, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443756 ), Color.FromArgb( 0, 0, 128 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443772 ), Color.FromArgb( 0, 128, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443725 ), Color.FromArgb( 128, 0, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443740 ), Color.FromArgb( 0, 128, 128 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443692 ), Color.FromArgb( 128, 0, 128 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443711 ), Color.FromArgb( 128, 128, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443665 ), Color.FromArgb( 128, 128, 128 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443617 ), Color.FromArgb( 0, 0, 255 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443628 ), Color.FromArgb( 0, 255, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443640 ), Color.FromArgb( 255, 0, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443586 ), Color.FromArgb( 0, 255, 255 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443597 ), Color.FromArgb( 255, 0, 255 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443611 ), Color.FromArgb( 255, 255, 0 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443048 ), Color.FromArgb( 192, 192, 192 ) ) );
		colorList.Items.Add( new ColorListBox.ColorEntry( StringResolver.Lookup( -97443059 ), Color.FromArgb( 255, 255, 255 ) ) );

		colorList.EndUpdate();
	}

	protected override void ResetValue() {
		base.ResetValue();
		// Runs through ApplyResources; the name is looked up again by resource key, passing the
		// same text the constructor assigned as the second argument.
		colorName = Localization.TextResources.Text2( StringResolver.Lookup( -97443071 ), StringResolver.Lookup( -97443788 ) );
	}
}

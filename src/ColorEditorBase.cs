/*
 * Provides a control that keeps a selected color and a display name and notifies listeners through
 * a Changed callback list; ColorListPicker adds a docked list of color entries kept in step with
 * that color. SetSelectedColor and ApplyResources route through the virtual ApplyColor and
 * ResetValue, which subclasses override.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class ColorEditorBase : UserControl, IBorderPanel {
	private EventHandler changed;
	protected bool isActive;
	protected string colorName = string.Empty;
	protected Color selectedColor = Color.Black;

	public ColorEditorBase() {
	}

	[MethodImpl( MethodImplOptions.Synchronized )]
	public void AddChanged( EventHandler handler ) {
		changed += handler;
	}

	[MethodImpl( MethodImplOptions.Synchronized )]
	public void RemoveChanged( EventHandler handler ) {
		changed -= handler;
	}

	protected virtual void RaiseChanged() {
		if (changed != null) {
			changed( this, null );
		}
	}

	public string GetColorName() {
		return colorName;
	}

	public bool IsActive() {
		return isActive;
	}

	public Color GetSelectedColor() {
		return selectedColor;
	}

	public void SetSelectedColor( Color color ) {
		ApplyColor( color );
	}

	public void ApplyResources() {
		ResetValue();
	}

	protected virtual void ApplyColor( Color color ) {
		selectedColor = color;
	}

	protected virtual void ResetValue() {
	}
}

public class ColorListPicker : ColorEditorBase {
	protected ColorListBox colorList;

	public ColorListPicker() {
		InitializeComponent();

		colorList.SelectedIndexChanged += new EventHandler( ColorList_SelectedIndexChanged );
	}

	private void InitializeComponent() {
		this.colorList = new ColorListBox();
		this.SuspendLayout();

		this.colorList.Dock = DockStyle.Fill;
		this.colorList.DrawMode = DrawMode.OwnerDrawFixed;
		this.colorList.Font = new Font( StringResolver.Lookup( -97440523 ), 7.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)204 );
		this.colorList.FormattingEnabled = true;
		this.colorList.IntegralHeight = false;
		this.colorList.ItemHeight = 16;
		this.colorList.Location = new Point( 0, 0 );
		this.colorList.Name = StringResolver.Lookup( -97443824 );
		this.colorList.SetSelectedEntry( null );
		this.colorList.Size = new Size( 150, 150 );
		this.colorList.TabIndex = 0;

		this.Controls.Add( this.colorList );
		this.Name = StringResolver.Lookup( -97443835 );
		this.ResumeLayout( false );
	}

	protected override void ApplyColor( Color color ) {
		base.ApplyColor( color );

		// Matching by ARGB value rather than Color equality treats a named color and the same
		// FromArgb value as one; with no match the list selection is left unchanged.
		int argb = selectedColor.ToArgb();
		for (int index = 0; index < colorList.Items.Count; index++) {
			ColorListBox.ColorEntry entry = (ColorListBox.ColorEntry)colorList.Items[index];
			if (argb == entry.SwatchColor.ToArgb()) {
				colorList.SelectedIndex = index;
				return;
			}
		}
	}

	private void ColorList_SelectedIndexChanged( object sender, EventArgs e ) {
		if (colorList.GetSelectedEntry() == null) {
			return;
		}
		// Setting SelectedIndex in ApplyColor can also lead here, which then raises Changed.
		selectedColor = colorList.GetSelectedEntry().SwatchColor;
		RaiseChanged();
	}
}

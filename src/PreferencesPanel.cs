/*
 * Edits a PanelSettings record, a style value plus background and text colors, and a general
 * panel's enabled flag through a checkbox, a value combo box and two color buttons. LoadValues
 * copies the settings into the controls; the handlers copy user changes back and call MarkChanged.
 * A shared busy flag makes each handler return while another update is in progress, so values
 * pushed in by code are not written back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class PanelSettings {
	/// <summary>
	/// Defaults to 1, the value of the first style item and the second argument passed to
	/// SelectValue and GetSelectedValue.
	/// </summary>
	public int SelectedValue = 1;
	public Color BackColor = SystemColors.Desktop;
	public Color TextColor = Color.Black;
}

public sealed partial class PreferencesPanel : EditorControl, IBorderPanel {
	private GeneralPanel settings;
	private PanelSettings config;
	private bool busy;

	public PreferencesPanel( GeneralPanel settings, PanelSettings config ) {
		InitializeComponent();
		// PopulateStyles runs before the handlers are attached and before config is assigned, so
		// its null check skips the selection and no event reaches the handlers.
		PopulateStyles();

		this.enabledCheckBox.CheckedChanged += new System.EventHandler( this.EnabledCheckBox_CheckedChanged );
		this.backColorButton.AddColorChanged( new System.EventHandler( this.BackColorButton_ColorChanged ) );
		this.textColorButton.AddColorChanged( new System.EventHandler( this.TextColorButton_ColorChanged ) );
		this.styleComboBox.SelectedIndexChanged += new System.EventHandler( this.StyleComboBox_SelectedIndexChanged );

		this.settings = settings;
		this.config = config;
	}

	#region IBorderPanel
	public override void LoadValues() {
		if (busy) {
			return;
		}
		busy = true;

		enabledCheckBox.Checked = settings.IsEnabled();
		optionsGroupBox.Enabled = settings.IsEnabled();

		styleComboBox.SelectValue( config.SelectedValue, 1 );
		backColorButton.SelectedColor( config.BackColor );
		textColorButton.SelectedColor( config.TextColor );

		SetChanged( false );

		busy = false;
	}

	public void ApplyResources() {
		enabledCheckBox.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97441796 ), StringResolver.Lookup( -97442281 ) );
		styleLabel.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97442258 ), StringResolver.Lookup( -97437200 ) );
		colorLabel.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97442235 ), StringResolver.Lookup( -97437647 ) );

		// Refills the styles so the item texts use the current language. The selection is restored
		// from config.SelectedValue; busy keeps the handler from storing the cleared selection.
		busy = true;
		PopulateStyles();
		busy = false;
	}
	#endregion IBorderPanel

	#region events
	void EnabledCheckBox_CheckedChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		// The enabled flag goes to the general panel, and the group box is enabled to match, so
		// the option controls are editable only while it is checked.
		settings.SetEnabled( enabledCheckBox.Checked );
		MarkChanged();
		optionsGroupBox.Enabled = enabledCheckBox.Checked;

		busy = false;
	}

	void StyleComboBox_SelectedIndexChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		// Changed is marked only when the chosen value differs from the stored one, so reselecting
		// the same style leaves the panel unchanged.
		Int32 selValue = styleComboBox.GetSelectedValue( 1 );
		if (selValue != config.SelectedValue) {
			config.SelectedValue = selValue;
			MarkChanged();
		}

		busy = false;
	}

	void BackColorButton_ColorChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		// The button's color is copied into config on every change event, with no comparison
		// against the old value.
		config.BackColor = backColorButton.SelectedColor();
		MarkChanged();

		busy = false;
	}

	void TextColorButton_ColorChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		config.TextColor = textColorButton.SelectedColor();
		MarkChanged();

		busy = false;
	}
	#endregion events

	#region private
	private void PopulateStyles() {
		styleComboBox.BeginUpdate();

		styleComboBox.Items.Clear();
		// Each item pairs a localized text with a fixed integer value; config.SelectedValue stores
		// that value, not the list position.
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97442149 ), StringResolver.Lookup( -97436772 ) ), 1 );
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97442133 ), StringResolver.Lookup( -97436712 ) ), 10 );
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97442066 ), StringResolver.Lookup( -97437176 ) ), 11 );
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97443533 ), StringResolver.Lookup( -97437063 ) ), 14 );
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97443465 ), StringResolver.Lookup( -97437016 ) ), 16 );
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97443397 ), StringResolver.Lookup( -97438434 ) ), 21 );
		styleComboBox.AddValueItem( Localization.TextResources.Text2( StringResolver.Lookup( -97443386 ), StringResolver.Lookup( -97438276 ) ), 23 );

		if (config != null) {
			styleComboBox.SelectValue( config.SelectedValue, 1 );
		}

		styleComboBox.EndUpdate();
	}
	#endregion private
}

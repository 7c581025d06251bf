/*
 * Binds a settings panel's enabled flag and a GradientDocument's first color, reversed flag,
 * source name and range to the panel's controls. LoadValues pushes values into the controls, and
 * each control handler writes its value back and calls MarkChanged. The shared busy flag makes
 * handlers return while another update is running, so the control events fired during loading do
 * not write back or mark the panel changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class DisplayOptionsPanel : EditorControl, IBorderPanel {
	private CapturePanel settings;
	private GradientDocument document;
	private bool busy;

	public DisplayOptionsPanel( CapturePanel settings, GradientDocument document ) {
		InitializeComponent();

		enabledCheckBox.CheckedChanged += new EventHandler( EnabledCheckBox_CheckedChanged );
		colorButton.AddColorChanged( new EventHandler( ColorButton_ColorChanged ) );
		reversedCheckBox.CheckedChanged += new EventHandler( ReversedCheckBox_CheckedChanged );
		sourceComboBox.SelectedIndexChanged += new EventHandler( SourceComboBox_SelectedIndexChanged );
		rangeEditor.AddCropChanged( new EventHandler( RangeEditor_RangeChanged ) );
		rangeEditor.MouseClick += new MouseEventHandler( RangeEditor_MouseClick );
		rangeButton.Click += new EventHandler( RangeButton_Click );

		this.settings = settings;
		this.document = document;
	}

	#region IBorderPanel
	public override void LoadValues() {
		if (busy) {
			return;
		}
		busy = true;

		enabledCheckBox.Checked = settings.IsEnabled();
		optionsGroupBox.Enabled = settings.IsEnabled();

		// Only the first entry of document.Colors is edited here.
		colorButton.SelectedColor( document.Colors[0] );
		reversedCheckBox.Checked = document.Reversed;

		// The changed state is cleared while busy is still set, so the events fired by the later
		// source and range refills cannot mark it again.
		SetChanged( false );

		PopulateSources();
		UpdateRangeEditor();

		busy = false;
	}

	public void ApplyResources() {
		enabledCheckBox.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97442833 ), StringResolver.Lookup( -97442903 ) );
		sourceLabel.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97443319 ), StringResolver.Lookup( -97441444 ) );
		colorLabel.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97443292 ), StringResolver.Lookup( -97436263 ) );
		rangeLabel.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97443202 ), StringResolver.Lookup( -97436164 ) );
		reversedCheckBox.Text = Localization.TextResources.Text2( StringResolver.Lookup( -97443179 ), StringResolver.Lookup( -97443006 ) );
	}
	#endregion IBorderPanel

	#region events
	void EnabledCheckBox_CheckedChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		settings.SetEnabled( enabledCheckBox.Checked );
		MarkChanged();
		optionsGroupBox.Enabled = enabledCheckBox.Checked;

		busy = false;
	}

	void SourceComboBox_SelectedIndexChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		string sourceName = sourceComboBox.Text;
		if (sourceName != document.GetSourceName()) {
			document.SetSourceName( sourceName );
			MarkChanged();
		}

		busy = false;
	}

	void ColorButton_ColorChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		document.Colors[0] = colorButton.SelectedColor();
		MarkChanged();

		busy = false;
	}

	void ReversedCheckBox_CheckedChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		document.Reversed = reversedCheckBox.Checked;
		MarkChanged();

		busy = false;
	}

	void RangeEditor_RangeChanged( object sender, EventArgs e ) {
		if (busy) {
			return;
		}
		busy = true;

		// The crop rectangle's four edges carry the range: Left and Top become Minimum and
		// Maximum, Right and Bottom become StartRatio and EndRatio; UpdateRangeEditor builds the
		// rectangle back from those four values.
		document.Minimum = rangeEditor.GetCropRectangle().Left;
		document.Maximum = rangeEditor.GetCropRectangle().Top;
		document.StartRatio = rangeEditor.GetCropRectangle().Right;
		document.EndRatio = rangeEditor.GetCropRectangle().Bottom;
		MarkChanged();

		busy = false;
	}

	void RangeEditor_MouseClick( object sender, MouseEventArgs e ) {
		RangeButton_Click( this, null );
	}

	void RangeButton_Click( object sender, EventArgs e ) {
		RectangleDialog dialog = new RectangleDialog();
		dialog.SetRectangle( rangeEditor.GetCropRectangle() );
		if (dialog.ShowDialog() != DialogResult.OK) {
			return;
		}
		// The handler is called directly so the document takes the dialog's rectangle even if
		// SetCropRectangle raises no CropChanged event.
		rangeEditor.SetCropRectangle( dialog.GetRectangle() );
		RangeEditor_RangeChanged( this, null );
	}
	#endregion events

	#region private
	private void PopulateSources() {
		sourceComboBox.BeginUpdate();

		sourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		sourceComboBox.Items.Clear();
		foreach (GradientDocument.PresetEntry preset in document.Presets) {
			sourceComboBox.Items.Add( preset.Name );
		}
		// FindStringExact matches the whole name, case-insensitively, and returns -1 with no match,
		// which leaves nothing selected.
		sourceComboBox.SelectedIndex = sourceComboBox.FindStringExact( document.GetSourceName() );

		sourceComboBox.EndUpdate();
	}

	private void UpdateRangeEditor() {
		Rectangle screen = Screen.PrimaryScreen.Bounds;
		// The minimum crop is 32 screen pixels in unit-square coordinates, e.g. 32/1920 of the
		// width on a 1920-pixel-wide screen.
		rangeEditor.SetMinimumCrop( new RectangleF( 0f, 0f, 32f / screen.Width, 32f / screen.Height ) );
		rangeEditor.SetImageRectangle( new RectangleF( 0f, 0f, 1f, 1f ) );
		// Width and height are differences, so Minimum 0.1 and StartRatio 0.6 give x 0.1 and width
		// 0.5, whose Right edge is 0.6 again.
		rangeEditor.SetCropRectangle( new RectangleF( (float)document.Minimum, (float)document.Maximum,
			(float)(document.StartRatio - document.Minimum), (float)(document.EndRatio - document.Maximum) ) );
		rangeEditor.SetShowImage( true );
		rangeEditor.SetKeepRatio( false );

		this.SuspendLayout();
		// The editor is resized to the screen's aspect ratio and the button is moved by the same
		// amount to keep its gap; at 68 pixels high on a 1920x1080 screen the width becomes 120
		// after integer division.
		int gap = rangeButton.Left - rangeEditor.Right;
		rangeEditor.Width = rangeEditor.Height * screen.Width / screen.Height;
		rangeButton.Left = rangeEditor.Right + gap;
		this.ResumeLayout();
	}
	#endregion private
}

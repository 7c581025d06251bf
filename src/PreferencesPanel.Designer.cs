sealed partial class PreferencesPanel {
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.GroupBox optionsGroupBox;
	private System.Windows.Forms.CheckBox enabledCheckBox;
	private ColorSwatchButton textColorButton;
	private System.Windows.Forms.Label styleLabel;
	private ValueComboBox styleComboBox;
	private System.Windows.Forms.Label colorLabel;
	private ColorSwatchButton backColorButton;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.textColorButton = new ColorSwatchButton();
			this.styleLabel = new System.Windows.Forms.Label();
			this.styleComboBox = new ValueComboBox();
			this.colorLabel = new System.Windows.Forms.Label();
			this.backColorButton = new ColorSwatchButton();
			this.enabledCheckBox = new System.Windows.Forms.CheckBox();
			this.optionsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.optionsGroupBox.Controls.Add(this.textColorButton);
			this.optionsGroupBox.Controls.Add(this.styleLabel);
			this.optionsGroupBox.Controls.Add(this.styleComboBox);
			this.optionsGroupBox.Controls.Add(this.colorLabel);
			this.optionsGroupBox.Controls.Add(this.backColorButton);
			this.optionsGroupBox.Location = new System.Drawing.Point(1, 1);
			this.optionsGroupBox.Name = StringResolver.Lookup(-97440805);
			this.optionsGroupBox.Size = new System.Drawing.Size(375, 265);
			this.optionsGroupBox.TabIndex = 1;
			this.optionsGroupBox.TabStop = false;
			// 
			// textColorButton
			// 
			this.textColorButton.SetBorderStyle(System.Windows.Forms.Border3DStyle.SunkenOuter);
			this.textColorButton.Location = new System.Drawing.Point(146, 53);
			this.textColorButton.Name = StringResolver.Lookup(-97437220);
			this.textColorButton.SelectedColor(System.Drawing.Color.Black);
			this.textColorButton.Size = new System.Drawing.Size(60, 21);
			this.textColorButton.TabIndex = 4;
			this.textColorButton.Text = StringResolver.Lookup(-97437358);
			// 
			// styleLabel
			// 
			this.styleLabel.AutoSize = true;
			this.styleLabel.Location = new System.Drawing.Point(10, 29);
			this.styleLabel.Name = StringResolver.Lookup(-97437243);
			this.styleLabel.Size = new System.Drawing.Size(43, 13);
			this.styleLabel.TabIndex = 0;
			this.styleLabel.Text = StringResolver.Lookup(-97437200);
			this.styleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// styleComboBox
			// 
			this.styleComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.styleComboBox.FormattingEnabled = true;
			this.styleComboBox.Location = new System.Drawing.Point(80, 26);
			this.styleComboBox.Name = StringResolver.Lookup(-97437665);
			this.styleComboBox.Size = new System.Drawing.Size(281, 21);
			this.styleComboBox.TabIndex = 1;
			// 
			// colorLabel
			// 
			this.colorLabel.AutoSize = true;
			this.colorLabel.Location = new System.Drawing.Point(10, 57);
			this.colorLabel.Name = StringResolver.Lookup(-97437689);
			this.colorLabel.Size = new System.Drawing.Size(45, 13);
			this.colorLabel.TabIndex = 2;
			this.colorLabel.Text = StringResolver.Lookup(-97437647);
			this.colorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// backColorButton
			// 
			this.backColorButton.SetBorderStyle(System.Windows.Forms.Border3DStyle.SunkenOuter);
			this.backColorButton.Location = new System.Drawing.Point(80, 53);
			this.backColorButton.Name = StringResolver.Lookup(-97437664);
			this.backColorButton.SelectedColor(System.Drawing.Color.Black);
			this.backColorButton.Size = new System.Drawing.Size(60, 21);
			this.backColorButton.TabIndex = 3;
			this.backColorButton.Text = StringResolver.Lookup(-97437358);
			// 
			// enabledCheckBox
			// 
			this.enabledCheckBox.AutoSize = true;
			this.enabledCheckBox.Location = new System.Drawing.Point(14, 0);
			this.enabledCheckBox.Name = StringResolver.Lookup(-97442351);
			this.enabledCheckBox.Size = new System.Drawing.Size(205, 17);
			this.enabledCheckBox.TabIndex = 0;
			this.enabledCheckBox.Text = StringResolver.Lookup(-97441857);
			this.enabledCheckBox.UseVisualStyleBackColor = true;
			// 
			// PreferencesPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.enabledCheckBox);
			this.Controls.Add(this.optionsGroupBox);
			this.Name = StringResolver.Lookup(-97441838);
			this.Size = new System.Drawing.Size(376, 266);
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
	}

	#endregion
}

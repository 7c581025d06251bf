sealed partial class DisplayOptionsPanel {
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.GroupBox optionsGroupBox;
	private System.Windows.Forms.CheckBox enabledCheckBox;
	private System.Windows.Forms.Label colorLabel;
	private ColorSwatchButton colorButton;
	private System.Windows.Forms.ComboBox sourceComboBox;
	private System.Windows.Forms.Label sourceLabel;
	private System.Windows.Forms.Label rangeLabel;
	private System.Windows.Forms.CheckBox reversedCheckBox;
	private RectangleEditor rangeEditor;
	private System.Windows.Forms.Button rangeButton;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose( bool disposing ) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayOptionsPanel));
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.rangeButton = new System.Windows.Forms.Button();
			this.rangeEditor = new RectangleEditor();
			this.reversedCheckBox = new System.Windows.Forms.CheckBox();
			this.rangeLabel = new System.Windows.Forms.Label();
			this.sourceComboBox = new System.Windows.Forms.ComboBox();
			this.sourceLabel = new System.Windows.Forms.Label();
			this.colorButton = new ColorSwatchButton();
			this.colorLabel = new System.Windows.Forms.Label();
			this.enabledCheckBox = new System.Windows.Forms.CheckBox();
			this.optionsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.optionsGroupBox.Controls.Add(this.rangeButton);
			this.optionsGroupBox.Controls.Add(this.rangeEditor);
			this.optionsGroupBox.Controls.Add(this.reversedCheckBox);
			this.optionsGroupBox.Controls.Add(this.rangeLabel);
			this.optionsGroupBox.Controls.Add(this.sourceComboBox);
			this.optionsGroupBox.Controls.Add(this.sourceLabel);
			this.optionsGroupBox.Controls.Add(this.colorButton);
			this.optionsGroupBox.Controls.Add(this.colorLabel);
			this.optionsGroupBox.Location = new System.Drawing.Point(1, 1);
			this.optionsGroupBox.Name = StringResolver.Lookup(-97440805);
			this.optionsGroupBox.Size = new System.Drawing.Size(375, 265);
			this.optionsGroupBox.TabIndex = 1;
			this.optionsGroupBox.TabStop = false;
			// 
			// rangeButton
			// 
			this.rangeButton.Location = new System.Drawing.Point(248, 127);
			this.rangeButton.Name = StringResolver.Lookup(-97441073);
			this.rangeButton.Size = new System.Drawing.Size(32, 22);
			this.rangeButton.TabIndex = 7;
			this.rangeButton.Text = StringResolver.Lookup(-97441030);
			this.rangeButton.UseVisualStyleBackColor = true;
			// 
			// rangeEditor
			// 
			this.rangeEditor.SetBorderStyle(System.Windows.Forms.Border3DStyle.Flat);
			this.rangeEditor.SetLocked(false);
			this.rangeEditor.Location = new System.Drawing.Point(80, 81);
			this.rangeEditor.Margin = new System.Windows.Forms.Padding(2);
			this.rangeEditor.Name = StringResolver.Lookup(-97441039);
			this.rangeEditor.SetShowImage(false);
			this.rangeEditor.SetImageRectangle((System.Drawing.RectangleF)resources.GetObject(StringResolver.Lookup(-97442531)));
			this.rangeEditor.SetMinimumCrop((System.Drawing.RectangleF)resources.GetObject(StringResolver.Lookup(-97442559)));
			this.rangeEditor.SetCropRectangle((System.Drawing.RectangleF)resources.GetObject(StringResolver.Lookup(-97442523)));
			this.rangeEditor.SetKeepRatio(false);
			this.rangeEditor.Size = new System.Drawing.Size(163, 68);
			this.rangeEditor.SetFrameColor(System.Drawing.SystemColors.ControlDark);
			this.rangeEditor.TabIndex = 6;
			// 
			// reversedCheckBox
			// 
			this.reversedCheckBox.AutoSize = true;
			this.reversedCheckBox.Location = new System.Drawing.Point(146, 56);
			this.reversedCheckBox.Name = StringResolver.Lookup(-97442982);
			this.reversedCheckBox.Size = new System.Drawing.Size(79, 17);
			this.reversedCheckBox.TabIndex = 4;
			this.reversedCheckBox.Text = StringResolver.Lookup(-97443006);
			this.reversedCheckBox.UseVisualStyleBackColor = true;
			// 
			// rangeLabel
			// 
			this.rangeLabel.AutoSize = true;
			this.rangeLabel.Location = new System.Drawing.Point(10, 87);
			this.rangeLabel.Name = StringResolver.Lookup(-97442489);
			this.rangeLabel.Size = new System.Drawing.Size(44, 13);
			this.rangeLabel.TabIndex = 5;
			this.rangeLabel.Text = StringResolver.Lookup(-97436164);
			// 
			// sourceComboBox
			// 
			this.sourceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sourceComboBox.FormattingEnabled = true;
			this.sourceComboBox.Location = new System.Drawing.Point(80, 26);
			this.sourceComboBox.Name = StringResolver.Lookup(-97442961);
			this.sourceComboBox.Size = new System.Drawing.Size(282, 21);
			this.sourceComboBox.TabIndex = 1;
			// 
			// sourceLabel
			// 
			this.sourceLabel.AutoSize = true;
			this.sourceLabel.Location = new System.Drawing.Point(10, 29);
			this.sourceLabel.Name = StringResolver.Lookup(-97442916);
			this.sourceLabel.Size = new System.Drawing.Size(31, 13);
			this.sourceLabel.TabIndex = 0;
			this.sourceLabel.Text = StringResolver.Lookup(-97441444);
			// 
			// colorButton
			// 
			this.colorButton.SetBorderStyle(System.Windows.Forms.Border3DStyle.Flat);
			this.colorButton.Location = new System.Drawing.Point(80, 53);
			this.colorButton.Name = StringResolver.Lookup(-97442932);
			this.colorButton.SelectedColor(System.Drawing.Color.Black);
			this.colorButton.Size = new System.Drawing.Size(60, 22);
			this.colorButton.TabIndex = 3;
			// 
			// colorLabel
			// 
			this.colorLabel.AutoSize = true;
			this.colorLabel.Location = new System.Drawing.Point(10, 57);
			this.colorLabel.Name = StringResolver.Lookup(-97442886);
			this.colorLabel.Size = new System.Drawing.Size(31, 13);
			this.colorLabel.TabIndex = 2;
			this.colorLabel.Text = StringResolver.Lookup(-97436263);
			// 
			// enabledCheckBox
			// 
			this.enabledCheckBox.AutoSize = true;
			this.enabledCheckBox.Location = new System.Drawing.Point(14, 0);
			this.enabledCheckBox.Name = StringResolver.Lookup(-97442351);
			this.enabledCheckBox.Size = new System.Drawing.Size(159, 17);
			this.enabledCheckBox.TabIndex = 0;
			this.enabledCheckBox.Text = StringResolver.Lookup(-97442903);
			this.enabledCheckBox.UseVisualStyleBackColor = true;
			// 
			// DisplayOptionsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.enabledCheckBox);
			this.Controls.Add(this.optionsGroupBox);
			this.Name = StringResolver.Lookup(-97442874);
			this.Size = new System.Drawing.Size(376, 266);
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

	}

	#endregion
}

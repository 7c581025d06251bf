namespace MELSALIO.Controls
{
	partial class ControlSettings
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupGeneral = new System.Windows.Forms.GroupBox();
			this.checkMaximizeMonitor = new System.Windows.Forms.CheckBox();
			this.buttonPresetDelete = new System.Windows.Forms.Button();
			this.buttonPresetSave = new System.Windows.Forms.Button();
			this.comboBoxPresets = new System.Windows.Forms.ComboBox();
			this.labelPreset = new System.Windows.Forms.Label();
			this.checkAutorun = new System.Windows.Forms.CheckBox();
			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.labelLanguage = new System.Windows.Forms.Label();
			this.groupGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupGeneral
			// 
			this.groupGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupGeneral.Controls.Add(this.checkMaximizeMonitor);
			this.groupGeneral.Controls.Add(this.buttonPresetDelete);
			this.groupGeneral.Controls.Add(this.buttonPresetSave);
			this.groupGeneral.Controls.Add(this.comboBoxPresets);
			this.groupGeneral.Controls.Add(this.labelPreset);
			this.groupGeneral.Controls.Add(this.checkAutorun);
			this.groupGeneral.Controls.Add(this.comboBoxLanguage);
			this.groupGeneral.Controls.Add(this.labelLanguage);
			this.groupGeneral.Location = new System.Drawing.Point(1, 1);
			this.groupGeneral.Name = "groupGeneral";
			this.groupGeneral.Size = new System.Drawing.Size(525, 323);
			this.groupGeneral.TabIndex = 0;
			this.groupGeneral.TabStop = false;
			this.groupGeneral.Text = "General settings";
			// 
			// checkMaximizeMonitor
			// 
			this.checkMaximizeMonitor.AutoSize = true;
			this.checkMaximizeMonitor.Location = new System.Drawing.Point(80, 74);
			this.checkMaximizeMonitor.Name = "checkMaximizeMonitor";
			this.checkMaximizeMonitor.Size = new System.Drawing.Size(180, 17);
			this.checkMaximizeMonitor.TabIndex = 3;
			this.checkMaximizeMonitor.Text = "Shrink desktop to largest monitor";
			this.checkMaximizeMonitor.UseVisualStyleBackColor = true;
			// 
			// buttonPresetDelete
			// 
			this.buttonPresetDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPresetDelete.Location = new System.Drawing.Point(357, 139);
			this.buttonPresetDelete.Name = "buttonPresetDelete";
			this.buttonPresetDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonPresetDelete.TabIndex = 6;
			this.buttonPresetDelete.Text = "Delete";
			this.buttonPresetDelete.UseVisualStyleBackColor = true;
			// 
			// buttonPresetSave
			// 
			this.buttonPresetSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPresetSave.Location = new System.Drawing.Point(438, 139);
			this.buttonPresetSave.Name = "buttonPresetSave";
			this.buttonPresetSave.Size = new System.Drawing.Size(75, 23);
			this.buttonPresetSave.TabIndex = 7;
			this.buttonPresetSave.Text = "Save...";
			this.buttonPresetSave.UseVisualStyleBackColor = true;
			// 
			// comboBoxPresets
			// 
			this.comboBoxPresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPresets.FormattingEnabled = true;
			this.comboBoxPresets.Location = new System.Drawing.Point(80, 112);
			this.comboBoxPresets.Name = "comboBoxPresets";
			this.comboBoxPresets.Size = new System.Drawing.Size(433, 21);
			this.comboBoxPresets.TabIndex = 5;
			// 
			// labelPreset
			// 
			this.labelPreset.AutoSize = true;
			this.labelPreset.Location = new System.Drawing.Point(10, 115);
			this.labelPreset.Name = "labelPreset";
			this.labelPreset.Size = new System.Drawing.Size(37, 13);
			this.labelPreset.TabIndex = 4;
			this.labelPreset.Text = "Preset";
			// 
			// checkAutorun
			// 
			this.checkAutorun.AutoSize = true;
			this.checkAutorun.Location = new System.Drawing.Point(80, 53);
			this.checkAutorun.Name = "checkAutorun";
			this.checkAutorun.Size = new System.Drawing.Size(210, 17);
			this.checkAutorun.TabIndex = 2;
			this.checkAutorun.Text = "Automatically run when Windows starts";
			this.checkAutorun.UseVisualStyleBackColor = true;
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLanguage.FormattingEnabled = true;
			this.comboBoxLanguage.Location = new System.Drawing.Point(80, 26);
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			this.comboBoxLanguage.Size = new System.Drawing.Size(433, 21);
			this.comboBoxLanguage.TabIndex = 1;
			// 
			// labelLanguage
			// 
			this.labelLanguage.AutoSize = true;
			this.labelLanguage.Location = new System.Drawing.Point(10, 29);
			this.labelLanguage.Name = "labelLanguage";
			this.labelLanguage.Size = new System.Drawing.Size(55, 13);
			this.labelLanguage.TabIndex = 0;
			this.labelLanguage.Text = "Language";
			// 
			// ControlSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupGeneral);
			this.Name = "ControlSettings";
			this.Size = new System.Drawing.Size(527, 325);
			this.groupGeneral.ResumeLayout(false);
			this.groupGeneral.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.GroupBox groupGeneral;
		private System.Windows.Forms.ComboBox comboBoxLanguage;
		private System.Windows.Forms.Label labelLanguage;
		private System.Windows.Forms.CheckBox checkAutorun;
		private System.Windows.Forms.ComboBox comboBoxPresets;
		private System.Windows.Forms.Label labelPreset;
		private System.Windows.Forms.Button buttonPresetSave;
		private System.Windows.Forms.Button buttonPresetDelete;
		private System.Windows.Forms.CheckBox checkMaximizeMonitor;
	}
}

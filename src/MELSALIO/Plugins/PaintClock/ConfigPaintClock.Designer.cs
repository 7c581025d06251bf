namespace MELSALIO.Plugins.PaintClock
{
    partial class ConfigPaintClock
    {
        /// <summary>
        /// required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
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
        /// initializes user interface
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPaintClock));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupSettings = new System.Windows.Forms.GroupBox();
            this.buttonLocation = new System.Windows.Forms.Button();
            this.trackLocation = new MELSALIO.Controls.Tracking.Rect.RectTracker();
            this.checkInvertColors = new System.Windows.Forms.CheckBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.colorPicker = new MELSALIO.Controls.ColorPicker.ControlPicker();
            this.labelColor = new System.Windows.Forms.Label();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.groupSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Select folder with images";
            // 
            // groupSettings
            // 
            this.groupSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSettings.Controls.Add(this.buttonLocation);
            this.groupSettings.Controls.Add(this.trackLocation);
            this.groupSettings.Controls.Add(this.checkInvertColors);
            this.groupSettings.Controls.Add(this.labelLocation);
            this.groupSettings.Controls.Add(this.comboBoxType);
            this.groupSettings.Controls.Add(this.labelType);
            this.groupSettings.Controls.Add(this.colorPicker);
            this.groupSettings.Controls.Add(this.labelColor);
            this.groupSettings.Location = new System.Drawing.Point(1, 1);
            this.groupSettings.Name = "groupSettings";
            this.groupSettings.Size = new System.Drawing.Size(375, 265);
            this.groupSettings.TabIndex = 1;
            this.groupSettings.TabStop = false;
            // 
            // buttonLocation
            // 
            this.buttonLocation.Location = new System.Drawing.Point(248, 127);
            this.buttonLocation.Name = "buttonLocation";
            this.buttonLocation.Size = new System.Drawing.Size(32, 22);
            this.buttonLocation.TabIndex = 7;
            this.buttonLocation.Text = ">>";
            this.buttonLocation.UseVisualStyleBackColor = true;
            // 
            // trackLocation
            // 
            this.trackLocation.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.trackLocation.Location = new System.Drawing.Point(80, 81);
            this.trackLocation.Margin = new System.Windows.Forms.Padding(2);
            this.trackLocation.Name = "trackLocation";
            this.trackLocation.ReadOnly = false;
            this.trackLocation.RectMax = ((System.Drawing.RectangleF)(resources.GetObject("trackLocation.RectMax")));
            this.trackLocation.RectMin = ((System.Drawing.RectangleF)(resources.GetObject("trackLocation.RectMin")));
            this.trackLocation.RectValue = ((System.Drawing.RectangleF)(resources.GetObject("trackLocation.RectValue")));
            this.trackLocation.ShowSizes = false;
            this.trackLocation.Size = new System.Drawing.Size(163, 68);
            this.trackLocation.SizesColor = System.Drawing.SystemColors.ControlDark;
            this.trackLocation.SizesFormat = "0 px";
            this.trackLocation.TabIndex = 6;
            // 
            // checkInvertColors
            // 
            this.checkInvertColors.AutoSize = true;
            this.checkInvertColors.Location = new System.Drawing.Point(146, 56);
            this.checkInvertColors.Name = "checkInvertColors";
            this.checkInvertColors.Size = new System.Drawing.Size(79, 17);
            this.checkInvertColors.TabIndex = 4;
            this.checkInvertColors.Text = "Invert color";
            this.checkInvertColors.UseVisualStyleBackColor = true;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(10, 87);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(44, 13);
            this.labelLocation.TabIndex = 5;
            this.labelLocation.Text = "Position";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(80, 26);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(282, 21);
            this.comboBoxType.TabIndex = 1;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(10, 29);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Type";
            // 
            // colorPicker
            // 
            this.colorPicker.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.colorPicker.Location = new System.Drawing.Point(80, 53);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.SelectedColor = System.Drawing.Color.Black;
            this.colorPicker.Size = new System.Drawing.Size(60, 22);
            this.colorPicker.TabIndex = 3;
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(10, 57);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(31, 13);
            this.labelColor.TabIndex = 2;
            this.labelColor.Text = "Color";
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(14, 0);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(159, 17);
            this.checkBoxEnable.TabIndex = 0;
            this.checkBoxEnable.Text = "Show analog or digital clock";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // ConfigPaintClock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.groupSettings);
            this.Name = "ConfigPaintClock";
            this.Size = new System.Drawing.Size(376, 266);
            this.groupSettings.ResumeLayout(false);
            this.groupSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupSettings;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.Label labelColor;
        private MELSALIO.Controls.ColorPicker.ControlPicker colorPicker;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.CheckBox checkInvertColors;
        private MELSALIO.Controls.Tracking.Rect.RectTracker trackLocation;
        private System.Windows.Forms.Button buttonLocation;
    }
}

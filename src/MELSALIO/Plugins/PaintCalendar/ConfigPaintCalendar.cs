using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MELSALIO.Controls.Tracking.Forms;
using MELSALIO.Controls;

namespace MELSALIO.Plugins.PaintCalendar
{
	/// <summary>
	/// Settings control for the calendar plugin.
	/// </summary>
	public class ConfigPaintCalendar : ConfigBase
	{
		private IContainer		components;
		private FolderBrowserDialog folderBrowserDialog1;
		private GroupBox		groupSettings;
		private CheckBox		checkBoxEnable;
		private Label			labelColorsTitle;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorTitle1;
		private Label			labelLocation;
		private MELSALIO.Controls.Tracking.Rect.RectTracker trackLocation;
		private Button			buttonLocation;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorTitle2;
		private ComboBox		comboBoxFont;
		private Label			labelFont;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorNumbers2;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorNumbers1;
		private Label			labelColorsNumbers;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorDays2;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorDays1;
		private Label			labelColorsDays;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorNow2;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorNow1;
		private Label			labelColorsNow;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorNow3;

		private PluginPaintCalendar	m_oPlugin = null;
		private SettingsPaintCalendar m_oSettings = null;
		private bool			m_bBusy = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPaintCalendar));
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.groupSettings = new System.Windows.Forms.GroupBox();
			this.colorNow3 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.colorNow2 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.colorNow1 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.labelColorsNow = new System.Windows.Forms.Label();
			this.colorNumbers2 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.colorNumbers1 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.labelColorsNumbers = new System.Windows.Forms.Label();
			this.colorDays2 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.colorDays1 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.labelColorsDays = new System.Windows.Forms.Label();
			this.colorTitle2 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.buttonLocation = new System.Windows.Forms.Button();
			this.trackLocation = new MELSALIO.Controls.Tracking.Rect.RectTracker();
			this.labelLocation = new System.Windows.Forms.Label();
			this.comboBoxFont = new System.Windows.Forms.ComboBox();
			this.labelFont = new System.Windows.Forms.Label();
			this.colorTitle1 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.labelColorsTitle = new System.Windows.Forms.Label();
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
			this.groupSettings.Controls.Add(this.colorNow3);
			this.groupSettings.Controls.Add(this.colorNow2);
			this.groupSettings.Controls.Add(this.colorNow1);
			this.groupSettings.Controls.Add(this.labelColorsNow);
			this.groupSettings.Controls.Add(this.colorNumbers2);
			this.groupSettings.Controls.Add(this.colorNumbers1);
			this.groupSettings.Controls.Add(this.labelColorsNumbers);
			this.groupSettings.Controls.Add(this.colorDays2);
			this.groupSettings.Controls.Add(this.colorDays1);
			this.groupSettings.Controls.Add(this.labelColorsDays);
			this.groupSettings.Controls.Add(this.colorTitle2);
			this.groupSettings.Controls.Add(this.buttonLocation);
			this.groupSettings.Controls.Add(this.trackLocation);
			this.groupSettings.Controls.Add(this.labelLocation);
			this.groupSettings.Controls.Add(this.comboBoxFont);
			this.groupSettings.Controls.Add(this.labelFont);
			this.groupSettings.Controls.Add(this.colorTitle1);
			this.groupSettings.Controls.Add(this.labelColorsTitle);
			this.groupSettings.Location = new System.Drawing.Point(1, 1);
			this.groupSettings.Name = "groupSettings";
			this.groupSettings.Size = new System.Drawing.Size(375, 265);
			this.groupSettings.TabIndex = 1;
			this.groupSettings.TabStop = false;
			// 
			// colorNow3
			// 
			this.colorNow3.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorNow3.Location = new System.Drawing.Point(182, 137);
			this.colorNow3.Name = "colorNow3";
			this.colorNow3.SelectedColor = System.Drawing.Color.DimGray;
			this.colorNow3.Size = new System.Drawing.Size(45, 22);
			this.colorNow3.TabIndex = 14;
			// 
			// colorNow2
			// 
			this.colorNow2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorNow2.Location = new System.Drawing.Point(131, 137);
			this.colorNow2.Name = "colorNow2";
			this.colorNow2.SelectedColor = System.Drawing.Color.DimGray;
			this.colorNow2.Size = new System.Drawing.Size(45, 22);
			this.colorNow2.TabIndex = 13;
			// 
			// colorNow1
			// 
			this.colorNow1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorNow1.Location = new System.Drawing.Point(80, 137);
			this.colorNow1.Name = "colorNow1";
			this.colorNow1.SelectedColor = System.Drawing.Color.Black;
			this.colorNow1.Size = new System.Drawing.Size(45, 22);
			this.colorNow1.TabIndex = 12;
			// 
			// labelColorsNow
			// 
			this.labelColorsNow.AutoSize = true;
			this.labelColorsNow.Location = new System.Drawing.Point(10, 141);
			this.labelColorsNow.Name = "labelColorsNow";
			this.labelColorsNow.Size = new System.Drawing.Size(37, 13);
			this.labelColorsNow.TabIndex = 11;
			this.labelColorsNow.Text = "Today";
			// 
			// colorNumbers2
			// 
			this.colorNumbers2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorNumbers2.Location = new System.Drawing.Point(131, 109);
			this.colorNumbers2.Name = "colorNumbers2";
			this.colorNumbers2.SelectedColor = System.Drawing.Color.DimGray;
			this.colorNumbers2.Size = new System.Drawing.Size(45, 22);
			this.colorNumbers2.TabIndex = 10;
			// 
			// colorNumbers1
			// 
			this.colorNumbers1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorNumbers1.Location = new System.Drawing.Point(80, 109);
			this.colorNumbers1.Name = "colorNumbers1";
			this.colorNumbers1.SelectedColor = System.Drawing.Color.Black;
			this.colorNumbers1.Size = new System.Drawing.Size(45, 22);
			this.colorNumbers1.TabIndex = 9;
			// 
			// labelColorsNumbers
			// 
			this.labelColorsNumbers.AutoSize = true;
			this.labelColorsNumbers.Location = new System.Drawing.Point(10, 113);
			this.labelColorsNumbers.Name = "labelColorsNumbers";
			this.labelColorsNumbers.Size = new System.Drawing.Size(49, 13);
			this.labelColorsNumbers.TabIndex = 8;
			this.labelColorsNumbers.Text = "Numbers";
			// 
			// colorDays2
			// 
			this.colorDays2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorDays2.Location = new System.Drawing.Point(131, 81);
			this.colorDays2.Name = "colorDays2";
			this.colorDays2.SelectedColor = System.Drawing.Color.DimGray;
			this.colorDays2.Size = new System.Drawing.Size(45, 22);
			this.colorDays2.TabIndex = 7;
			// 
			// colorDays1
			// 
			this.colorDays1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorDays1.Location = new System.Drawing.Point(80, 81);
			this.colorDays1.Name = "colorDays1";
			this.colorDays1.SelectedColor = System.Drawing.Color.Black;
			this.colorDays1.Size = new System.Drawing.Size(45, 22);
			this.colorDays1.TabIndex = 6;
			// 
			// labelColorsDays
			// 
			this.labelColorsDays.AutoSize = true;
			this.labelColorsDays.Location = new System.Drawing.Point(10, 85);
			this.labelColorsDays.Name = "labelColorsDays";
			this.labelColorsDays.Size = new System.Drawing.Size(47, 13);
			this.labelColorsDays.TabIndex = 5;
			this.labelColorsDays.Text = "Headers";
			// 
			// colorTitle2
			// 
			this.colorTitle2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorTitle2.Location = new System.Drawing.Point(131, 53);
			this.colorTitle2.Name = "colorTitle2";
			this.colorTitle2.SelectedColor = System.Drawing.Color.DimGray;
			this.colorTitle2.Size = new System.Drawing.Size(45, 22);
			this.colorTitle2.TabIndex = 4;
			// 
			// buttonLocation
			// 
			this.buttonLocation.Location = new System.Drawing.Point(248, 210);
			this.buttonLocation.Name = "buttonLocation";
			this.buttonLocation.Size = new System.Drawing.Size(32, 22);
			this.buttonLocation.TabIndex = 17;
			this.buttonLocation.Text = ">>";
			this.buttonLocation.UseVisualStyleBackColor = true;
			// 
			// trackLocation
			// 
			this.trackLocation.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.trackLocation.Location = new System.Drawing.Point(80, 164);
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
			this.trackLocation.TabIndex = 16;
            
			// 
			// labelLocation
			// 
			this.labelLocation.AutoSize = true;
			this.labelLocation.Location = new System.Drawing.Point(10, 170);
			this.labelLocation.Name = "labelLocation";
			this.labelLocation.Size = new System.Drawing.Size(44, 13);
			this.labelLocation.TabIndex = 15;
			this.labelLocation.Text = "Position";
			// 
			// comboBoxFont
			// 
			this.comboBoxFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFont.FormattingEnabled = true;
			this.comboBoxFont.Location = new System.Drawing.Point(80, 26);
			this.comboBoxFont.Name = "comboBoxFont";
			this.comboBoxFont.Size = new System.Drawing.Size(282, 21);
			this.comboBoxFont.TabIndex = 1;
			// 
			// labelFont
			// 
			this.labelFont.AutoSize = true;
			this.labelFont.Location = new System.Drawing.Point(10, 29);
			this.labelFont.Name = "labelFont";
			this.labelFont.Size = new System.Drawing.Size(28, 13);
			this.labelFont.TabIndex = 0;
			this.labelFont.Text = "Font";
			// 
			// colorTitle1
			// 
			this.colorTitle1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.colorTitle1.Location = new System.Drawing.Point(80, 53);
			this.colorTitle1.Name = "colorTitle1";
			this.colorTitle1.SelectedColor = System.Drawing.Color.Black;
			this.colorTitle1.Size = new System.Drawing.Size(45, 22);
			this.colorTitle1.TabIndex = 3;
			// 
			// labelColorsTitle
			// 
			this.labelColorsTitle.AutoSize = true;
			this.labelColorsTitle.Location = new System.Drawing.Point(10, 57);
			this.labelColorsTitle.Name = "labelColorsTitle";
			this.labelColorsTitle.Size = new System.Drawing.Size(30, 13);
			this.labelColorsTitle.TabIndex = 2;
			this.labelColorsTitle.Text = "Date";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(14, 0);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(180, 17);
			this.checkBoxEnable.TabIndex = 0;
			this.checkBoxEnable.Text = "Show calendar for current month";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			// 
			// ConfigPaintCalendar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupSettings);
			this.Name = "ConfigPaintCalendar";
			this.Size = new System.Drawing.Size(376, 266);
			this.groupSettings.ResumeLayout(false);
			this.groupSettings.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		public ConfigPaintCalendar(PluginPaintCalendar oPlugin, SettingsPaintCalendar oSettings)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			checkBoxEnable.CheckedChanged += new EventHandler(checkBoxEnable_CheckedChanged);

			// Controls
			colorTitle1.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorTitle2.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorDays1.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorDays2.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorNumbers1.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorNumbers2.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorNow1.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorNow2.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			colorNow3.SelectedColorChanged+=new EventHandler(colorPicker_SelectedColorChanged);
			comboBoxFont.SelectedIndexChanged += new EventHandler(comboBoxFont_SelectedIndexChanged);
			trackLocation.ValueChanged+=new EventHandler(trackLocation_ValueChanged);
            trackLocation.MouseClick += new MouseEventHandler(trackLocation_MouseClick);
			buttonLocation.Click+=new EventHandler(buttonLocation_Click);

			m_oPlugin = oPlugin;
			m_oSettings = oSettings;
		}

		public override void FromOptions()
		{
			if(m_bBusy) return;
			m_bBusy = true;

			// Misc
			checkBoxEnable.Checked = m_oPlugin.Enabled;
			groupSettings.Enabled = m_oPlugin.Enabled;

			// Colors
			colorTitle1.SelectedColor = m_oSettings.ColorsDate[0];
			colorTitle2.SelectedColor = m_oSettings.ColorsDate[1];
			colorDays1.SelectedColor = m_oSettings.ColorsDays[0];
			colorDays2.SelectedColor = m_oSettings.ColorsDays[1];
			colorNumbers1.SelectedColor = m_oSettings.ColorsNumbers[0];
			colorNumbers2.SelectedColor = m_oSettings.ColorsNumbers[1];
			colorNow1.SelectedColor = m_oSettings.ColorsNow[0];
			colorNow2.SelectedColor = m_oSettings.ColorsNow[1];
			colorNow3.SelectedColor = m_oSettings.ColorsNow[2];
			InitializeComboFont();

			// Location
			InitializeTracker();

			m_bBusy = false;
		}

		private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			m_oPlugin.Enabled = checkBoxEnable.Checked;
			groupSettings.Enabled = checkBoxEnable.Checked;

			m_bBusy = false;
		}

		private void comboBoxFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			m_oPlugin.Enabled = checkBoxEnable.Checked;
			m_oSettings.FontName = comboBoxFont.Text;

			m_bBusy = false;
		}

		#region Colors

		private void colorPicker_SelectedColorChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			try
			{
				MELSALIO.Controls.ColorPicker.ControlPicker oPicker;
				oPicker=(MELSALIO.Controls.ColorPicker.ControlPicker)sender;

				// Title
				if(oPicker==colorTitle1)
					m_oSettings.ColorsDate[0]=oPicker.SelectedColor;
				else if(oPicker==colorTitle2)
					m_oSettings.ColorsDate[1]=oPicker.SelectedColor;

				// Days
				else if(oPicker==colorDays1)
					m_oSettings.ColorsDays[0]=oPicker.SelectedColor;
				else if(oPicker==colorDays2)
					m_oSettings.ColorsDays[1]=oPicker.SelectedColor;

				// Numbers
				else if(oPicker==colorNumbers1)
					m_oSettings.ColorsNumbers[0]=oPicker.SelectedColor;
				else if(oPicker==colorNumbers2)
					m_oSettings.ColorsNumbers[1]=oPicker.SelectedColor;

				// Today
				else if(oPicker==colorNow1)
					m_oSettings.ColorsNow[0]=oPicker.SelectedColor;
				else if(oPicker==colorNow2)
					m_oSettings.ColorsNow[1]=oPicker.SelectedColor;
				else if(oPicker==colorNow3)
					m_oSettings.ColorsNow[2]=oPicker.SelectedColor;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}

			m_bBusy = false;
		}

		#endregion Colors

		#region Tracker

		private void trackLocation_ValueChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			m_oSettings.Left = trackLocation.RectValue.Left;
			m_oSettings.Top = trackLocation.RectValue.Top;
			m_oSettings.Right = trackLocation.RectValue.Right;
			m_oSettings.Bottom = trackLocation.RectValue.Bottom;

			m_bBusy = false;
		}

        private void trackLocation_MouseClick(object sender, MouseEventArgs e)
        {
			buttonLocation_Click(this, null);
        }

		private void buttonLocation_Click(object sender, EventArgs e)
		{
			// Äåàëîã äëÿ ðåäàêòèðîâàíèÿ ïëîùàäè
			FormRectTracker oForm = new FormRectTracker();

			// Óñòàíîâêà òåêóùåé çíà÷åíèÿ ïðÿìîóãîëüíèêà
			oForm.RectPercent = trackLocation.RectValue;
				
			// Âûçîâ äèàëîãà ðåäàêòèðîâàíèÿ
			DialogResult eResult = oForm.ShowDialog();
			if(eResult != DialogResult.OK) return;

			// Çàïèñü íîâûõ äàííûõ
			trackLocation.RectValue = oForm.RectPercent;

			// Èíèöèàëèçèðîâàòü êîíòðîëû
			trackLocation_ValueChanged(this, null);
		}

		#endregion Tracker
		#region Form routines

		private void InitializeComboFont()
		{
			comboBoxFont.BeginUpdate();

			// Fonts
			comboBoxFont.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxFont.Items.Clear();
			comboBoxFont.Items.Add("Arial");
			comboBoxFont.Items.Add("Comic Sans MS");
			comboBoxFont.Items.Add("Courier New");
			comboBoxFont.Items.Add("Lucida Console");
			comboBoxFont.Items.Add("Microsoft Sans Serif");
			comboBoxFont.Items.Add("Tahoma");
			comboBoxFont.Items.Add("Verdana");

			// Øðèôò
			foreach(string sFontName in comboBoxFont.Items)
			{
				if(string.Compare(sFontName, m_oSettings.FontName, true)==0)
				{
					comboBoxFont.SelectedItem = sFontName;
					break;
				}
			}
			if(comboBoxFont.SelectedItem==null)
				comboBoxFont.SelectedIndex = 0;


			comboBoxFont.EndUpdate();

		}

		private void InitializeTracker()
		{
			// Size of screen
			Rectangle rcScreen = Screen.PrimaryScreen.Bounds;

			// Set size of tracker control
			trackLocation.RectMin=new RectangleF(0,0,32f/rcScreen.Width,32f/rcScreen.Height);
			trackLocation.RectMax=new RectangleF(0,0,1,1);
			trackLocation.RectValue=new RectangleF((float)m_oSettings.Left ,(float)m_oSettings.Top ,
				(float)(m_oSettings.Right - m_oSettings.Left),(float)(m_oSettings.Bottom - m_oSettings.Top));

			// Do not edit
			trackLocation.ReadOnly=true;
			trackLocation.ShowSizes=false;

			// Correct tracker size
			this.SuspendLayout();
			int iOffset = buttonLocation.Left - trackLocation.Right;
			trackLocation.Width=trackLocation.Height*rcScreen.Width/rcScreen.Height;
			buttonLocation.Left=trackLocation.Right + iOffset;
			this.ResumeLayout();
		}

		#endregion Form routines
	}
}

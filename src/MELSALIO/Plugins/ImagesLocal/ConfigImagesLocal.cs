/*
 * A settings panel for the local-image plugin. FromOptions copies plugin and settings values into
 * the controls, and each control's event handler writes the user's change straight back into the
 * plugin or the settings object. FromOptions and most handlers share the m_bBusy flag, so control
 * changes made while loading do not echo back into the settings. Only the first image folder is
 * shown and edited. The display position is kept as fractions of the primary screen, is edited in
 * a modal tracker dialog and is copied into Left/Top/Right/Bottom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;

using MELSALIO.Classes;
using MELSALIO.Controls;
using MELSALIO.Classes.Rendering;
using MELSALIO.Controls.Tracking.Forms;


namespace MELSALIO.Plugins.ImagesLocal
{
	public	class			ConfigImagesLocal : ConfigBase
	{
		// vars
		PluginImagesLocal			m_oPlugin;
		/// <summary>
		/// Settings object edited in place; the handlers write into it directly rather than into a
		/// copy.
		/// </summary>
		SettingsImagesLocal			m_oSettings;
		/// <summary>
		/// Re-entrancy guard: it is set while FromOptions or a handler is writing to controls or
		/// settings, so the CheckedChanged and SelectedIndexChanged events raised by those writes
		/// return early instead of writing back.
		/// </summary>
		bool						m_bBusy				= false;

		// ---------------------------------------------------------------------

		public					ConfigImagesLocal(PluginImagesLocal oPlugin, SettingsImagesLocal oSettings)
		{
			// init component
			InitializeComponent();

			// init combo update
			InitializeComboUpdate();

			// register
			checkBoxEnable.CheckedChanged		+= new EventHandler(checkBoxEnable_CheckedChanged);
			buttonBrowse.Click					+= new EventHandler(buttonBrowse_Click);
			checkBoxShrink.CheckedChanged		+= new EventHandler(checkBoxShrink_CheckedChanged);
			comboBoxUpdate.SelectedIndexChanged	+= new EventHandler(comboBoxUpdate_SelectedIndexChanged);
			buttonChangeNow.Click				+= new EventHandler(buttonChangeNow_Click);
			trackLocation.ValueChanged			+= new EventHandler(trackLocation_ValueChanged);
			trackLocation.MouseClick			+= new MouseEventHandler(trackLocation_MouseClick);
			buttonLocation.Click				+= new EventHandler(buttonLocation_Click);

			// assign
			m_oPlugin		= oPlugin;
			m_oSettings		= oSettings;
		}

		/// <summary>
		/// Pushes the current plugin and settings values into the controls. The constructor does
		/// not call it, so the controls keep their designer defaults until it runs.
		/// </summary>
		public	override void	FromOptions()
		{
			// check
			if(m_bBusy)
				return;
			m_bBusy							= true;
			
			// load options
			checkBoxEnable.Checked			= m_oPlugin.Enabled;
			groupSettings.Enabled			= m_oPlugin.Enabled;
			if(m_oSettings.ImageFolders.Count > 0)
				textBoxFolders.Text			= m_oSettings.ImageFolders[0];
			else
				textBoxFolders.Text			= "";
			// The box shows checked only when Shrink equals c_nShrinkMin, and any other stored
			// value shows unchecked; toggling the box writes back only c_nShrinkMin or
			// c_nShrinkMax.
			checkBoxShrink.Checked			= (m_oSettings.Shrink == SettingsImagesLocal.c_nShrinkMin);
			// The interval rounds up to the nearest listed choice, e.g. 240000 ms (4 minutes)
			// gives index 1, "Every 5 minutes".
			comboBoxUpdate.SelectedIndex	= IndexFromMilliseconds(m_oPlugin.UpdateInterval);
			InitializeTracker();
			
			// busy
			m_bBusy							= false;
		}

		void					checkBoxEnable_CheckedChanged(object sender, EventArgs e)
		{
			// check
			if(m_bBusy)
				return;
			m_bBusy						= true;

			// update
			m_oPlugin.Enabled			= checkBoxEnable.Checked;
			groupSettings.Enabled		= checkBoxEnable.Checked;

			// busy
			m_bBusy						= false;
		}

		/// <summary>
		/// Opens the dialog at the current folder if that folder still exists. Cancelling returns
		/// before anything changes.
		/// </summary>
		void					buttonBrowse_Click(object sender, EventArgs e)
		{
			// show dialog
			if(!String.IsNullOrEmpty(textBoxFolders.Text) && Directory.Exists(textBoxFolders.Text))
				folderBrowserDialog1.SelectedPath	= textBoxFolders.Text;
			if(folderBrowserDialog1.ShowDialog() != DialogResult.OK)
					return;
			
			// check
			if(m_bBusy)
				return;
			m_bBusy							= true;

			// update
			textBoxFolders.Text				= folderBrowserDialog1.SelectedPath;
			// Clearing first leaves the list holding exactly the one chosen folder after a browse.
			m_oSettings.ImageFolders.Clear();
			m_oSettings.ImageFolders.Add(folderBrowserDialog1.SelectedPath);
			m_oPlugin.SettingsUpdated();

			// busy
			m_bBusy							= false;
		}

		void					checkBoxShrink_CheckedChanged(object sender, EventArgs e)
		{
			// check
			if(m_bBusy)
				return;
			m_bBusy						= true;

			// update
			m_oSettings.Shrink			= (checkBoxShrink.Checked ? SettingsImagesLocal.c_nShrinkMin : SettingsImagesLocal.c_nShrinkMax);

			// busy
			m_bBusy						= false;
		}

		void					comboBoxUpdate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// check
			if(m_bBusy)
				return;
			m_bBusy							= true;

			// update
			m_oPlugin.UpdateInterval		= IndexToMilliseconds(comboBoxUpdate.SelectedIndex);

			// busy
			m_bBusy							= false;
		}

		/// <summary>
		/// This handler has no m_bBusy guard: it runs the plugin's Update at once and then notifies
		/// the manager.
		/// </summary>
		void					buttonChangeNow_Click(object sender, EventArgs e)
		{
			// update
			m_oPlugin.Update();
			m_oPlugin.Manager.OnSettingsChanged();
		}

		/// <summary>
		/// Copies the tracker rectangle's edges into the settings. Right and Bottom are stored as
		/// edges, not sizes, and InitializeTracker turns them back into width and height.
		/// </summary>
		void					trackLocation_ValueChanged(object sender, EventArgs e)
		{
			// check
			if(m_bBusy)
				return;
			m_bBusy						= true;
			
			// update
			m_oSettings.Left			= trackLocation.RectValue.Left;
			m_oSettings.Top				= trackLocation.RectValue.Top;
			m_oSettings.Right			= trackLocation.RectValue.Right;
			m_oSettings.Bottom			= trackLocation.RectValue.Bottom;

			// busy
			m_bBusy						= false;
		}

		/// <summary>
		/// A click on the read-only preview opens the same editor as the "&gt;&gt;" button.
		/// </summary>
		void					trackLocation_MouseClick(object sender, MouseEventArgs e)
		{
			// edit
			buttonLocation_Click(this, null);
		}

		/// <summary>
		/// Edits the rectangle in a modal FormRectTracker. On OK it writes the result back and
		/// calls the ValueChanged handler directly, so the settings are updated.
		/// </summary>
		void					buttonLocation_Click(object sender, EventArgs e)
		{
			// edit
			FormRectTracker		oForm	= new FormRectTracker();
			oForm.RectPercent			= trackLocation.RectValue;
			if(oForm.ShowDialog() != DialogResult.OK)
					return;
			trackLocation.RectValue		= oForm.RectPercent;
			trackLocation_ValueChanged(this, null);
		}

		// ---------------------------------------------------------------------

		void					InitializeComboUpdate()
		{
			// init
			comboBoxUpdate.BeginUpdate();
			// DropDownList blocks free text, so the selection can only be one of the listed
			// entries or none.
			comboBoxUpdate.DropDownStyle			= ComboBoxStyle.DropDownList;
			
			// fill
			comboBoxUpdate.Items.Add("Every minute");
			comboBoxUpdate.Items.Add("Every 5 minutes");
			comboBoxUpdate.Items.Add("Every 10 minutes");
			comboBoxUpdate.Items.Add("Every 30 minutes");
			comboBoxUpdate.Items.Add("Every hour");
			comboBoxUpdate.Items.Add("Every 3 hours");
			comboBoxUpdate.Items.Add("Every 6 hours");
			comboBoxUpdate.Items.Add("Every 12 hours");
			comboBoxUpdate.Items.Add("Once a day");
			
			// done
			comboBoxUpdate.EndUpdate();
		}

		/// <summary>
		/// Loads the settings rectangle into the tracker in screen fractions, then widens or
		/// narrows the tracker so that its shape matches the primary screen.
		/// </summary>
		void					InitializeTracker()
		{
			// settings
			Rectangle			oBounds						= Screen.PrimaryScreen.Bounds;
			// The smallest allowed rectangle is 32 screen pixels, expressed as a fraction: on a
			// 1920x1080 screen that is about 0.0167 by 0.0296.
			trackLocation.RectMin							= new RectangleF(0, 0, 32.0f				/ oBounds.Width, 32.0f				/ oBounds.Height);
			trackLocation.RectMax							= new RectangleF(0, 0, 1.0f, 1.0f);
			// Settings hold edges but RectangleF wants a size, hence Right-Left and Bottom-Top;
			// e.g. Left 0.1 and Right 0.6 give X 0.1 and width 0.5.
			trackLocation.RectValue							= new RectangleF((float) m_oSettings.Left, (float) m_oSettings.Top, (float) (m_oSettings.Right - m_oSettings.Left), (float) (m_oSettings.Bottom - m_oSettings.Top));
			trackLocation.ReadOnly							= true;
			trackLocation.ShowSizes							= false;

			// adjust rect to screen ratio
			SuspendLayout();
			int					nOffset;
			// The gap between tracker and button is measured before the resize and reapplied after
			// it, so the button follows the tracker's new right edge.
			nOffset											= buttonLocation.Left - trackLocation.Right;
			// Height stays fixed and width follows the screen ratio with integer division, e.g. 68
			// * 1920 / 1080 = 120.
			trackLocation.Width								= trackLocation.Height * oBounds.Width / oBounds.Height;
			buttonLocation.Left								= trackLocation.Right + nOffset;
			ResumeLayout();
		}

		/// <summary>
		/// Returns the first choice at least as long as nMs; zero or negative values give index 0.
		/// Anything above 1440 minutes (86,400,000 ms) also falls back to index 0, one minute.
		/// </summary>
		int						IndexFromMilliseconds(int nMs)
		{
			// find match
			int					c_nMinute					= 60000;
			if(nMs <= c_nMinute)
				return 0;
			if(nMs <= c_nMinute * 5)
				return 1;
			if(nMs <= c_nMinute * 10)
				return 2;
			if(nMs <= c_nMinute * 30)
				return 3;
			if(nMs <= c_nMinute * 60)
				return 4;
			if(nMs <= c_nMinute * 180)
				return 5;
			if(nMs <= c_nMinute * 360)
				return 6;
			if(nMs <= c_nMinute * 720)
				return 7;
			if(nMs <= c_nMinute * 1440)
				return 8;

			// fallback
			return 0;
		}

		/// <summary>
		/// The inverse of the combo list. Any index outside 0..8, such as -1 when nothing is
		/// selected, yields one minute.
		/// </summary>
		int						IndexToMilliseconds(int nIndex)
		{
			// named matches
			int					c_nMinute					= 60000;
			switch(nIndex)
			{
				// case 0
				case 0:
					return c_nMinute;

				// case 1
				case 1:
					return c_nMinute * 5;

				// case 2
				case 2:
					return c_nMinute * 10;

				// case 3
				case 3:
					return c_nMinute * 30;

				// case 4
				case 4:
					return c_nMinute * 60;

				// case 5
				case 5:
					return c_nMinute * 180;

				// case 6
				case 6:
					return c_nMinute * 360;

				// case 7
				case 7:
					return c_nMinute * 720;

				// case 8
				case 8:
					return c_nMinute * 1440;
			}

			// fallback
			return c_nMinute;
		}

		// ---------------------------------------------------------------------

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// check
			if(disposing && (components != null))
				components.Dispose();

			// default
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigImagesLocal));
			this.textBoxFolders = new System.Windows.Forms.TextBox();
			this.labelImages = new System.Windows.Forms.Label();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.checkBoxShrink = new System.Windows.Forms.CheckBox();
			this.groupSettings = new System.Windows.Forms.GroupBox();
			this.buttonChangeNow = new System.Windows.Forms.Button();
			this.buttonLocation = new System.Windows.Forms.Button();
			this.trackLocation = new MELSALIO.Controls.Tracking.Rect.RectTracker();
			this.labelLocation = new System.Windows.Forms.Label();
			this.comboBoxUpdate = new System.Windows.Forms.ComboBox();
			this.labelUpdate = new System.Windows.Forms.Label();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.groupSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxFolders
			// 
			this.textBoxFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFolders.Location = new System.Drawing.Point(80, 26);
			this.textBoxFolders.Name = "textBoxFolders";
			this.textBoxFolders.ReadOnly = true;
			this.textBoxFolders.Size = new System.Drawing.Size(245, 20);
			this.textBoxFolders.TabIndex = 1;
			// 
			// labelImages
			// 
			this.labelImages.AutoSize = true;
			this.labelImages.Location = new System.Drawing.Point(10, 29);
			this.labelImages.Name = "labelImages";
			this.labelImages.Size = new System.Drawing.Size(41, 13);
			this.labelImages.TabIndex = 0;
			this.labelImages.Text = "Images";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(331, 25);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(32, 22);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Select folder with images";
			// 
			// checkBoxShrink
			// 
			this.checkBoxShrink.AutoSize = true;
			this.checkBoxShrink.Location = new System.Drawing.Point(80, 52);
			this.checkBoxShrink.Name = "checkBoxShrink";
			this.checkBoxShrink.Size = new System.Drawing.Size(193, 17);
			this.checkBoxShrink.TabIndex = 3;
			this.checkBoxShrink.Text = "Shrink image to fit in view rectangle";
			this.checkBoxShrink.UseVisualStyleBackColor = true;
			// 
			// groupSettings
			// 
			this.groupSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupSettings.Controls.Add(this.buttonChangeNow);
			this.groupSettings.Controls.Add(this.buttonLocation);
			this.groupSettings.Controls.Add(this.trackLocation);
			this.groupSettings.Controls.Add(this.labelLocation);
			this.groupSettings.Controls.Add(this.comboBoxUpdate);
			this.groupSettings.Controls.Add(this.labelUpdate);
			this.groupSettings.Controls.Add(this.checkBoxShrink);
			this.groupSettings.Controls.Add(this.textBoxFolders);
			this.groupSettings.Controls.Add(this.labelImages);
			this.groupSettings.Controls.Add(this.buttonBrowse);
			this.groupSettings.Location = new System.Drawing.Point(1, 1);
			this.groupSettings.Name = "groupSettings";
			this.groupSettings.Size = new System.Drawing.Size(375, 265);
			this.groupSettings.TabIndex = 1;
			this.groupSettings.TabStop = false;
			// 
			// buttonChangeNow
			// 
			this.buttonChangeNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChangeNow.Location = new System.Drawing.Point(288, 74);
			this.buttonChangeNow.Name = "buttonChangeNow";
			this.buttonChangeNow.Size = new System.Drawing.Size(75, 23);
			this.buttonChangeNow.TabIndex = 6;
			this.buttonChangeNow.Text = "Update";
			this.buttonChangeNow.UseVisualStyleBackColor = true;
			// 
			// buttonLocation
			// 
			this.buttonLocation.Location = new System.Drawing.Point(248, 147);
			this.buttonLocation.Name = "buttonLocation";
			this.buttonLocation.Size = new System.Drawing.Size(32, 22);
			this.buttonLocation.TabIndex = 9;
			this.buttonLocation.Text = ">>";
			this.buttonLocation.UseVisualStyleBackColor = true;
			// 
			// trackLocation
			// 
			this.trackLocation.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.trackLocation.Location = new System.Drawing.Point(80, 101);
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
			this.trackLocation.TabIndex = 8;
			// 
			// labelLocation
			// 
			this.labelLocation.AutoSize = true;
			this.labelLocation.Location = new System.Drawing.Point(10, 107);
			this.labelLocation.Name = "labelLocation";
			this.labelLocation.Size = new System.Drawing.Size(44, 13);
			this.labelLocation.TabIndex = 7;
			this.labelLocation.Text = "Position";
			// 
			// comboBoxUpdate
			// 
			this.comboBoxUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxUpdate.FormattingEnabled = true;
			this.comboBoxUpdate.Location = new System.Drawing.Point(80, 75);
			this.comboBoxUpdate.Name = "comboBoxUpdate";
			this.comboBoxUpdate.Size = new System.Drawing.Size(202, 21);
			this.comboBoxUpdate.TabIndex = 5;
			// 
			// labelUpdate
			// 
			this.labelUpdate.AutoSize = true;
			this.labelUpdate.Location = new System.Drawing.Point(10, 78);
			this.labelUpdate.Name = "labelUpdate";
			this.labelUpdate.Size = new System.Drawing.Size(42, 13);
			this.labelUpdate.TabIndex = 4;
			this.labelUpdate.Text = "Update";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(14, 0);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(140, 17);
			this.checkBoxEnable.TabIndex = 0;
			this.checkBoxEnable.Text = "Show image on desktop";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			// 
			// ConfigImagesLocal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupSettings);
			this.Name = "ConfigImagesLocal";
			this.Size = new System.Drawing.Size(376, 266);
			this.groupSettings.ResumeLayout(false);
			this.groupSettings.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textBoxFolders;
		private System.Windows.Forms.Label labelImages;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.CheckBox checkBoxShrink;
		private System.Windows.Forms.GroupBox groupSettings;
		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.ComboBox comboBoxUpdate;
		private System.Windows.Forms.Label labelUpdate;
		private System.Windows.Forms.Button buttonLocation;
		private MELSALIO.Controls.Tracking.Rect.RectTracker trackLocation;
		private System.Windows.Forms.Label labelLocation;
		private System.Windows.Forms.Button buttonChangeNow;
	}
}

/*
 * Shows and edits the background fill plugin's settings in a Windows Forms panel: an enable box, a
 * fill style list and two colour pickers. The constructor builds the controls, fills the style
 * list and hooks change handlers. FromOptions then copies the plugin's enabled flag and the
 * settings object into the controls, and each handler writes one control's value straight back.
 * All of these share the m_bBusy flag, so values pushed into controls while loading are not echoed
 * back into the settings. Until FromOptions is called, the pickers show the designer's black.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using MELSALIO.Controls;
using static MELSALIO.Classes.Rendering.Paint;


namespace MELSALIO.Plugins.BackColor
{
	/// <summary>
	/// Settings control for the background fill plugin.
	/// </summary>
	public class ConfigBackColor : ConfigBase
	{
		private IContainer components;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.GroupBox groupSettings;
		private System.Windows.Forms.CheckBox checkBoxEnable;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorBrushColor2;
		private System.Windows.Forms.Label labelBrushType;
		private MELSALIO.Controls.ComboBoxInteger comboBoxBrushType;
		private System.Windows.Forms.Label labelBrushColor1;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorBrushColor1;

		private PluginBackColor	m_oPlugin = null;
		private SettingsBackColor m_oSettings = null;
		/// <summary>
		/// Reentrancy guard: every handler and FromOptions return at once while it is true. If
		/// setting a control raises its change event during a load, that event therefore cannot
		/// overwrite the settings being read.
		/// </summary>
		private bool m_bBusy = false;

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
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.groupSettings = new System.Windows.Forms.GroupBox();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.colorBrushColor2 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.labelBrushType = new System.Windows.Forms.Label();
			this.comboBoxBrushType = new MELSALIO.Controls.ComboBoxInteger();
			this.labelBrushColor1 = new System.Windows.Forms.Label();
			this.colorBrushColor1 = new MELSALIO.Controls.ColorPicker.ControlPicker();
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
			this.groupSettings.Controls.Add(this.colorBrushColor2);
			this.groupSettings.Controls.Add(this.labelBrushType);
			this.groupSettings.Controls.Add(this.comboBoxBrushType);
			this.groupSettings.Controls.Add(this.labelBrushColor1);
			this.groupSettings.Controls.Add(this.colorBrushColor1);
			this.groupSettings.Location = new System.Drawing.Point(1, 1);
			this.groupSettings.Name = "groupSettings";
			this.groupSettings.Size = new System.Drawing.Size(375, 265);
			this.groupSettings.TabIndex = 1;
			this.groupSettings.TabStop = false;
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(14, 0);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(205, 17);
			this.checkBoxEnable.TabIndex = 0;
			this.checkBoxEnable.Text = "Fill the desktop background with color";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			// 
			// colorBrushColor2
			// 
			this.colorBrushColor2.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.colorBrushColor2.Location = new System.Drawing.Point(146, 53);
			this.colorBrushColor2.Name = "colorBrushColor2";
			this.colorBrushColor2.SelectedColor = System.Drawing.Color.Black;
			this.colorBrushColor2.Size = new System.Drawing.Size(60, 21);
			this.colorBrushColor2.TabIndex = 14;
			this.colorBrushColor2.Text = "colorPicker1";
			// 
			// labelBrushType
			// 
			this.labelBrushType.AutoSize = true;
			this.labelBrushType.Location = new System.Drawing.Point(10, 29);
			this.labelBrushType.Name = "labelBrushType";
			this.labelBrushType.Size = new System.Drawing.Size(43, 13);
			this.labelBrushType.TabIndex = 10;
			this.labelBrushType.Text = "Fill style";
			this.labelBrushType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxBrushType
			// 
			this.comboBoxBrushType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxBrushType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBrushType.FormattingEnabled = true;
			this.comboBoxBrushType.Location = new System.Drawing.Point(80, 26);
			this.comboBoxBrushType.Name = "comboBoxBrushType";
			this.comboBoxBrushType.Size = new System.Drawing.Size(281, 21);
			this.comboBoxBrushType.TabIndex = 11;
			// 
			// labelBrushColor1
			// 
			this.labelBrushColor1.AutoSize = true;
			this.labelBrushColor1.Location = new System.Drawing.Point(10, 57);
			this.labelBrushColor1.Name = "labelBrushColor1";
			this.labelBrushColor1.Size = new System.Drawing.Size(45, 13);
			this.labelBrushColor1.TabIndex = 12;
			this.labelBrushColor1.Text = "Fill color";
			this.labelBrushColor1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// colorBrushColor1
			// 
			this.colorBrushColor1.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.colorBrushColor1.Location = new System.Drawing.Point(80, 53);
			this.colorBrushColor1.Name = "colorBrushColor1";
			this.colorBrushColor1.SelectedColor = System.Drawing.Color.Black;
			this.colorBrushColor1.Size = new System.Drawing.Size(60, 21);
			this.colorBrushColor1.TabIndex = 13;
			this.colorBrushColor1.Text = "colorPicker1";
			// 
			// ConfigBackColor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupSettings);
			this.Name = "ConfigBackColor";
			this.Size = new System.Drawing.Size(376, 266);
			this.groupSettings.ResumeLayout(false);
			this.groupSettings.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public ConfigBackColor(PluginBackColor oPlugin, SettingsBackColor oSettings)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize values
			InitializeComboBrush();

			// Hook events
			checkBoxEnable.CheckedChanged+=new EventHandler(checkBoxEnable_CheckedChanged);
			colorBrushColor1.SelectedColorChanged+=new EventHandler(colorPicker1_SelectedColorChanged);
			colorBrushColor2.SelectedColorChanged+=new EventHandler(colorPicker2_SelectedColorChanged);
			comboBoxBrushType.SelectedIndexChanged+=new EventHandler(comboBoxBrushType_SelectedIndexChanged);

			m_oPlugin = oPlugin;
			// The settings object is a class held by reference, so each handler write changes the
			// caller's instance immediately, with no separate apply step.
			m_oSettings = oSettings;
		}

		public override void FromOptions()
		{
			if(m_bBusy) return;
			m_bBusy = true;

			checkBoxEnable.Checked = m_oPlugin.Enabled;
			// Greying the group while the plugin is off keeps its fill options visibly inactive.
			// The checkbox sits outside the group, so it stays usable.
			groupSettings.Enabled = m_oPlugin.Enabled;

			// The second argument is the solid fill id, the same fallback used when reading the
			// selection.
			comboBoxBrushType.SelectItem(m_oSettings.BrushType, (int)BrushStyles.Solid);
			colorBrushColor1.SelectedColor = m_oSettings.BrushColor1;
			colorBrushColor2.SelectedColor = m_oSettings.BrushColor2;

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

		#region Settings

		private void comboBoxBrushType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			// Reads the id of the chosen entry, not its list index, passing the solid fill id as
			// the fallback.
			m_oSettings.BrushType = comboBoxBrushType.GetSelectedValue((int)BrushStyles.Solid);

			m_bBusy = false;
		}

		private void colorPicker1_SelectedColorChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			m_oSettings.BrushColor1 = colorBrushColor1.SelectedColor;

			m_bBusy = false;
		}

		private void colorPicker2_SelectedColorChanged(object sender, EventArgs e)
		{
			if(m_bBusy) return;
			m_bBusy = true;

			m_oSettings.BrushColor2 = colorBrushColor2.SelectedColor;

			m_bBusy = false;
		}

		#endregion Settings
		#region Form routines

		/// <summary>
		/// Each entry pairs its text with a BrushStyles id, so the saved BrushType is that id and
		/// stays valid if entries are reordered. This runs before the constructor hooks
		/// SelectedIndexChanged, so clearing and filling the list writes nothing to the settings.
		/// </summary>
		private void InitializeComboBrush()
		{
			comboBoxBrushType.BeginUpdate();

			// Fill the brush type dropdown
			comboBoxBrushType.Items.Clear();

			comboBoxBrushType.ItemAdd("Solid", (int)BrushStyles.Solid);
			comboBoxBrushType.ItemAdd("Gradient Horizontal", (int)BrushStyles.GradientHorizontal);
			comboBoxBrushType.ItemAdd("Gradient Vertical", (int)BrushStyles.GradientVertical);
			comboBoxBrushType.ItemAdd("Gradient Diagonal1", (int)BrushStyles.GradientDiagonal1);
			comboBoxBrushType.ItemAdd("Gradient Diagonal2", (int)BrushStyles.GradientDiagonal2);

			comboBoxBrushType.ItemAdd("Center Wide", (int)BrushStyles.CenterWide);
			comboBoxBrushType.ItemAdd("Center Cross", (int)BrushStyles.CenterCross);

			comboBoxBrushType.EndUpdate();
		}

		#endregion
	}
}

/*
 * Lets the user change general options and manage preset files. Two checkboxes write boolean
 * settings into the shared options object, and the autorun choice also adds or removes a startup
 * entry in the registry. Presets are .DesktopPreset files in a folder beside the executable and
 * are listed after a fixed first entry. Choosing one loads it into the options and passes it to
 * the plugin manager, while saving writes the plugins' state to a new file. A busy flag stops
 * handlers from acting on changes the control makes to itself.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MELSALIO.Classes.Options;
using MELSALIO.Plugins;

namespace MELSALIO.Controls
{
	public partial class ControlSettings : UserControl
	{
		/// <summary>
		/// Folder where presets are listed, saved and deleted; the save handler creates it if it is
		/// missing.
		/// </summary>
		private string m_sPathPresets = Application.StartupPath + "\\" + "Presets";
		private string m_sOptionsGroup = "General";

		private FileXml m_oOptions;
		private PluginManager m_oPlugins;
		/// <summary>
		/// Set while the constructor or a handler is changing controls, so the CheckedChanged
		/// handlers return at once.
		/// </summary>
		private bool m_bBusy;


		public ControlSettings(FileXml oOptions, PluginManager oPlugins)
		{
			m_oOptions = oOptions;
			m_oPlugins = oPlugins;
            
            InitializeComponent();
            

			m_bBusy = true;

			comboBoxLanguage.Items.Clear();
			// The items were just cleared, so the count is 0 here, the combo is disabled, and it
			// shows a single English entry.
			comboBoxLanguage.Enabled = comboBoxLanguage.Items.Count > 0;
			if (!comboBoxLanguage.Enabled)
			{
				comboBoxLanguage.Items.Add("English");
				comboBoxLanguage.Text = "English";
			}

			// Defaults passed here are off for Autorun and on for MaximizeMonitor when no stored
			// value is found.
			checkAutorun.Checked = Classes.Strings.ToBool(m_oOptions.GetValue(m_sOptionsGroup , "Autorun", "false"), false);
			checkAutorun.CheckedChanged += new EventHandler(checkAutorun_CheckedChanged);
			
			checkMaximizeMonitor.Checked = Classes.Strings.ToBool(m_oOptions.GetValue(m_sOptionsGroup, "MaximizeMonitor", "true"), true);
			checkMaximizeMonitor.CheckedChanged += new EventHandler(checkMaximizeMonitor_CheckedChanged);

			comboBoxPresets.SelectedIndexChanged += new EventHandler(comboBoxPresets_SelectedIndexChanged);
			buttonPresetDelete.Click += new EventHandler(buttonPresetDelete_Click);
			buttonPresetSave.Click += new EventHandler(buttonPresetSave_Click);
			
			m_bBusy = false;
		}
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// The list is filled only once the control is placed in a parent; detaching it leaves
			// the list unchanged.
			if (Parent != null)
			{
				UpdatePresetsCombo();
			}
		}
		
		private void checkAutorun_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bBusy) return;

			m_bBusy = true;
			try
			{
				m_oOptions.SetValue(m_sOptionsGroup, "Autorun", Classes.Strings.FromBool(checkAutorun.Checked));
				// The machine-wide Run key is tried first; if it cannot be opened or written, the
				// current user's Run key is used instead.
				if (!CheckLaunchAtStartup(Microsoft.Win32.Registry.LocalMachine, checkAutorun.Checked))
				{
					CheckLaunchAtStartup(Microsoft.Win32.Registry.CurrentUser, checkAutorun.Checked);
				}
			}
			catch { }
			m_bBusy = false;
		}
		private void checkMaximizeMonitor_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bBusy) return;

			m_bBusy = true;
			try
			{
				m_oOptions.SetValue(m_sOptionsGroup, "MaximizeMonitor", Classes.Strings.FromBool(checkMaximizeMonitor.Checked));
			}
			catch { }
			m_bBusy = false;
		}
		private void comboBoxPresets_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is "[Current Settings]" and -1 means no selection; neither one loads a file.
			if (comboBoxPresets.SelectedIndex < 1) return;
			try
			{
				string sPath = (comboBoxPresets.SelectedItem as ComboBoxItem).Path;
				if (!m_oOptions.FromFile(sPath)) return;
				m_oPlugins.FromOptions(m_oOptions);
			}
			catch {} 
		}
		private void buttonPresetDelete_Click(object sender, EventArgs e)
		{
			int iIdx = comboBoxPresets.SelectedIndex;
			if (iIdx < 1) return;
			try
			{
				string sName = (comboBoxPresets.SelectedItem as ComboBoxItem).Name;
				string sPath = (comboBoxPresets.SelectedItem as ComboBoxItem).Path;

				string sCaption = "Conirmation";
				string sMessage = "Are you sure you want to delete preset \"" + sName + "\"?";
				// Only Yes goes on; No and Cancel both leave the file in place.
				if (MessageBox.Show(sMessage, sCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes) return;
				File.Delete(sPath);
				comboBoxPresets.Items.RemoveAt(iIdx);

				// Selects "[Current Settings]", so no preset is loaded as a side effect.
				comboBoxPresets.SelectedIndex = 0;
			}
			catch { }
		}
		private void buttonPresetSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			if (!Directory.Exists(m_sPathPresets)) Directory.CreateDirectory(m_sPathPresets);
			dialog.AddExtension = true;
			dialog.Title = "Save Preset";
			dialog.Filter = "Desktop Presets|*.DesktopPreset";
			dialog.InitialDirectory = m_sPathPresets;
			if (dialog.ShowDialog() != DialogResult.OK) return;

			FileXml oFileXml = new FileXml();
			// Builds a new, empty FileXml from the plugins rather than writing out m_oOptions.
			m_oPlugins.ToOptions(oFileXml);
			oFileXml.ToFile(dialog.FileName);
			UpdatePresetsCombo();
		}
		private void UpdatePresetsCombo()
		{
			comboBoxPresets.BeginUpdate();
			comboBoxPresets.Items.Clear();
			comboBoxPresets.Items.Add("[Current Settings]");
			try
			{
				if (Directory.Exists(m_sPathPresets))
				{
					string[] oFiles = Directory.GetFiles(m_sPathPresets, "*.DesktopPreset");
					if (oFiles != null && oFiles.Length > 0)
					{
						for (int i = 0; i < oFiles.Length; i++)
						{
							comboBoxPresets.Items.Add(new ComboBoxItem(oFiles[i]));
						}
					}
				}
			}
			catch { }
			// Selecting index 0 raises SelectedIndexChanged, which returns early, so a rebuild
			// never loads a preset.
			comboBoxPresets.SelectedIndex = 0;
			comboBoxPresets.EndUpdate();
		}
		private bool CheckLaunchAtStartup(Microsoft.Win32.RegistryKey oRoot, bool bCheck)
		{
			try
			{
				// Opened for writing; the result is null when the key does not exist.
				Microsoft.Win32.RegistryKey oKey = oRoot.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
				if (oKey == null) return false;

				string sKeyName = "MELSALIO-DesktopConstructor";
				if (bCheck)
				{
					oKey.SetValue(sKeyName, Application.ExecutablePath, Microsoft.Win32.RegistryValueKind.String);
				}
				else
				{
					// Passing false means a missing value does not throw.
					oKey.DeleteValue(sKeyName, false);
				}
				oKey.Close();
				return true;
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Combo entry that keeps the full path for loading and deleting but shows only the bare
		/// name, so "Presets\Work.DesktopPreset" appears as "Work".
		/// </summary>
		private class ComboBoxItem
		{
			public string Name = "";
			public string Path = "";
			public ComboBoxItem(string sPath)
			{
				Name = System.IO.Path.GetFileNameWithoutExtension(sPath);
				Path = sPath;
			}
			public override string ToString()
            {
 				return Name;
            }
		}
	}
}

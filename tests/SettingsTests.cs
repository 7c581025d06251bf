using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MELSALIO.Classes.Options;
using MELSALIO.Controls;
using MELSALIO.Plugins;
using Xunit;

namespace MELSALIO.Tests
{
	public class SettingsTests
	{
		static object RunValue()
		{
			foreach (RegistryKey oRoot in new[] { Registry.LocalMachine, Registry.CurrentUser })
				using (RegistryKey oKey = oRoot.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
					if (oKey != null && oKey.GetValue("MELSALIO-DesktopConstructor") != null)
						return oKey.GetValue("MELSALIO-DesktopConstructor");
			return null;
		}

		[Fact]
		public void GeneralSettingsWriteTheirOptionsAndTheRunValue()
		{
			FileXml oOptions = new FileXml();
			ControlSettings oControl = new ControlSettings(oOptions, new PluginManager());
			Private.Get<CheckBox>(oControl, "checkMaximizeMonitor").Checked = false;
			Assert.Equal("0", oOptions.GetValue("General", "MaximizeMonitor", ""));

			CheckBox oAutorun = Private.Get<CheckBox>(oControl, "checkAutorun");
			oAutorun.Checked = true;
			Assert.Equal("1", oOptions.GetValue("General", "Autorun", ""));
			Assert.Equal(Application.ExecutablePath, RunValue());
			oAutorun.Checked = false;
			Assert.Null(RunValue());
		}

		[Fact]
		public void PresetIsSavedListedLoadedAndDeleted()
		{
			FileXml oOptions = new FileXml();
			PluginManager oPlugins = Run.Manager("BackColor", "BrushColor1", "#FF112233");
			ControlSettings oControl = new ControlSettings(oOptions, oPlugins);
			using (Form oForm = new Form())
			{
				oForm.Controls.Add(oControl);
				string sFolder = Private.Get<string>(oControl, "m_sPathPresets");
				string sPath = Path.Combine(sFolder, "Blue.DesktopPreset");
				File.Delete(sPath);
				// A second preset, which deleting the other one must not load.
				string sAmber = Path.Combine(sFolder, "Amber.DesktopPreset");
				Directory.CreateDirectory(sFolder);
				Run.Options("BackColor", "BrushColor1", "#FF778899").ToFile(sAmber);

				Run.OnDialog<Form>(delegate (Form oDialog)
				{
					Run.Find<ComboBox>(oDialog).First(o => o.DropDownStyle == ComboBoxStyle.DropDown).Text = sPath;
					Run.Find<Button>(oDialog).First(o => o.Text.Replace("&", "") == "Save").PerformClick();
				});
				Private.Call(oControl, "buttonPresetSave_Click", null, EventArgs.Empty);
				Assert.True(File.Exists(sPath));

				oPlugins.FromOptions(Run.Options("BackColor", "BrushColor1", "#FF445566"));
				ComboBox oPresets = Private.Get<ComboBox>(oControl, "comboBoxPresets");
				int nIndex = oPresets.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Blue");
				oPresets.SelectedIndex = nIndex;
				Func<string> Colour = delegate
				{
					FileXml oSaved = new FileXml();
					oPlugins.ToOptions(oSaved);
					return oSaved.GetValue("BackColor", "BrushColor1", "");
				};
				Assert.Equal("#FF112233", Colour());

				// Deleting the last preset of the list keeps the settings as they are.
				oPresets.SelectedIndex = oPresets.Items.Count - 1;
				string sColour = Colour(), sLast = Path.Combine(sFolder, oPresets.SelectedItem + ".DesktopPreset");
				Run.OnDialog<Form>(o => Run.Find<Button>(o).First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
				Private.Call(oControl, "buttonPresetDelete_Click", null, EventArgs.Empty);
				Assert.False(File.Exists(sLast));
				Assert.Equal(0, oPresets.SelectedIndex);
				Assert.Equal(sColour, Colour());
				File.Delete(sPath);
				File.Delete(sAmber);
			}
		}
	}
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MELSALIO.Classes;
using MELSALIO.Classes.Options;
using MELSALIO.Controls;
using MELSALIO.Controls.ColorPicker;
using MELSALIO.Forms;
using MELSALIO.Plugins;
using Xunit;

namespace MELSALIO.Tests
{
	public class WallpaperTests
	{
		/// <summary>
		/// In the user's temporary folder, which an ordinary user can write.
		/// </summary>
		public static readonly string BitmapPath = Path.Combine(Path.GetTempPath(), "seDesktopConstructor.bmp");

		static Color SavedWallpaperPixel(int nX, int nY)
		{
			using (Bitmap oImage = new Bitmap(BitmapPath))
				return oImage.GetPixel(nX, nY);
		}

		[Fact]
		public void ApplyAndOKRedrawTheWallpaperAfterAChange()
		{
			using (FormMain oForm = new FormMain())
			{
				PluginManager oPlugins = Private.Get<PluginManager>(oForm, "m_oPlugins");
				oPlugins.FromOptions(Run.Options("BackColor", "Enabled", "1"));
				ConfigBase oConfig = oPlugins.Plugins[0].ConfigControl;
				ControlPicker oPicker = Private.Get<ControlPicker>(oConfig, "colorBrushColor1");
				oPicker.SelectedColor = Color.Red;
				Private.Call(oConfig, "colorPicker1_SelectedColorChanged", null, EventArgs.Empty);

				Private.Call(oForm, "buttonApply_Click", null, EventArgs.Empty);
				Assert.Equal(Color.FromArgb(255, 255, 0, 0), SavedWallpaperPixel(10, 10));

				// "Configure..." shows the window; OK hides it and applies.
				Private.Call(oForm, "OnConfigure", null, EventArgs.Empty);
				Assert.True(oForm.Visible);
				oPicker.SelectedColor = Color.Blue;
				Private.Call(oConfig, "colorPicker1_SelectedColorChanged", null, EventArgs.Empty);
				Private.Call(oForm, "buttonOK_Click", null, EventArgs.Empty);
				Assert.False(oForm.Visible);
				Assert.Equal(Color.FromArgb(255, 0, 0, 255), SavedWallpaperPixel(10, 10));
			}
		}

		/// <summary>
		/// Sets the desktop's Wallpaper value and returns the one before. The program closes the
		/// key after each use, and Mono then drops every open handle to it.
		/// </summary>
		static object SetWallpaperValue(object oValue)
		{
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", true))
			{
				object oOld = oKey.GetValue("Wallpaper");
				oKey.SetValue("Wallpaper", oValue);
				return oOld;
			}
		}

		/// <summary>
		/// The "Shrink desktop to largest monitor" box of the window's general settings.
		/// </summary>
		static CheckBox MaximizeMonitor(FormMain oForm)
		{
			object oSettings = Private.Get<ListBoxCustom>(oForm, "treeSettings").Items.Cast<ListBoxCustom.Item>().First().Tag;
			return Private.Get<CheckBox>(oSettings, "checkMaximizeMonitor");
		}

		[Fact]
		public void ExitSavesTheOptionsAndHandsBackTheOldWallpaper()
		{
			string sOptions = Application.ExecutablePath + ".Options";
			File.Delete(sOptions);
			object oOld = SetWallpaperValue("old.bmp");
			try
			{
				using (FormMain oForm = new FormMain())
				{
					MaximizeMonitor(oForm).Checked = false;
					oForm.AfterClosed();

					Wallpapers oWallpaper = Private.Get<Wallpapers>(oForm, "m_oWallpaper");
					Assert.Equal("old.bmp", oWallpaper.BackupPath);
					// True only when the desktop took the call.
					Assert.True(oWallpaper.Restore());
				}
			}
			finally
			{
				SetWallpaperValue(oOld);
			}

			FileXml oSaved = new FileXml();
			Assert.True(oSaved.FromFile(sOptions));
			Assert.Equal("0", oSaved.GetValue("General", "MaximizeMonitor", ""));
			Assert.Equal("1", oSaved.GetValue("BackColor", "Enabled", ""));

			// The next start reads them.
			using (FormMain oForm = new FormMain())
			{
				Assert.False(MaximizeMonitor(oForm).Checked);
			}
			File.Delete(sOptions);
		}

		[Fact]
		public void RestoreWithoutABackupLeavesTheWallpaper()
		{
			Assert.False(new Wallpapers().Restore());
		}

		[Fact]
		public void SetWritesTheStyleValues()
		{
			Wallpapers oWallpaper = new Wallpapers();
			Assert.True(oWallpaper.Set("tiled.bmp", Wallpapers.Style.Tiled));
			oWallpaper.Backup();
			Assert.Equal(new[] { "1", "1" }, new[] { oWallpaper.BackupStyle, oWallpaper.BackupTile });
			Assert.True(oWallpaper.Set("stretched.bmp", Wallpapers.Style.Stretched));
			oWallpaper.Backup();
			Assert.Equal(new[] { "2", "0" }, new[] { oWallpaper.BackupStyle, oWallpaper.BackupTile });
		}
	}
}

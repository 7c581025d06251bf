using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELSALIO.Controls;
using MELSALIO.Forms;
using MELSALIO.Plugins;
using Xunit;

namespace MELSALIO.Tests
{
	public class StartTests
	{
		static string ExeFolder { get { return AppDomain.CurrentDomain.BaseDirectory; } }

		[Fact]
		public void StartBuildsTheSettingsTree()
		{
			using (FormMain oForm = new FormMain())
			{
				ListBoxCustom oTree = Private.Get<ListBoxCustom>(oForm, "treeSettings");
				ListBoxCustom.Item[] arItems = oTree.Items.Cast<ListBoxCustom.Item>().ToArray();
				Assert.Equal(new[] { "Settings", "Background", "Images (Local)", "Color Fader", "Paint Shapes", "Paint Clock", "Paint Calendar", "Help", "About" },
					arItems.Select(o => o.Text));
				Assert.IsType<ControlSettings>(arItems[0].Tag);
				PluginManager oPlugins = Private.Get<PluginManager>(oForm, "m_oPlugins");
				for (int i = 0; i < 6; i++) Assert.Same(oPlugins.Plugins[i].ConfigControl, arItems[i + 1].Tag);

				// Choosing an entry shows its panel; "Help" has none and shows the one below it.
				Panel oPanel = Private.Get<Panel>(oForm, "panelSettings");
				Assert.Same(arItems[0].Tag, oPanel.Controls[0]);
				oTree.SelectedIndex = 3;
				Assert.Same(arItems[3].Tag, oPanel.Controls.Cast<Control>().Single());
				oTree.SelectedIndex = 7;
				Assert.IsType<ControlAbout>(oPanel.Controls.Cast<Control>().Single());
			}
		}

		[Fact]
		public void ACancelledCloseKeepsTheTrayIcon()
		{
			using (FormMain oForm = new FormMain())
			{
				Assert.NotEqual(IntPtr.Zero, oForm.Handle);
				oForm.Closing += (oSender, e) => e.Cancel = true;
				oForm.Close();
				Assert.True(oForm.NotifyIcon.Visible);
			}
		}

		[Fact]
		public async Task StartDrawsTheWallpaperAndHandsItToTheDesktop()
		{
			ProcessStartInfo oInfo = new ProcessStartInfo("mono", "MELSALIO.exe");
			oInfo.WorkingDirectory = ExeFolder;
			oInfo.UseShellExecute = false;
			oInfo.RedirectStandardOutput = true;
			using (Process oProcess = Process.Start(oInfo))
			{
				try
				{
					Task<string> oLine = oProcess.StandardOutput.ReadLineAsync();
					Assert.Same(oLine, await Task.WhenAny(oLine, Task.Delay(60000)));
					Assert.Equal("SystemParametersInfo(SPI_SETDESKWALLPAPER): " + WallpaperTests.BitmapPath, await oLine);
				}
				finally
				{
					if (!oProcess.HasExited) oProcess.Kill();
				}
			}
			Size oScreen = Screen.PrimaryScreen.Bounds.Size;
			FileInfo oBitmap = new FileInfo(WallpaperTests.BitmapPath);
			// A 32-bit bitmap of the screen's size.
			Assert.Equal(54 + 4L * oScreen.Width * oScreen.Height, oBitmap.Length);
		}
	}
}

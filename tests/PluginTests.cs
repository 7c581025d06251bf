using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELSALIO.Controls;
using MELSALIO.Plugins;
using MELSALIO.Plugins.EffectFader;
using MELSALIO.Plugins.PaintClock;
using MELSALIO.Plugins.PaintShapes;
using MELSALIO.Controls.Tracking.Forms;
using Xunit;

namespace MELSALIO.Tests
{
	public class PluginTests
	{
		static bool IsBlack(Color oColor) { return oColor.R < 16 && oColor.G < 16 && oColor.B < 16; }

		[Fact]
		public void ManagerDrawsEnabledPluginsInOrder()
		{
			// The background fills red, the shape paints blue over it, and the disabled calendar
			// draws nothing.
			PluginManager oManager = Run.Manager(
				"BackColor", "Enabled", "1", "BackColor", "BrushColor1", "#FFFF0000",
				"PaintShapes", "Enabled", "1", "PaintShapes", "Shape", "|0|0|0|0.5|0.5|0|#FF000000|1|#FF0000FF|#00000000");
			Bitmap oImage = Run.Draw(oManager, 200, 100);
			Assert.Equal(Color.FromArgb(255, 0, 0, 255), oImage.GetPixel(20, 20));
			Assert.Equal(Color.FromArgb(255, 255, 0, 0), oImage.GetPixel(150, 80));
		}

		[Fact]
		public void BackgroundGradientRunsFromFirstToSecondColour()
		{
			PluginManager oManager = Run.Manager("BackColor", "Enabled", "1", "BackColor", "BrushType", "10",
				"BackColor", "BrushColor1", "#FFFF0000", "BackColor", "BrushColor2", "#FF0000FF");
			Bitmap oImage = Run.Draw(oManager, 200, 100);
			Color oLeft = oImage.GetPixel(2, 50), oRight = oImage.GetPixel(197, 50);
			Assert.True(oLeft.R > 200 && oLeft.B < 50, oLeft.ToString());
			Assert.True(oRight.B > 200 && oRight.R < 50, oRight.ToString());
		}

		[Fact]
		public void ImagesDrawAPictureFromTheFolderInTheRectangle()
		{
			string sFolder = PictureFolder("melsalio-images", Color.Red);

			// Right half of the screen; shrink off fills the rectangle, shrink on fits the
			// picture and leaves bands above and below it.
			string[] arOptions = { "ImagesLocal", "Enabled", "1", "ImagesLocal", "Path", sFolder, "ImagesLocal", "Left", "0.5" };
			Bitmap oFill = Run.Draw(Run.Manager(arOptions), 200, 200);
			Assert.Equal(Color.FromArgb(255, 255, 0, 0), oFill.GetPixel(150, 5));
			Assert.True(IsBlack(oFill.GetPixel(50, 100)));

			Bitmap oFit = Run.Draw(Run.Manager(arOptions.Concat(new[] { "ImagesLocal", "Shrink", "0" }).ToArray()), 200, 200);
			Assert.True(IsBlack(oFit.GetPixel(150, 5)));
			Assert.Equal(Color.FromArgb(255, 255, 0, 0), oFit.GetPixel(150, 100));
		}

		static string PictureFolder(string sName, params Color[] arColors)
		{
			string sFolder = Path.Combine(Path.GetTempPath(), sName);
			if (Directory.Exists(sFolder)) Directory.Delete(sFolder, true);
			Directory.CreateDirectory(sFolder);
			for (int i = 0; i < arColors.Length; i++)
				using (Bitmap oPicture = new Bitmap(40, 20))
				{
					using (Graphics oGraphics = Graphics.FromImage(oPicture)) oGraphics.Clear(arColors[i]);
					oPicture.Save(Path.Combine(sFolder, i + ".png"), System.Drawing.Imaging.ImageFormat.Png);
				}
			return sFolder;
		}

		[Fact]
		public void ImagesSkipAPictureThatCannotBeRead()
		{
			string sFolder = PictureFolder("melsalio-broken", Color.Red);
			File.WriteAllText(Path.Combine(sFolder, "broken.png"), "not a picture");
			PluginManager oManager = Run.Manager("ImagesLocal", "Enabled", "1", "ImagesLocal", "Path", sFolder);
			Run.Draw(oManager, 100, 100);
			Assert.Equal(Color.FromArgb(255, 255, 0, 0), Run.Draw(oManager, 100, 100).GetPixel(50, 50));
		}

		[Fact]
		public void ImagesUpdateButtonShowsAnotherPicture()
		{
			PluginManager oManager = Run.Manager("ImagesLocal", "Enabled", "1", "ImagesLocal", "Path", PictureFolder("melsalio-two", Color.Red, Color.Blue));
			Color oFirst = Run.Draw(oManager, 100, 100).GetPixel(50, 50);
			Assert.Equal(oFirst, Run.Draw(oManager, 100, 100).GetPixel(50, 50));
			Private.Call(oManager.Plugins[1].ConfigControl, "buttonChangeNow_Click", null, EventArgs.Empty);
			Assert.NotEqual(oFirst, Run.Draw(oManager, 100, 100).GetPixel(50, 50));
		}

		[Fact]
		public void ImagesPanelIntervalMatchesItsLabel()
		{
			PluginManager oManager = Run.Manager();
			PluginBase oPlugin = oManager.Plugins[1];
			ComboBox oCombo = Private.Get<ComboBox>(oPlugin.ConfigControl, "comboBoxUpdate");
			Assert.Equal("Every 10 minutes", oCombo.Items[2]);
			oCombo.SelectedIndex = 2;
			Assert.Equal(10 * 60000, oPlugin.UpdateInterval);

			// A stored 15 minutes is shown as the next entry at or above it.
			oPlugin.UpdateInterval = 15 * 60000;
			oPlugin.ConfigControl.FromOptions();
			Assert.Equal(3, oCombo.SelectedIndex);
		}

		[Fact]
		public void FaderFadesTheColourInFromTheLeftEdge()
		{
			PluginManager oManager = Run.Manager("BackColor", "Enabled", "1", "BackColor", "BrushColor1", "#FF000000",
				"EffectFader", "Enabled", "1", "EffectFader", "Color", "#FFFFFFFF", "EffectFader", "Left", "0.5");
			Bitmap oImage = Run.Draw(oManager, 200, 100);
			Assert.True(oImage.GetPixel(1, 50).R > 200);
			Assert.True(oImage.GetPixel(50, 50).R > 50 && oImage.GetPixel(50, 50).R < 200);
			Assert.True(IsBlack(oImage.GetPixel(150, 50)));
		}

		[Fact]
		public void FaderPanelShowsTheLoadedLayoutsValues()
		{
			PluginManager oManager = Run.Manager("EffectFader", "Layout", "1", "EffectFader", "Top", "0.3", "EffectFader", "Bottom", "0.8");
			ConfigBase oConfig = oManager.Plugins[2].ConfigControl;
			using (Form oForm = new Form())
			{
				// Shown as the settings window shows it; the layout stays the loaded one.
				oForm.Controls.Add(oConfig);
				oForm.Show();
				Application.DoEvents();
				Assert.Equal("Top", Private.Get<Label>(oConfig, "labelValue1Title").Text);
				Assert.Equal(30, Private.Get<NumericUpDown>(oConfig, "numericValue1").Value);
				Assert.Equal(80, Private.Get<NumericUpDown>(oConfig, "numericValue2").Value);
				Assert.Equal(1, Private.Get<SettingsEffectFader>(oManager.Plugins[2], "m_oSettings").Layout);

				// Loading other options while the panel is shown shows them too.
				oManager.FromOptions(Run.Options("EffectFader", "Layout", "0", "EffectFader", "Left", "0.2"));
				Assert.Equal("Left", Private.Get<Label>(oConfig, "labelValue1Title").Text);
				Assert.Equal(20, Private.Get<NumericUpDown>(oConfig, "numericValue1").Value);

				// A full-size ellipse, then the vertical layout: its boxes stay within their ranges.
				oManager.FromOptions(Run.Options("EffectFader", "Layout", "2", "EffectFader", "Left", "1", "EffectFader", "Top", "1"));
				ListView oTypes = Private.Get<ListView>(oConfig, "listViewType");
				oTypes.Items[2].Selected = false;
				oTypes.Items[1].Selected = true;
				Assert.Equal("Top", Private.Get<Label>(oConfig, "labelValue1Title").Text);
				Assert.Equal(99, Private.Get<NumericUpDown>(oConfig, "numericValue1").Value);
				Assert.Equal(1, Private.Get<NumericUpDown>(oConfig, "numericValue2").Value);
			}
		}

		[Fact]
		public void ShapesPanelAddsARectangleThroughTheLocationDialog()
		{
			PluginManager oManager = Run.Manager("PaintShapes", "Enabled", "1");
			PluginPaintShapes oPlugin = (PluginPaintShapes)oManager.Plugins[3];
			bool bAppearanceShown = false;
			Run.OnDialog<FormRectTracker>(delegate (FormRectTracker oDialog)
			{
				bAppearanceShown = oDialog.Controls.Contains(oDialog.ControlTracker[0]);
				oDialog.RectPercent = new RectangleF(0.5f, 0.5f, 0.5f, 0.5f);
				oDialog.AcceptButton.PerformClick();
			});
			Private.Call(oPlugin.ConfigControl, "toolAddRectangle_Click", null, EventArgs.Empty);

			Assert.True(bAppearanceShown);
			SettingsPaintShapes oSettings = Private.Get<SettingsPaintShapes>(oPlugin, "m_oSettings");
			Assert.Single(oSettings.Shapes);
			Bitmap oImage = Run.Draw(oManager, 200, 100);
			Assert.Equal(Color.FromArgb(255, 255, 255, 255), oImage.GetPixel(150, 75));
			Assert.True(IsBlack(oImage.GetPixel(50, 25)));
		}

		[Fact]
		public void ShapesPanelMovesAndDeletesTheSelectedShape()
		{
			PluginManager oManager = Run.Manager("PaintShapes", "Shape", "A|0|0|0|1|1|1|#FF000000|1|#FFFFFFFF|#00000000");
			PluginPaintShapes oPlugin = (PluginPaintShapes)oManager.Plugins[3];
			SettingsPaintShapes oSettings = Private.Get<SettingsPaintShapes>(oPlugin, "m_oSettings");
			oSettings.Shapes.Add(new SettingsPaintShape { Name = "B" });
			oPlugin.ConfigControl.FromOptions();
			ListBox oList = Private.Get<ListBox>(oPlugin.ConfigControl, "listShapes");

			oList.SelectedIndex = 1;
			Private.Call(oPlugin.ConfigControl, "toolMoveUp_Click", null, EventArgs.Empty);
			Assert.Equal(new[] { "B", "A" }, oSettings.Shapes.Select(o => o.Name));
			Assert.Equal(0, oList.SelectedIndex);
			Private.Call(oPlugin.ConfigControl, "toolMoveDown_Click", null, EventArgs.Empty);
			Assert.Equal(new[] { "A", "B" }, oSettings.Shapes.Select(o => o.Name));
			Assert.Equal(1, oList.SelectedIndex);
			// With nothing selected, neither button moves a shape.
			oList.SelectedIndex = -1;
			Private.Call(oPlugin.ConfigControl, "toolMoveDown_Click", null, EventArgs.Empty);
			Private.Call(oPlugin.ConfigControl, "toolMoveUp_Click", null, EventArgs.Empty);
			Assert.Equal(new[] { "A", "B" }, oSettings.Shapes.Select(o => o.Name));
			oList.SelectedIndex = 1;

			Private.Call(oPlugin.ConfigControl, "toolDelete_Click", null, EventArgs.Empty);
			Assert.Equal("A", oSettings.Shapes.Single().Name);
			Assert.Equal(new[] { "A" }, oList.Items.Cast<object>().Select(o => o.ToString()));
			Assert.Equal(0, oList.SelectedIndex);
		}

		[Fact]
		public void ClockDrawsInItsColourInsideItsRectangle()
		{
			PluginManager oManager = Run.Manager("PaintClock", "Enabled", "1", "PaintClock", "Type", SettingsPaintClock.c_sTypeDigitalDefault,
				"PaintClock", "Colors", "#FFFFFFFF", "PaintClock", "Left", "0.5");
			Bitmap oImage = Run.Draw(oManager, 200, 100);
			Assert.True(CountBright(oImage, 100, 200) > 0);
			Assert.Equal(0, CountBright(oImage, 0, 100));
		}

		[Fact]
		public void ClockDrawsAPictureFaceFromTheClockFolder()
		{
			string sFolder = Path.Combine(Application.StartupPath, "Clock");
			Directory.CreateDirectory(sFolder);
			using (Bitmap oFace = new Bitmap(50, 50))
			{
				using (Graphics oGraphics = Graphics.FromImage(oFace)) oGraphics.Clear(Color.Orange);
				oFace.Save(Path.Combine(sFolder, "Orange.tiff"), System.Drawing.Imaging.ImageFormat.Tiff);
			}
			try
			{
				// The face is tinted by the clock's colour; white keeps it as it is.
				PluginManager oManager = Run.Manager("PaintClock", "Enabled", "1", "PaintClock", "Type", "Orange", "PaintClock", "Colors", "#FFFFFFFF");
				ComboBox oTypes = Private.Get<ComboBox>(oManager.Plugins[4].ConfigControl, "comboBoxType");
				Assert.Equal(new[] { SettingsPaintClock.c_sTypeDigitalDefault, SettingsPaintClock.c_sTypeAnalogDefault, "Orange" }, oTypes.Items.Cast<string>());
				Assert.Equal("Orange", oTypes.Text);
				Color oPixel = Run.Draw(oManager, 100, 100).GetPixel(50, 50);
				Assert.True(oPixel.R > 240 && oPixel.G > 150 && oPixel.G < 180 && oPixel.B < 10, oPixel.ToString());
			}
			finally
			{
				Directory.Delete(sFolder, true);
			}
		}

		[Fact]
		public void ClockAsksForARedrawOncePerMinute()
		{
			PluginManager oManager = Run.Manager("PaintClock", "Enabled", "1");
			Assert.True(oManager.Plugins[4].NeedUpdate());
			Assert.False(oManager.Plugins[4].NeedUpdate());
			// A plugin without an interval never asks.
			Assert.False(oManager.Plugins[0].NeedUpdate());
		}

		[Fact]
		public void CalendarDrawsTheMonthInsideItsRectangle()
		{
			PluginManager oManager = Run.Manager("PaintCalendar", "Enabled", "1", "PaintCalendar", "Right", "0.5");
			Bitmap oImage = Run.Draw(oManager, 300, 200);
			Assert.True(CountBright(oImage, 0, 150) > 100);
			Assert.Equal(0, CountBright(oImage, 152, 300));
		}

		static int CountBright(Bitmap oImage, int nFromX, int nToX)
		{
			int nCount = 0;
			for (int x = nFromX; x < nToX; x++)
				for (int y = 0; y < oImage.Height; y++)
					if (!IsBlack(oImage.GetPixel(x, y))) nCount++;
			return nCount;
		}
	}
}

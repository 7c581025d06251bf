using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MELSALIO.Controls;
using MELSALIO.Controls.ColorPicker;
using MELSALIO.Controls.Tracking.Forms;
using MELSALIO.Forms;
using MELSALIO.Plugins;
using MELSALIO.Plugins.BackColor;
using MELSALIO.Plugins.ImagesLocal;
using Xunit;

namespace MELSALIO.Tests
{
	public class DialogTests
	{
		static void PickColour(ControlPicker oPicker, int nR, int nA, string sButton)
		{
			Run.OnDialog<FormPicker>(delegate (FormPicker oDialog)
			{
				Private.Get<NumericUpDown>(oDialog, "numericR").Value = nR;
				Private.Get<NumericUpDown>(oDialog, "numericG").Value = 0;
				Private.Get<NumericUpDown>(oDialog, "numericB").Value = 0;
				Private.Get<NumericUpDown>(oDialog, "numericA").Value = nA;
				Private.Get<Button>(oDialog, sButton).PerformClick();
			});
			Private.Call(oPicker, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
		}

		[Fact]
		public void ColourButtonOpensThePickerAndTakesItsColourOnOK()
		{
			PluginBase oPlugin = Run.Manager().Plugins[0];
			ControlPicker oPicker = Private.Get<ControlPicker>(oPlugin.ConfigControl, "colorBrushColor1");
			SettingsBackColor oSettings = Private.Get<SettingsBackColor>(oPlugin, "m_oSettings");

			PickColour(oPicker, 255, 128, "buttonOK");
			Assert.Equal(Color.FromArgb(128, 255, 0, 0), oPicker.SelectedColor);
			Assert.Equal(Color.FromArgb(128, 255, 0, 0), oSettings.BrushColor1);

			PickColour(oPicker, 10, 255, "buttonCancel");
			Assert.Equal(Color.FromArgb(128, 255, 0, 0), oSettings.BrushColor1);

			// Bare hex in the Web Hex palette is read as hex, also when it holds decimal digits only.
			Run.OnDialog<FormPicker>(delegate (FormPicker oDialog)
			{
				Private.Get<ToolStripDropDownButton>(oDialog, "toolPalettes").DropDownItems[2].PerformClick();
				foreach (TextBox oBox in Run.Find<TextBox>(Private.Get<Panel>(oDialog, "panelPalettes")))
					oBox.Text = "123456";
				Private.Get<Button>(oDialog, "buttonOK").PerformClick();
			});
			Private.Call(oPicker, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
			Assert.Equal(Color.FromArgb(128, 0x12, 0x34, 0x56), oSettings.BrushColor1);
		}

		[Fact]
		public void LocationDialogReturnsTheRectangleOnOKOnly()
		{
			PluginBase oPlugin = Run.Manager().Plugins[1];
			SettingsImagesLocal oSettings = Private.Get<SettingsImagesLocal>(oPlugin, "m_oSettings");
			RectangleF oShown = RectangleF.Empty;
			Run.OnDialog<FormRectTracker>(delegate (FormRectTracker oDialog)
			{
				oShown = oDialog.RectPercent;
				oDialog.RectPercent = new RectangleF(0.1f, 0.2f, 0.3f, 0.4f);
				oDialog.AcceptButton.PerformClick();
			});
			Private.Call(oPlugin.ConfigControl, "buttonLocation_Click", null, EventArgs.Empty);
			Assert.Equal(new RectangleF(0, 0, 1, 1), oShown);
			Assert.Equal(new[] { 0.1, 0.2, 0.4, 0.6 }, new[] { oSettings.Left, oSettings.Top, oSettings.Right, oSettings.Bottom }, new Close());

			Run.OnDialog<FormRectTracker>(delegate (FormRectTracker oDialog)
			{
				oDialog.RectPercent = new RectangleF(0.5f, 0.5f, 0.5f, 0.5f);
				oDialog.CancelButton.PerformClick();
			});
			Private.Call(oPlugin.ConfigControl, "buttonLocation_Click", null, EventArgs.Empty);
			Assert.Equal(0.1, oSettings.Left, 4);
		}

		class Close : System.Collections.Generic.IEqualityComparer<double>
		{
			public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-4; }
			public int GetHashCode(double a) { return 0; }
		}

		[Fact]
		public void AboutShowsTheAssemblysNameVersionAndCopyright()
		{
			Assembly oAssembly = typeof(FormMain).Assembly;
			string sCopyright = ((AssemblyCopyrightAttribute)oAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;

			using (Form oForm = new Form())
			{
				ControlAbout oAbout = new ControlAbout();
				oForm.Controls.Add(oAbout);
				oForm.Show();
				Assert.Equal("MELSALIO-DesktopConstructor", Private.Get<Label>(oAbout, "labelProduct").Text);
				Assert.StartsWith("Version ", Private.Get<Label>(oAbout, "labelVersion").Text);
				Assert.Equal(sCopyright + "\r\nAll rights reserved", Private.Get<Label>(oAbout, "labelCopyright").Text);
			}
		}
	}
}

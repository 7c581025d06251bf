using System.Drawing;
using System.IO;
using System.Xml;
using MELSALIO.Classes;
using MELSALIO.Classes.Options;
using MELSALIO.Plugins;
using MELSALIO.Plugins.EffectFader;
using Xunit;

namespace MELSALIO.Tests
{
	public class OptionsTests
	{
		static void RoundTrip(FileBase oStore, FileBase oLoaded)
		{
			oStore.SetValue("Group", "Name", "Value");
			oStore.SetValue("Group", "Name", "Second");
			oStore.SetValues("Group", "Path", new[] { "a", "b" });
			oStore.SetValue("Group", "Folder", "C:\\Tom & Jerry <1>");
			oStore.SetValue("Other", "Colour", Strings.FromColor(Color.FromArgb(128, 1, 2, 3), true));
			string sPath = Path.GetTempFileName();
			Assert.True(oStore.ToFile(sPath));
			Assert.True(oLoaded.FromFile(sPath));

			// Names are matched without case; a second SetValue replaces the first.
			Assert.Equal("Second", oLoaded.GetValue("group", "NAME", ""));
			Assert.Equal(new[] { "a", "b" }, oLoaded.GetValues("Group", "Path"));
			Assert.Equal("C:\\Tom & Jerry <1>", oLoaded.GetValue("Group", "Folder", ""));
			Assert.Equal("default", oLoaded.GetValue("Group", "Missing", "default"));
			Assert.Equal(Color.FromArgb(128, 1, 2, 3), Strings.ToColor(oLoaded.GetValue("Other", "Colour", ""), Color.Empty));

			// A file that can't be read leaves nothing of what was loaded before.
			File.Delete(sPath);
			Assert.False(oLoaded.FromFile(sPath));
			Assert.Equal("", oLoaded.GetValue("Group", "Name", ""));
		}

		[Fact]
		public void XmlStoreWritesAndReadsBack()
		{
			RoundTrip(new FileXml(), new FileXml());
		}

		[Fact]
		public void IniStoreWritesAndReadsBack()
		{
			RoundTrip(new FileIni(), new FileIni());
		}

		[Fact]
		public void SmallNumbersWrittenWithAnExponentReadBack()
		{
			// A plugin's position in the options, and a size in a clock file.
			PluginManager oManager = Run.Manager("EffectFader", "Left", Strings.FromDouble(1e-6));
			Assert.Equal(1e-6, Private.Get<SettingsEffectFader>(oManager.Plugins[2], "m_oSettings").Left);
			XmlDocument oDoc = new XmlDocument();
			oDoc.LoadXml("<Clock>" + Xml.SetDouble("Size", 1e-6) + "</Clock>");
			Assert.Equal(1e-6, Xml.GetDouble(oDoc.DocumentElement, "Size", 1));
		}

		[Fact]
		public void XmlHelpersFindAndUnescapeOnlyWhatIsThere()
		{
			XmlDocument oDoc = new XmlDocument();
			oDoc.LoadXml("<A><B>text</B><C><Value>1</Value></C></A>");
			Assert.Equal("text", Xml.FindValue(oDoc, "A/B", "default"));
			Assert.Equal("default", Xml.FindValue(oDoc, "A/Missing", "default"));
			Assert.Empty(Xml.GetStrings(oDoc.DocumentElement, "Missing", false));
			Assert.Empty(Xml.FindNodes(oDoc, "A/Missing/B"));
			Assert.Equal("&lt;", Xml.StringFromXml("&amp;lt;"));
		}
	}
}

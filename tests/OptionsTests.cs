using System.Drawing;
using System.IO;
using MELSALIO.Classes;
using MELSALIO.Classes.Options;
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
	}
}

using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class HelpTests
	{
		[Fact]
		public void AboutShowsTitleVersionAndDescription()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(3)))
			{
				string[] texts = null;
				Ui.Answer(d =>
				{
					texts = new[] { d.Text, Ui.Get<Label>(d, "lblTitle").Text, Ui.Get<Label>(d, "lblVersion").Text, Ui.Get<Label>(d, "lblDescription").Text };
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Item(form, "mnuHelpAbout").PerformClick();
				Assert.Equal("О программе Acoustic Explorer", texts[0]);
				Assert.Equal("Acoustic Explorer", texts[1]);
				Assert.Equal("Версия 1.0.0.0", texts[2]);
				Assert.StartsWith("Выделение первых вступлений", texts[3]);
			}
		}

		[Fact]
		public void HelpOpensTheHelpFileThatLiesBesideTheProgram()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(3)))
			{
				Ui.Item(form, "mnuHelpGeneral").PerformClick();
				Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(MainDoc).Assembly.CodeBase).LocalPath), "AcousticExplorer.chm")));
			}
		}
	}
}

/*
 * Checks the Help menu: the About dialog's texts, and that general help starts an external viewer
 * with the help file from the program's folder. A shell script stands in for the viewer and
 * records what it was given.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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
		public void HelpStartsTheViewerWithTheHelpFileFromTheProgramsFolder()
		{
			// the viewer records the name it was asked for and the directory it was started in
			string viewer = Path.GetTempFileName(), record = viewer + ".txt";
			// The script writes its first argument and its working directory to a .part file, then
			// renames it. The test therefore never reads a record that is only half written.
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + record + ".part\npwd >> " + record + ".part\nmv " + record + ".part " + record + "\n");
			Process.Start("chmod", "+x " + viewer).WaitForExit();
			// The test points MONO_HELP_VIEWER at the script and expects the help command to start
			// it.
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
			using (MainDoc form = Ui.Start(TestDocument.Open(3)))
			{
				Ui.Item(form, "mnuHelpGeneral").PerformClick();
				// Polls for at most 50 × 100 ms = 5 s, because the viewer runs as a separate
				// process.
				for (int i = 0; i < 50 && !File.Exists(record); i++)
					Thread.Sleep(100);
				string[] lines = File.ReadAllLines(record);
				Assert.Equal("AcousticExplorer.chm", lines[0]);
				// The second recorded line is the viewer's working directory, and the help file
				// named on the first line must exist there.
				Assert.True(File.Exists(Path.Combine(lines[1], lines[0])));
			}
			File.Delete(viewer);
			File.Delete(record);
		}
	}
}

/*
 * Checks the save dialog's default and offered curve names, the demo-version refusal that leaves
 * the document unchanged, and the save prompt on closing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class SaveTests
	{
		[Fact]
		public void SaveOffersTheCurveNamesAndStopsAtTheDemoRestriction()
		{
			using (MainDoc form = Ui.Loaded(curve: true))
			{
				string[] names = null;
				object[] curves = null;
				Ui.Answer(d =>
				{
					dlgOpiumSave dlg = (dlgOpiumSave)d;
					// Default names for T1, T2 and dT are read before anything is changed.
					names = new[] { dlg.lstTName1.Text, dlg.lstTName2.Text, dlg.lstdTName.Text };
					curves = new object[dlg.lstTName2.Items.Count];
					dlg.lstTName2.Items.CopyTo(curves, 0);
					dlg.lstTName2.Text = "T2 новая";
					Ui.Get<Button>(d, "btnYes").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.S);

				Assert.Equal(new[] { "T1P", "T2P", "dTP" }, names);
				// Only curves already in the document are offered for T2.
				Assert.Equal(new object[] { "T1P", "GK" }, curves);
				Assert.Equal(new[] { "Демонстрационная версия!" }, Ui.Messages);
				// After the refusal the document still holds only T1P and GK, and row 5 of T1P
				// keeps the empty value.
				Assert.Equal(new[] { "T1P", "GK" }, (string[])form.opiumdoc.CRVNamesList());
				Assert.Equal(TestDocument.Empty, ((Array)form.opiumdoc.CRVGet("T1P")).GetValue(5, 2));
			}
		}

		[Fact]
		public void ClosingWithDataAsksToSaveAndCancelKeepsTheWindow()
		{
			using (MainDoc form = Ui.Loaded())
			{
				// Cancel on the save prompt keeps the window open; No closes it without any
				// message.
				Ui.Answer(d => Ui.Get<Button>(d, "btnCancel").PerformClick());
				form.Close();
				Assert.True(form.Visible);

				Ui.Answer(d => Ui.Get<Button>(d, "btnNo").PerformClick());
				form.Close();
				Assert.False(form.Visible);
				Assert.Empty(Ui.Messages);
			}
		}
	}
}

/*
 * Checks row selection on the depth scale. A dragged interval is sent to the document as depths
 * and scrolled to its midpoint. A single-row click makes an active depth that Escape clears.
 * Select All covers every row, and hovering shows the row in the status bar.
 */
using System.Windows.Forms;
using OpiumStandIn;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class SelectionTests
	{
		[Fact]
		public void DragOnTheDepthScaleSelectsAnIntervalAndSendsItToTheDocument()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Ui.Select(form, 5, 10);

				OpiumDocument doc = (OpiumDocument)form.opiumdoc;
				Assert.Equal(5, form.selectionStart);
				Assert.Equal(10, form.selectionStop);
				Assert.Equal(TestDocument.Depth(5), doc.Selection.StartDepth);
				Assert.Equal(TestDocument.Depth(10), doc.Selection.StopDepth);
				Assert.Equal(1, doc.Selection.Enable);
				// The document is scrolled to the middle of the selected depths.
				Assert.Equal((TestDocument.Depth(5) + TestDocument.Depth(10)) / 2, doc.ScrollDepth);
				Assert.Equal("Выделен интервал: (5) 1000.4 м - (10) 1000.9 м", Ui.Item(form, "lblSelectionInfo").Text);
			}
		}

		[Fact]
		public void ClickOnOneRowMakesItTheActiveDepthAndEscapeClearsIt()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Ui.Select(form, 7, 7);
				Panel scale = Ui.Get<Panel>(form, "panelVScale");
				// A click on one row selects that row and its two neighbours, 6..8, and makes row
				// 7 the active depth. The zoom button shows and the scale is disabled.
				Assert.Equal(6, form.selectionStart);
				Assert.Equal(8, form.selectionStop);
				Assert.Equal(7, Ui.Field<int>(form, "ActiveDepthIndex"));
				Assert.True(Ui.Get<PictureBox>(form, "btnTrassa2ZoomIn").Visible);
				Assert.False(scale.Enabled);

				Ui.Key(form, Keys.Escape);
				Assert.Equal(-1, form.selectionStart);
				// Escape also sends Enable 0 to the document's selection.
				Assert.Equal(0, form.opiumdoc.Selection.Enable);
				Assert.Equal("Нет выделения", Ui.Item(form, "lblSelectionInfo").Text);
				Assert.False(Ui.Get<PictureBox>(form, "btnTrassa2ZoomIn").Visible);
				Assert.True(scale.Enabled);

				// a click whose mouse moves within the row keeps it too, for the level keys
				Ui.Mouse(scale, "MouseDown", 5, Ui.Row(9));
				Ui.Mouse(scale, "MouseMove", 6, Ui.Row(9) + 1);
				Ui.Mouse(scale, "MouseUp", 6, Ui.Row(9) + 1);
				Assert.True(Ui.Get<PictureBox>(form, "btnTrassa2ZoomIn").Visible);
				Ui.Key(form, Keys.Control | Keys.Right);
				// The level key works on the kept row 9, and the status bar names that row.
				Assert.StartsWith("(9) Глубина: 1000.8 м.", Ui.Status(form));
			}
		}

		[Fact]
		public void SelectAllTakesEveryRow()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Ui.Shortcut(form, Keys.Control | Keys.A);
				Assert.Equal(1, form.selectionStart);
				// Select All spans rows 1..40 of the 40-row channel.
				Assert.Equal(40, form.selectionStop);
			}
		}

		[Fact]
		public void HoverOnTheDepthScaleShowsTheRowInTheStatusBar()
		{
			using (MainDoc form = Ui.Loaded(curve: true))
			{
				Assert.Equal("(3) Глубина: 1000.2 м. Т1 = 400.0 мкс Т2 = нет dT = нет", Ui.Hover(form, 3));
				Assert.Equal(3, Ui.Field<int>(form, "ActiveDepthIndex"));

				Ui.Mouse(Ui.Get<Panel>(form, "panelVScale"), "MouseLeave", 0, 0);
				// Leaving the scale resets the status bar to its idle text.
				Assert.Equal("Готово", Ui.Status(form));
			}
		}
	}
}

/*
 * Exercises picking first arrivals on a loaded document. It covers calculation over the selection,
 * channel switching with Tab, the trim line, key-held level stepping, the median filter, deleting
 * picks, dragging the curve across the wave field and nudging one pick on the trace. Expected
 * picks are the lobe tops T1 and T2 in µs; with the hover text below they come to 416 and 516.
 */
using System.Windows.Forms;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class PickTests
	{
		// the flat top of the first lobe is centred 4 samples past the arrival, 4 µs a sample
		const float T1 = (TestDocument.Arrival1 + 4) * 4;
		const float T2 = (TestDocument.Arrival2 + 4) * 4;

		[Fact]
		public void CalculatePicksThePeakOfTheFirstLobeOverTheLevelAndThenDeltaT()
		{
			using (MainDoc form = Ui.Loaded())
			{
				// Picks are computed only on the selected rows 5..10; row 11 keeps the empty
				// value.
				Ui.Select(form, 5, 10);
				Ui.Key(form, Keys.Enter);
				Assert.Equal(T1, Ui.T(form, 1, 5));
				Assert.Equal(T1, Ui.T(form, 1, 10));
				Assert.Equal(TestDocument.Empty, Ui.T(form, 1, 11));
				// Until channel 2 is calculated, its pick and dT show as absent.
				Assert.EndsWith("Т2 = нет dT = нет", Ui.Hover(form, 7));

				// Tab makes channel 2 active, and the Calculate button then does what Enter did
				// for channel 1.
				Ui.Key(form, Keys.Tab);
				Ui.Item(form, "btnCalculate").PerformClick();
				Assert.Equal(T2, Ui.T(form, 2, 7));
				Assert.Equal("(7) Глубина: 1000.6 м. Т1 = 416.0 мкс Т2 = 516.0 мкс dT = 250.0", Ui.Hover(form, 7));
			}
		}

		[Fact]
		public void WithoutSelectionNothingIsCalculated()
		{
			using (MainDoc form = Ui.Loaded())
			{
				// With nothing selected, neither Calculate nor Enter changes any pick.
				Ui.Item(form, "btnCalculate").PerformClick();
				Ui.Key(form, Keys.Enter);
				Assert.Equal(TestDocument.Empty, Ui.T(form, 1, 1));
			}
		}

		[Fact]
		public void DraggedTrimLineMakesTheNextLobeTheFirstArrival()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Panel hscale = Ui.Get<Panel>(form, "panelHScale1");
				Ui.Mouse(hscale, "MouseDown", 50, 5);
				Ui.Mouse(hscale, "MouseMove", 110, 5);
				// The x position is in samples: 110 × 4 µs = 440 µs while the line is being
				// dragged. Releasing the mouse restores the idle status.
				Assert.Equal("Отсечение = 440 мкс", Ui.Status(form));
				Ui.Mouse(hscale, "MouseUp", 110, 5);
				Assert.Equal("Готово", Ui.Status(form));

				Ui.Select(form, 1, 3);
				Ui.Key(form, Keys.Enter);
				// the lobe one period (16 samples) later
				Assert.Equal(T1 + 16 * 4, Ui.T(form, 1, 2));
			}
		}

		[Fact]
		public void DiscriminationLevelStepsWhileTheKeyIsHeld()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Label label = Ui.Get<Label>(form, "lblDiscriminationLevel1");
				Timer timer = Ui.Field<Timer>(form, "timerDiscriminationLevel");

				Ui.KeyDown(form, Keys.Control | Keys.Right);
				// Without a selection the level keys do not start the stepping timer.
				Assert.False(timer.Enabled);

				Ui.Select(form, 1, 3);
				Ui.KeyDown(form, Keys.Control | Keys.Right);
				// Holding the key keeps the timer stepping until the label reaches 102. Releasing
				// the key must stop the timer.
				Ui.Pump(() => label.Text.StartsWith("Уровень дискриминации = 102"));
				Ui.KeyUp(form, Keys.Control | Keys.Right);
				Assert.False(timer.Enabled);
				Assert.StartsWith("Уровень дискриминации = 102", label.Text);
				// Raising the level to 102 still leaves the first lobe as the pick.
				Assert.Equal(T1, Ui.T(form, 1, 2));

				// Alt+Left steps the level down while held, here down to 99.00.
				Ui.KeyDown(form, Keys.Alt | Keys.Left);
				Ui.Pump(() => label.Text == "Уровень дискриминации = 99.00");
				Ui.KeyUp(form, Keys.Alt | Keys.Left);
				Assert.Equal("Уровень дискриминации = 99.00", label.Text);
			}
		}

		[Fact]
		public void MedianFilterMovesOnlyAnOutlierWithThreeDefinedNeighbours()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Ui.Shortcut(form, Keys.Control | Keys.A);
				Ui.Key(form, Keys.Enter);
				Curve t1 = Ui.Field<Curve>(form, "t1");
				// Row 10 becomes an outlier between defined rows. Row 21 gets an empty row 20
				// above it, and row 40 is the last row with no row below. Only row 10 has three
				// defined neighbours, so only it should be pulled back to T1 by the filter on
				// Ctrl+Q.
				t1[10, 2] = T1 + 24;
				t1[20, 2] = TestDocument.Empty;
				t1[21, 2] = T1 + 200;
				t1[40, 2] = T1 + 200;

				Ui.Shortcut(form, Keys.Control | Keys.Q);
				Assert.Equal(T1, t1[10, 2]);
				Assert.Equal(T1 + 200, t1[21, 2]);
				Assert.Equal(T1 + 200, t1[40, 2]);
				Assert.Equal(T1, t1[11, 2]);
			}
		}

		[Fact]
		public void DeleteClearsTheActiveCurveInTheSelection()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Ui.Shortcut(form, Keys.Control | Keys.A);
				Ui.Key(form, Keys.Enter);
				Ui.Select(form, 5, 10);
				// Delete empties only the selected rows 5..10; rows 4 and 11 keep their picks.
				Ui.Key(form, Keys.Delete);
				Assert.Equal(TestDocument.Empty, Ui.T(form, 1, 5));
				Assert.Equal(TestDocument.Empty, Ui.T(form, 1, 10));
				Assert.Equal(T1, Ui.T(form, 1, 4));
				Assert.Equal(T1, Ui.T(form, 1, 11));
			}
		}

		[Fact]
		public void DraggingTheCurveOnTheWaveFieldSnapsTheBandToPeaks()
		{
			using (MainDoc form = Ui.Loaded(curve: true))
			{
				Panel field = Ui.Get<Panel>(form, "panel1");
				// T1P holds 400 µs: sample 100 is x 100
				Ui.Mouse(field, "MouseMove", 100, Ui.Row(2));
				Assert.Equal(Cursors.Cross, field.Cursor);
				Ui.Mouse(field, "MouseClick", 100, Ui.Row(2));
				// Moving from row 2 to row 4 at x 103 (412 µs) sets the rows passed to the nearby
				// lobe top T1. Row 6, beyond the mouse, keeps 400.
				Ui.Mouse(field, "MouseMove", 103, Ui.Row(4));
				Assert.Equal(T1, Ui.T(form, 1, 4));
				Assert.Equal(400f, Ui.T(form, 1, 6));

				Ui.Mouse(field, "MouseClick", 103, Ui.Row(4));
				Ui.Mouse(field, "MouseMove", 103, Ui.Row(7));
				Assert.Equal(T1, Ui.T(form, 1, 7));
				// A right click drops the segment since the last left click: row 7 returns to 400
				// and row 4 keeps T1. Dragging also ends, which resets the cursor.
				Ui.Mouse(field, "MouseClick", 103, Ui.Row(7), MouseButtons.Right);
				Assert.Equal(400f, Ui.T(form, 1, 7));
				Assert.Equal(T1, Ui.T(form, 1, 4));
				Assert.Equal(Cursors.Default, field.Cursor);

				Ui.Mouse(field, "MouseMove", 104, Ui.Row(4));
				Ui.Mouse(field, "MouseClick", 104, Ui.Row(4));
				Ui.Mouse(field, "MouseMove", 104, Ui.Row(8));
				Assert.Equal(T1, Ui.T(form, 1, 8));
				Ui.Mouse(field, "MouseLeave", 0, 0);
				// Leaving the field drops the uncommitted segment in the same way as a right
				// click.
				Assert.Equal(400f, Ui.T(form, 1, 8));
			}
		}

		[Fact]
		public void DraggingThePickOnTheTraceMovesItBySamples()
		{
			using (MainDoc form = Ui.Loaded(curve: true))
			{
				Ui.Select(form, 3, 3);
				Panel trace = Ui.Get<Panel>(form, "panel1Wave");
				Ui.Mouse(trace, "MouseMove", 100, 10);
				// On the trace panel, x 100 of row 3's pick (400 µs) shows the split cursor.
				Assert.Equal(Cursors.VSplit, trace.Cursor);
				Ui.Mouse(trace, "MouseDown", 100, 10);
				Ui.Mouse(trace, "MouseMove", 105, 10);
				Ui.Mouse(trace, "MouseUp", 105, 10);
				// Dragging 5 pixels moves the pick 5 samples: 400 + 5 × 4 = 420 µs.
				Assert.Equal(420f, Ui.T(form, 1, 3));
				Assert.Equal("(3) Глубина: 1000.2 м. Т1 = 420.0 мкс Т2 = нет dT = нет", Ui.Status(form));
			}
		}
	}
}

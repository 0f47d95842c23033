/*
 * Tests that start MainDoc with the generated test document, act on it through Ui's mouse, key and
 * shortcut helpers, and check its fields, labels and status bar. A test that opens a dialog queues
 * that dialog's answer with Ui.Answer before the shortcut or click that opens it, because the
 * modal dialog blocks the call until it closes. The same Answer call also records each message box
 * the dialog raises in Ui.Messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class ViewTests
	{
		/// <summary>
		/// Sends Ctrl+A through ProcessCmdKey, then Enter, then Tab, which switches the active
		/// channel (see the Tab test below), then Enter again, so both channels get the same keys.
		/// </summary>
		static void CalculateBothChannels(MainDoc form)
		{
			Ui.Shortcut(form, Keys.Control | Keys.A);
			Ui.Key(form, Keys.Enter);
			Ui.Key(form, Keys.Tab);
			Ui.Key(form, Keys.Enter);
		}

		[Fact]
		public void TraceZoomButtonsScaleTheTraceOfTheActiveDepth()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Ui.Select(form, 4, 4);
				PictureBox zoomIn = Ui.Get<PictureBox>(form, "btnTrassa1ZoomIn");
				Assert.True(zoomIn.Visible);
				Ui.Mouse(zoomIn, "MouseDown", 5, 5);
				// The asserted factors imply a start of 0.1: zoom in multiplies by 1.2, giving
				// 0.12, and zoom out on channel 2 divides by 1.2.
				Assert.Equal(0.12f, Ui.Field<float>(form, "trassa1ZoomFactor"), 5);
				Ui.Mouse(Ui.Get<PictureBox>(form, "btnTrassa2ZoomOut"), "MouseDown", 5, 5);
				Assert.Equal(0.1f / 1.2f, Ui.Field<float>(form, "trassa2ZoomFactor"), 5);
			}
		}

		[Fact]
		public void WaveViewOptionsRebuildTheImagesAndRefuseAnEmptyTimeRange()
		{
			using (MainDoc form = Ui.Loaded())
			{
				// Scrolled right before the range narrows, so the narrower images must pull the
				// scroll position back.
				Ui.ScrollRight(form, 100);
				// The first OK, with start equal to stop, must raise the message box and leave the
				// dialog open. The second OK then sets 100 to 1200 µs.
				Ui.Answer(d =>
				{
					Ui.Get<NumericUpDown>(d, "numTimeStart").Value = 1200;
					Ui.Get<NumericUpDown>(d, "numTimeStop").Value = 1200;
					Ui.Get<Button>(d, "btnOK").PerformClick();
					Assert.True(d.Visible);
					Ui.Get<NumericUpDown>(d, "numTimeStart").Value = 100;
					Ui.Get<NumericUpDown>(d, "numValueStop").Value = 200;
					Ui.Get<Button>(d, "btnColorStop").BackColor = Color.Blue;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.E);

				Assert.Equal(new[] { "Начальное время должно быть меньше конечного." }, Ui.Messages);
				Assert.Equal(100, form.timeStart);
				Assert.Equal(1200, form.timeStop);
				Assert.Equal(Color.Blue, Ui.Field<Color>(form, "colorStop"));
				Bitmap image = Ui.Field<Bitmap[]>(form, "b1")[0];
				// 1100 µs at 4 µs per column is 275 steps, which gives 276 columns.
				Assert.Equal((1200 - 100) / 4 + 1, image.Width);
				// the flat top of the first lobe, 300, is over the range's stop and takes its colour
				Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(TestDocument.Arrival1 + 4 - 100 / 4, 0).ToArgb());
				// Sample 26 is 1 column past the range start, 100 / 4 = 25.
				Assert.Equal(100 / 4 + 1, Ui.Field<int>(form, "timeTrimLine1"));
				// the narrower fields scroll back, and their time scales with them
				Assert.Equal(Ui.Get<Panel>(form, "panel1").AutoScrollPosition.X, Ui.Field<ScrollFollowPanel>(form, "panelHScale1").AutoScrollPosition.X);

				// the trim line is drawn at x 1 now: a drag from there moves it, and it stays in view
				Panel hscale = Ui.Get<Panel>(form, "panelHScale1");
				Ui.Mouse(hscale, "MouseDown", 1, 5);
				Ui.Mouse(hscale, "MouseMove", 11, 5);
				// Dragged to x 11 from a start of 100 µs: 100 + 11 × 4 = 144.
				Assert.Equal("Отсечение = 144 мкс", Ui.Status(form));
				Ui.Mouse(hscale, "MouseMove", -4, 5);
				Ui.Mouse(hscale, "MouseUp", -4, 5);
				// A drag to x -4 would fall before the range, so the line stops at the first
				// column, 25.
				Assert.Equal(100 / 4, Ui.Field<int>(form, "timeTrimLine1"));
			}
		}

		[Fact]
		public void DeltaTScaleTakesNewLimitsAndRefusesAnInvertedRange()
		{
			using (MainDoc form = Ui.Loaded())
			{
				// Left at 500 is refused and the dialog stays open; then 50 to 300 is accepted.
				Ui.Answer(d =>
				{
					Ui.Get<NumericUpDown>(d, "numLeft").Value = 500;
					Ui.Get<Button>(d, "btnOK").PerformClick();
					Assert.True(d.Visible);
					Ui.Get<NumericUpDown>(d, "numLeft").Value = 50;
					Ui.Get<NumericUpDown>(d, "numRight").Value = 300;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Click(Ui.Get<Label>(form, "lbldTL"));

				Assert.Equal(new[] { "Левая граница должна быть меньше правой." }, Ui.Messages);
				Assert.Equal("50.0", Ui.Get<Label>(form, "lbldTL").Text);
				Assert.Equal("300.0", Ui.Get<Label>(form, "lbldTR").Text);
			}
		}

		[Fact]
		public void NewProbeBaseRecomputesDeltaT()
		{
			using (MainDoc form = Ui.Loaded())
			{
				CalculateBothChannels(form);
				// The picks are on sample +4 of each lobe, 104 and 129, so they lie 25 samples of
				// 4 µs apart, 100 µs. 100 / 0.5 is the 200 expected after the base change.
				Assert.EndsWith("dT = 250.0", Ui.Hover(form, 3));
				Ui.Answer(d =>
				{
					Ui.Get<NumericUpDown>(d, "numBase").Value = 0.5m;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.D);
				Assert.Equal(4, form.Discret);
				Assert.EndsWith("dT = 200.0", Ui.Hover(form, 4));

				// a shorter step widens the images; the trace ends with the channel's samples
				Ui.Answer(d =>
				{
					Ui.Get<NumericUpDown>(d, "numDiscret").Value = 2;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.D);
				// A 2 µs step over 1600 µs gives 800 steps, 801 columns, in both the image and the
				// scrolled panel.
				Assert.Equal(1600 / 2 + 1, Ui.Field<Bitmap[]>(form, "b1")[0].Width);
				Assert.Equal(1600 / 2 + 1, Ui.Get<Panel>(form, "panel2").AutoScrollMinSize.Width);
				Assert.False(Ui.Get<Panel>(form, "panelHScale1").AutoScroll);
				Ui.Select(form, 4, 4);

				// back to 4 µs from the right end: the narrower fields scroll back with their scales
				Ui.ScrollRight(form, 500);
				Ui.Answer(d =>
				{
					Ui.Get<NumericUpDown>(d, "numDiscret").Value = 4;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.D);
				Assert.Equal(Ui.Get<Panel>(form, "panel1").AutoScrollPosition.X, Ui.Field<ScrollFollowPanel>(form, "panel1Wave").AutoScrollPosition.X);
			}
		}

		[Fact]
		public void DiscretizationBeforeALoadIsKept()
		{
			// Only three rows and no Load, so the step is set before any channel exists.
			using (MainDoc form = Ui.Start(TestDocument.Open(3)))
			{
				Ui.Answer(d =>
				{
					Ui.Get<NumericUpDown>(d, "numDiscret").Value = 2;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.D);
				Assert.Equal(2, form.Discret);
			}
		}

		[Fact]
		public void WheelKeysAndTabScrollBothChannelsTogetherAndSwitchTheActiveOne()
		{
			using (MainDoc form = Ui.Loaded(300))
			{
				Panel panel1 = Ui.Get<Panel>(form, "panel1");
				Panel panel2 = Ui.Get<Panel>(form, "panel2");
				ScrollFollowPanel scale = Ui.Field<ScrollFollowPanel>(form, "panelVScale");
				ScrollFollowPanel deltaT = Ui.Field<ScrollFollowPanel>(form, "panel3");
				Timer timer = Ui.Field<Timer>(form, "timerScroll");

				// One wheel notch down. The scroll runs on timerScroll, so the test pumps events
				// until that timer stops.
				Ui.Mouse(form, "MouseWheel", 100, 100, MouseButtons.None, -120);
				Ui.Pump(() => !timer.Enabled);
				// 315 px at 3 px per row is 105 rows, which puts row 106 at the top, as the hover
				// below checks.
				Assert.Equal(-15 * 21, panel1.AutoScrollPosition.Y);
				Assert.Equal(-15 * 21, panel2.AutoScrollPosition.Y);
				Assert.Equal(panel1.AutoScrollPosition.Y, scale.AutoScrollPosition.Y);
				Assert.Equal(panel1.AutoScrollPosition.Y, deltaT.AutoScrollPosition.Y);
				// the depth scale's top row is now row 106
				Assert.StartsWith("(106) Глубина: 1010.5 м.", Ui.Hover(form, 1));

				// End and Home move all four panels together, to the bottom and back to 0.
				Ui.Key(form, Keys.End);
				Assert.True(panel1.AutoScrollPosition.Y < -15 * 21);
				Assert.Equal(panel1.AutoScrollPosition.Y, panel2.AutoScrollPosition.Y);
				Assert.Equal(panel1.AutoScrollPosition.Y, scale.AutoScrollPosition.Y);
				Assert.Equal(panel1.AutoScrollPosition.Y, deltaT.AutoScrollPosition.Y);
				Ui.Key(form, Keys.Home);
				Assert.Equal(0, panel1.AutoScrollPosition.Y);
				Assert.Equal(0, panel2.AutoScrollPosition.Y);
				Assert.Equal(0, deltaT.AutoScrollPosition.Y);

				// Tab makes channel 2 active; a mouse down inside channel 1's field makes it
				// active again.
				Ui.Key(form, Keys.Tab);
				Assert.Equal(2, Ui.Field<int>(form, "ActiveChanel"));
				Ui.Mouse(panel1, "MouseDown", 5, 5);
				Assert.Equal(1, Ui.Field<int>(form, "ActiveChanel"));
			}
		}

		[Fact]
		public void ShiftPageDownSelectsTheVisibleRowsThenTheNextPage()
		{
			using (MainDoc form = Ui.Loaded(300))
			{
				// Rows are 3 px tall, so height / 3 rows are visible.
				int height = Ui.Get<Panel>(form, "panel1").ClientSize.Height;
				Ui.Key(form, Keys.Shift | Keys.PageDown);
				Assert.Equal(1, form.selectionStart);
				Assert.Equal(height / 3, form.selectionStop);

				Ui.Key(form, Keys.Shift | Keys.PageDown);
				Assert.Equal(height / 3, form.selectionStart);
				// The second page starts at the previous stop. For a 300 px panel, rows 1 to 100
				// come first, then 100 to (300 − 3 + 300) / 3 = 199, capped at 300 rows.
				Assert.Equal(Math.Min(300, ((height / 3) * 3 - 3 + height) / 3), form.selectionStop);
			}
		}

		[Fact]
		public void AlwaysOnTopToggles()
		{
			using (MainDoc form = Ui.Loaded())
			{
				// Each click flips TopMost.
				Ui.Item(form, "btnAlwaysOnTop").PerformClick();
				Assert.True(form.TopMost);
				Ui.Item(form, "btnAlwaysOnTop").PerformClick();
				Assert.False(form.TopMost);
			}
		}
	}
}

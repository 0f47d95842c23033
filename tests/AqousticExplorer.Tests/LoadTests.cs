/*
 * Covers loading wave channels and curves from the active document through the load dialog. A
 * successful load should fill the arrays and bitmaps and enable Calculate. Loading again should
 * reset the selection and scroll position and use the new sampling step. A document without wave
 * channels, a curve of another length, or a missing sampling step each end in a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class LoadTests
	{
		[Fact]
		public void LoadListsTheDocumentAndBuildsBothChannelsWithTheNamedCurve()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(40)))
			{
				string[] channels = null, curves = null;
				// The dialog's answer is registered before the shortcut that opens it. The lambda
				// reads the offered channel and curve names, picks the second channel and ticks
				// the curve box.
				Ui.Answer(d =>
				{
					ComboBox ch2 = Ui.Get<ComboBox>(d, "lstChName2");
					ComboBox t1 = Ui.Get<ComboBox>(d, "lstTName1");
					channels = new[] { (string)ch2.Items[0], (string)ch2.Items[1] };
					curves = new[] { (string)t1.Items[0], (string)t1.Items[1] };
					ch2.SelectedIndex = 1;
					Ui.Get<CheckBox>(d, "checkBox1").Checked = true;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Shortcut(form, Keys.Control | Keys.O);

				Assert.Equal(new[] { "Акустика1", "Акустика2" }, channels);
				Assert.Equal(new[] { "T1P", "GK" }, curves);
				Assert.Empty(Ui.Messages);
				// Column 1 of a channel row holds the depth, so sample k sits in column 2 + k. The
				// value 300 lies four samples past the second channel's arrival, on the top of its
				// lobe.
				Assert.Equal(300f, Ui.Field<Array>(form, "aqu2").GetValue(1, 2 + TestDocument.Arrival2 + 4));
				// 40 rows in one 100-row segment, 401 samples wide; the lobe is painted from the arrival on
				Bitmap[] b1 = Ui.Field<Bitmap[]>(form, "b1");
				Assert.Single(b1);
				Assert.Equal(401, b1[0].Width);
				// Pixels before the first arrival stay transparent; from the arrival on, the lobe
				// is opaque.
				Assert.Equal(0, b1[0].GetPixel(TestDocument.Arrival1 - 1, 0).A);
				Assert.Equal(255, b1[0].GetPixel(TestDocument.Arrival1 + 3, 0).A);
				// With the curve box ticked, T1P fills channel 1's picks: row 1 holds 400 µs. Row
				// 5 and every pick of channel 2 stay at the document's empty value.
				Assert.Equal(400f, Ui.T(form, 1, 1));
				Assert.Equal(TestDocument.Empty, Ui.T(form, 1, 5));
				Assert.Equal(TestDocument.Empty, Ui.T(form, 2, 1));
				Assert.True(Ui.Item(form, "btnCalculate").Enabled);
			}
		}

		[Fact]
		public void ASecondLoadDropsTheDeltaTAndTheSelectionOfTheFirst()
		{
			using (MainDoc form = Ui.Loaded(60))
			{
				// Selects all rows and scrolls, giving the second load some state to drop.
				Ui.Shortcut(form, Keys.Control | Keys.A);
				Ui.ScrollRight(form, 100);
				// 8 µs: fields half as wide, scrolled back to their start
				form.opiumdoc = TestDocument.Open(40, discret: 8);
				Ui.Answer(d =>
				{
					Ui.Get<ComboBox>(d, "lstChName2").SelectedIndex = 1;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Item(form, "btnLoad").PerformClick();
				// The selection is cleared (-1) and the horizontal scale is back at x 0.
				Assert.Equal(-1, form.selectionStart);
				Assert.Equal(0, Ui.Field<ScrollFollowPanel>(form, "panelHScale1").AutoScrollPosition.X);

				Ui.Shortcut(form, Keys.Control | Keys.A);
				Ui.Key(form, Keys.Enter);
				Ui.Key(form, Keys.Tab);
				Ui.Key(form, Keys.Enter);
				// At 8 µs a sample the arrivals lie twice as far apart in time. The dT shown is
				// therefore 500.0, twice the 250.0 the pick tests get at 4 µs.
				Assert.EndsWith("dT = 500.0", Ui.Hover(form, 40));
			}
		}

		[Fact]
		public void LoadRefusesADocumentWithoutWaveChannels()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(5, waves: false)))
			{
				Ui.Answer();
				Ui.Item(form, "btnLoad").PerformClick();
				Assert.Equal(new[] { "В активном документе нет волновой акустики!" }, Ui.Messages);
				// Calculate stays disabled when the load is refused.
				Assert.False(Ui.Item(form, "btnCalculate").Enabled);
			}
		}

		[Fact]
		public void LoadRefusesACurveOfAnotherLength()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(5)))
			{
				Ui.Answer(d =>
				{
					Ui.Get<CheckBox>(d, "checkBox1").Checked = true;
					// The second offered curve, GK, is expected not to match the channel's 5 rows,
					// so the load is refused and the main window stays open.
					Ui.Get<ComboBox>(d, "lstTName1").SelectedIndex = 1;
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Item(form, "btnLoad").PerformClick();
				Assert.Equal(new[] { "Длина кривой не совпадает с длиной АКШ. Проверьте имя кривой." }, Ui.Messages);
				Assert.True(form.Visible);
			}
		}

		[Fact]
		public void WithoutDiscretParameterLoadWarnsAndTakesFourMicroseconds()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(5, discret: 0)))
			{
				Ui.Answer(d => Ui.Get<Button>(d, "btnOK").PerformClick());
				Ui.Item(form, "btnLoad").PerformClick();
				Assert.Single(Ui.Messages);
				Assert.StartsWith("Не удалось получить значение параметра\n'Дискретно'", Ui.Messages[0]);
				// With discret 0 the test expects a warning naming the parameter, and 4 µs as the
				// step used.
				Assert.Equal(4, form.Discret);
			}
		}

		[Fact]
		public void DiscretIsReadBeforeTheImagesAreBuilt()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(5, discret: 2)))
			{
				Ui.Answer(d => Ui.Get<Button>(d, "btnOK").PerformClick());
				Ui.Item(form, "btnLoad").PerformClick();
				// The bitmap width is the channel span over the step plus one. At 2 µs that is
				// 1600 / 2 + 1 = 801; at the default 4 µs it is the 401 checked above.
				Assert.Equal(1600 / 2 + 1, Ui.Field<Bitmap[]>(form, "b1")[0].Width);
			}
		}
	}
}

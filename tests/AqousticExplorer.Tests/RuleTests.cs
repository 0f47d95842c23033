/*
 * Unit checks of helper rules: the local-maximum search on one trace, the curve indexer's row
 * range, the rainbow colour blend, rectangle normalization and inflation, and GDI32 line drawing
 * including XOR lines.
 */
using System;
using System.Drawing;
using ColorSupport;
using GDI32Import;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class RuleTests
	{
		/// <summary>
		/// Builds a one-row trace with lower bounds 1. Column 1 is left for the depth, so sample k
		/// goes to column k + 2.
		/// </summary>
		static Array Trace(params float[] samples)
		{
			Array a = Array.CreateInstance(typeof(float), new[] { 1, samples.Length + 1 }, new[] { 1, 1 });
			for (int k = 0; k < samples.Length; k++)
				a.SetValue(samples[k], 1, k + 2);
			return a;
		}

		[Fact]
		public void LocalMaximumIsTheCentreOfTheBracketedTopOrElseTheStart()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(3)))
			{
				// columns 2..16; the flat top spans columns 5..9 between minima at 3 and 11, the
				// pointed peak at 13 lies between minima at 11 and 15
				Array aqu = Trace(5, 0, 1, 4, 4, 4, 4, 4, 2, 0, 3, 7, 2, 0, 1);
				// Starting at 4 or at 10 stays between the minima at 3 and 11, so both give the
				// flat top's centre: (5 + 9) / 2 = 7.
				Assert.Equal(7, form.aquLocalMaxIndex(aqu, 1, 4));
				Assert.Equal(7, form.aquLocalMaxIndex(aqu, 1, 10));
				Assert.Equal(13, form.aquLocalMaxIndex(aqu, 1, 12));
				// rising to the end: no minimum after the start
				Assert.Equal(6, form.aquLocalMaxIndex(Trace(0, 1, 2, 3, 4, 5, 6), 1, 6));
				// A start before the first minimum, and the last column, also give the start back.
				Assert.Equal(2, form.aquLocalMaxIndex(aqu, 1, 2));
				Assert.Equal(16, form.aquLocalMaxIndex(aqu, 1, 16));
			}
		}

		[Fact]
		public void CurveIndexerRefusesRowsOutsideTheChannel()
		{
			using (MainDoc form = Ui.Loaded())
			{
				Curve t1 = Ui.Field<Curve>(form, "t1");
				// Rows 0 and 41 lie outside the channel's 1..40. Get and Set each throw with their
				// own prefix.
				Assert.Equal("Get: Индекс массива за пределами диапазона", Assert.Throws<Exception>(() => t1[0, 2]).Message);
				Assert.Equal("Set: Индекс массива за пределами диапазона", Assert.Throws<Exception>(() => t1[41, 2] = 1).Message);
				// Column 1 of a curve row holds that row's depth.
				Assert.Equal(TestDocument.Depth(40), t1[40, 1]);
			}
		}

		[Fact]
		public void RainbowClampsToTheEndColoursAndTurnsHueBetweenThem()
		{
			ColorTransformer c = new ColorTransformer();
			Color red = Color.FromArgb(255, 0, 0), blue = Color.FromArgb(0, 0, 255);
			// Values below the low end clamp to red and values above the high end clamp to blue.
			// Halfway between red and blue the hue has turned to green.
			Assert.Equal(red.ToArgb(), c.CalcRainbow(0, red, 100, blue, -50).ToArgb());
			Assert.Equal(blue.ToArgb(), c.CalcRainbow(0, red, 100, blue, 150).ToArgb());
			Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), c.CalcRainbow(0, red, 100, blue, 50).ToArgb());
			// from white to red only the saturation grows: half way is a pale red
			Assert.Equal(Color.FromArgb(223, 159, 159).ToArgb(), c.CalcRainbow(0, Color.White, 100, red, 50).ToArgb());
		}

		[Fact]
		public void RectanglesAreNormalizedOverTheirEdgePixelsAndInflatedAroundThem()
		{
			using (MainDoc form = Ui.Start(TestDocument.Open(3)))
			{
				// A negative side moves the origin one pixel past its end and grows by two: x 10 −
				// 4 − 1 = 5 with width 4 + 2 = 6, and y 10 − 6 − 1 = 3 with height 8. A positive
				// side is kept as it is.
				Assert.Equal(new Rectangle(5, 3, 6, 8), form.RectangleNormalize(new Rectangle(10, 10, -4, -6)));
				Assert.Equal(new Rectangle(10, 6, 5, 5), form.RectangleNormalize(new Rectangle(10, 10, 5, -3)));
				Assert.Equal(new Rectangle(1, 2, 3, 4), form.RectangleNormalize(new Rectangle(1, 2, 3, 4)));
				// The rectangle is normalized first, to (5, 3, 6, 8), then grown by 2 and 1 on
				// each side: (3, 2, 10, 10).
				Assert.Equal(new Rectangle(3, 2, 10, 10), form.RectangleInflate(new Rectangle(10, 10, -4, -6), 2, 1));
			}
		}

		[Fact]
		public void Gdi32DrawsLinesInThePenColourAndXorLinesInItsInverse()
		{
			using (Bitmap b = new Bitmap(20, 20))
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				GDI32 gdi = new GDI32();
				gdi.PenColor = Color.Red;
				gdi.InitPenAndBrush(g, false);
				gdi.MoveTo(2, 5);
				gdi.LineTo(17, 5);
				gdi.LineTo(17, 15);
				gdi.Dispose(g);
				gdi.PenColor = Color.FromArgb(255, 128, 200);
				gdi.DrawLine(g, new Point(2, 12), new Point(10, 12));
				g.Flush();
				Assert.Equal(Color.Red.ToArgb(), b.GetPixel(10, 5).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), b.GetPixel(17, 10).ToArgb());
				// The second line is expected as an XOR of the pen over white: 255 − 255, 255 −
				// 128 and 255 − 200 give (0, 127, 55).
				Assert.Equal(Color.FromArgb(0, 127, 55).ToArgb(), b.GetPixel(6, 12).ToArgb());
				// A pixel between the lines stays white.
				Assert.Equal(Color.White.ToArgb(), b.GetPixel(10, 10).ToArgb());
			}
		}
	}
}

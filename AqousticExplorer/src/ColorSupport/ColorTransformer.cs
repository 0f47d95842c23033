/*
 * Maps a value in the range fStart..fStop to a colour between cStart and cStop. The value is
 * clamped, both end colours are converted to hue, lightness and saturation, each of the three is
 * interpolated by the same fraction, and the result is converted back to RGB. Hue is interpolated
 * straight across its 0..1 range, not around the colour wheel: red (hue 0) to blue (hue 0.667)
 * passes through green (0.333).
 */
using System.Drawing;

namespace ColorSupport
{
	public class ColorTransformer
	{
		public System.Drawing.Color CalcRainbow(double fStart, Color cStart, double fStop, Color cStop, double val)
		{
			if (val > fStop) val = fStop;
			if (val < fStart) val = fStart;

			double h_start, h_stop;
			double l_start, l_stop;
			double s_start, s_stop;

			RGBtoHLS(cStart.R, cStart.G, cStart.B, out h_start, out l_start, out s_start);
			RGBtoHLS(cStop.R, cStop.G, cStop.B, out h_stop, out l_stop, out s_stop);
			// A gray (hue -1) takes the other colour's hue, so the way to it only fades.
			if (h_start < 0) h_start = h_stop;
			if (h_stop < 0) h_stop = h_start;

			double h, s, l;
			// For example, fStart 0, fStop 10 and val 2.5 give scale 0.25.
			double scale = (val - fStart) / (fStop - fStart);
			h = h_start + (h_stop - h_start) * scale;
			l = l_start + (l_stop - l_start) * scale;
			s = s_start + (s_stop - s_start) * scale;

			return HLStoRGB(h,l,s);
		}

		private double RGBtoHLS(byte color_R, byte color_G, byte color_B, out double color_H, out double color_L, out double color_S)
		{
			double r, g, b;

			double delta;

			double cmax;
			double cmin;

			double _H = 0;
			double _L = 0;
			double _S = 0;

			double rc, gc, bc;

			r = color_R / 255.0;
			g = color_G / 255.0;
			b = color_B / 255.0;
			cmax = MaxRGB(r, g, b);
			cmin = MinRGB(r, g, b);
			_L = (cmax + cmin) / 2;

			if (cmax == cmin)
			{
				/* it's really a gray */
				_S = 0;
				_H = -1;
			}
			else
			{
				/* calculate saturation */
				if (_L <= 0.5)
				{
					_S = (cmax - cmin) / (cmax + cmin);
				}
				else
				{
					_S = (cmax - cmin) / (2 - cmax - cmin);
				}

				/* calculate hue */

				rc = (cmax - r) / (cmax - cmin);
				gc = (cmax - g) / (cmax - cmin);
				bc = (cmax - b) / (cmax - cmin);

				// These are separate ifs, so when two channels tie for the maximum the later
				// branch sets the hue.
				if (r == cmax)
				{
					_H = bc - gc;
				}
				if (g == cmax)
				{
					_H = 2.0 + rc - bc;
				}
				if (b == cmax)
				{
					_H = 4.0 + gc - rc;
				}

				/* normalize hue */
				_H = _H / 6;

				// Hues from the red sector can come out negative and are wrapped into 0..1: r=1,
				// g=0, b=0.5 gives (0.5-1)/6 = -0.083, stored as 0.917.
				if (_H < 0.0)
				{
					_H = _H + 1;
				}
			}

			color_H = _H;
			color_L = _L;
			color_S = _S;

			// The return value equals color_H, and CalcRainbow ignores it.
			return color_H;
		}

		private Color HLStoRGB(double h, double l, double s)
		{
			double val_R, val_G, val_B;
			double r_m1, r_m2;

			/* приведем 0 < H < 0.999 к 0 < H < 360 */
			h *= (360);

			if (l <= 0.5)
			{
				r_m2 = l * (1.0 + s);
			}
			else
			{
				r_m2 = l + s - l * s;
			}

			r_m1 = 2.0 * l - r_m2;

			// With zero saturation all three channels equal the lightness and the hue is not used.
			if (s == 0)
			{
				val_R = val_G = val_B = l;
			}
			else
			{
				val_R = subHLStoRGB(h + 120, r_m1, r_m2);
				val_G = subHLStoRGB(h, r_m1, r_m2);
				val_B = subHLStoRGB(h - 120, r_m1, r_m2);
			}

			val_R *= 255;
			val_G *= 255;
			val_B *= 255;
			// The cast truncates: 0.5*255 = 127.5 becomes 127.
			return Color.FromArgb((int) val_R, (int) val_G, (int) val_B);
		}

		private double subHLStoRGB(double h, double m1, double m2)
		{
			if (h < 0)
			{
				h = h + 360;
			}

			if (h > 360)
			{
				h = h - 360;
			}

			// Each channel rises from m1 to m2 over 0..60 degrees, holds m2 up to 180, falls back
			// over 180..240 and stays at m1 after that.
			if (h < 60)
			{
				return (m1 + (m2 - m1) * h / 60.0);
			}
			else if (h >= 60 && h < 180)
			{
				return (m2);
			}
			else if (h >= 180 && h < 240)
			{
				return (m1 + (m2 - m1) * (240 - h) / 60.0);
			}
			else if (h >= 240 && h <= 360)
			{
				return (m1);
			}

			return m1;
		}

		private double MaxRGB(double r, double g, double b)
		{
			double d = (r < g) ? g : r;
			d = (d < b) ? b : d;
			return d;
		}

		private double MinRGB(double r, double g, double b)
		{
			double d = (r < g) ? r : g;
			d = (d < b) ? d : b;
			return d;
		}
	}
}

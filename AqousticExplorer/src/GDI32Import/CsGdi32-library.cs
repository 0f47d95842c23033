using System.Drawing;
using System.Security;
using System.Windows.Forms;


//
// Реализация системных функций GDI32 для использования в C#
//
namespace GDI32Import
{
	public enum BrushStyles 
	{
		BS_SOLID = 0,
		BS_NULL = 1,
		BS_HATCHED = 2,
		BS_PATTERN = 3,
		BS_INDEXED = 4,
		BS_DIBPATTERN = 5,
		BS_DIBPATTERNPT = 6,
		BS_PATTERN8X8 = 7,
		BS_MONOPATTERN = 9,
	};

	// Stock pen styles
	public enum PenStyles 
	{
		PS_SOLID = 0,
		PS_DASH = 1,
		PS_DOT = 2,
		PS_DASHDOT = 3,
		PS_DASHDOTDOT = 4,
	};

	// Binary raster operations
	public enum RasterOps 
	{
		R2_BLACK		= 1,   /*  0       */
		/// <summary>
		/// Comments give the reverse Polish form of the mix: D is the destination pixel, P is the
		/// pen, and o, a, x and n are or, and, xor and not.
		/// </summary>
		R2_NOTMERGEPEN = 2,   /* DPon     */
		R2_MASKNOTPEN  = 3,   /* DPna     */
		R2_NOTCOPYPEN  = 4,   /* PN       */
		R2_MASKPENNOT  = 5,   /* PDna     */
		R2_NOT			= 6,   /* Dn       */
		/// <summary>
		/// The curve rubber-band relies on XOR: drawing the same line twice restores the pixels
		/// underneath.
		/// </summary>
		R2_XORPEN      = 7,   /* DPx      */
		R2_NOTMASKPEN  = 8,   /* DPan     */
		R2_MASKPEN     = 9,   /* DPa      */
		R2_NOTXORPEN   = 10,  /* DPxn     */
		R2_NOP         = 11,  /* D        */
		R2_MERGENOTPEN = 12,  /* DPno     */
		R2_COPYPEN     = 13,  /* P        */
		R2_MERGEPENNOT = 14,  /* PDno     */
		R2_MERGEPEN    = 15,  /* DPo      */
		R2_WHITE       = 16,  /* 1        */
		R2_LAST        = 17,
	}
	/// <summary>
	/// Перо и кисть для рисования кривых, курсора глубины и рамки выделения.
	/// gdi32.dll в Mono нет, поэтому рисование идёт через System.Drawing. В GDI+ нет растровой
	/// операции XOR: режим XOR рисует те же линии (повторное рисование их не стирает) цветом,
	/// который XOR даёт на белом фоне, а заливка прямоугольника цветом BrushColor полупрозрачна,
	/// чтобы данные под выделением были видны.
	/// </summary>
	public class GDI32
	{
		public int		PenWidth	= 1;
		public Color	PenColor	= Color.Black;
		public Color	BrushColor	= Color.White;

		private Graphics	graphics;
		private Pen			pen;
		private Point		position;

		public void InitPenAndBrush(Graphics g, bool bXOR)
		{
			this.graphics	= g;
			Color c			= this.PenColor;
			if (bXOR)
			{
				c			= Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B);
			}
			this.pen		= new Pen(c, this.PenWidth);
		}

		public void MoveTo(int x, int y)
		{
			this.position	= new Point(x, y);
		}

		public void LineTo(int x, int y)
		{
			Point p			= new Point(x, y);
			this.graphics.DrawLine(this.pen, this.position, p);
			this.position	= p;
		}

		public void Dispose(Graphics g)
		{
			this.pen.Dispose();
			this.graphics	= null;
		}

		public void DrawLine(Graphics g, Point p1, Point p2)
		{
			this.InitPenAndBrush(g, true);
			this.MoveTo(p1.X, p1.Y);
			this.LineTo(p2.X, p2.Y);
			this.Dispose(g);
		}

		public void DrawRectangle(Graphics g, Rectangle r)
		{
			SolidBrush brush	= new SolidBrush(Color.FromArgb(64, this.BrushColor));
			g.FillRectangle(brush, r);
			brush.Dispose();
			this.InitPenAndBrush(g, true);
			g.DrawRectangle(this.pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			this.Dispose(g);
		}
	}
}

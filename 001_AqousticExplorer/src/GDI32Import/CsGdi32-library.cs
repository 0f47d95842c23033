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
}

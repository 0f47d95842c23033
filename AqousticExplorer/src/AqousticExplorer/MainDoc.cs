/*
 * Loads two acoustic channels from the active OpiumLib document into 2-D arrays and renders each
 * as stacked colour bitmaps. In those arrays each row is a depth, column 1 holds the depth and
 * sample k sits in column k+2. The user picks first-arrival times T1 and T2 per depth against a
 * discrimination level, and dT is derived from their difference. mnOpen_Click drives loading:
 * BuildBMPArray fills the bitmaps, two Curve objects hold the picks, CalculateDT builds dT, and
 * the paint handlers draw bitmaps, curves, dT and selection frames. Keyboard and mouse handlers
 * share selectionStart, selectionStop, ActiveChanel, ActiveDepthIndex and bDragging. T edits lead
 * to CalculateDT and a DrawCommandResult redraw, sometimes deferred until a key or mouse release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ColorSupport;
using GDI32Import;

namespace AqousticExplorer
{
	/// <summary>
	/// The main window. The constructor needs an OpiumLib application with an open document; every
	/// later load, selection and save goes through that document.
	/// </summary>
	public class MainDoc : System.Windows.Forms.Form
	{
		#region Member
		/// <summary>
		/// The OpiumLib application object created in the constructor and made visible there.
		/// </summary>
		private OpiumLib.Application	opium;
		/// <summary>
		/// The active document of the host application. It supplies the channel arrays (ACSGet),
		/// the sample-step parameter (PRMACSGet) and the empty marker (Empty()), and it receives
		/// the depth selection and scroll position.
		/// </summary>
		public OpiumLib.Document		opiumdoc;
		/// <summary>
		/// Channel 1 as returned by ACSGet. Rows are depth rows; column 1 is the depth and sample k
		/// is column k+2. Bounds are always read through GetLowerBound/GetUpperBound, never
		/// assumed.
		/// </summary>
		private Array         aqu1;
		/// <summary>
		/// Channel 2 in the same layout as aqu1. Row indices are shared with aqu1 for selection, T
		/// and dT.
		/// </summary>
		private Array         aqu2;
		/// <summary>
		/// Time units per sample. Every time is turned into a column by dividing by it; for example
		/// timeStop 1600 / 4 gives column 400. It is reread from channel 1 on load and can be
		/// replaced through mnuDiscret_Click.
		/// </summary>
		public  int           Discret				= 4;				    // дискретность записи АКШ
		/// <summary>
		/// Colour of the low end of the amplitude range passed to CalcRainbow.
		/// </summary>
		private Color         colorStart			= Color.FromArgb(255, 64, 64);
		/// <summary>
		/// Colour of the high end of the amplitude range passed to CalcRainbow.
		/// </summary>
		private Color         colorStop	  		= Color.FromArgb(0,255,64);
		/// <summary>
		/// Lower end of the painted amplitude range; starts at the float default 0. Samples at or
		/// below it stay transparent in the bitmaps.
		/// </summary>
		private float	      valueStart;
		/// <summary>
		/// Amplitude that maps to colorStop in CalcRainbow.
		/// </summary>
		private float	      valueStop				= 800;
		/// <summary>
		/// Colour interpolator used only by BuildBMPArray.
		/// </summary>
		private ColorTransformer  ctransform	  = new ColorTransformer();
		/// <summary>
		/// Start of the displayed time window in time units. timeStart/Discret is the first sample
		/// column drawn in every panel.
		/// </summary>
		public  int           timeStart				= 0;
		/// <summary>
		/// End of the displayed time window. Bitmap width is (timeStop-timeStart)/Discret+1; with
		/// the defaults and Discret 4 that is 401 px.
		/// </summary>
		public  int           timeStop				= 1600;
		/// <summary>
		/// Channel 1 segment bitmaps, each covering SegmentLength depth rows. They are replaced as
		/// a whole by BuildBMPArray.
		/// </summary>
		private Bitmap[]      b1;
		/// <summary>
		/// Channel 2 segment bitmaps, with the same layout as b1.
		/// </summary>
		private Bitmap[]      b2;
		/// <summary>
		/// Channel 1 trim line in sample units, not time. CalculateT starts its search at this
		/// column, and the status bar shows it multiplied by Discret.
		/// </summary>
		private int           timeTrimLine1			= 50;
		/// <summary>
		/// Channel 2 trim line, also in sample units.
		/// </summary>
		private int           timeTrimLine2			= 50;
		/// <summary>
		/// Depth rows per bitmap. At 3 px per row one bitmap is 300 px high, which is the divisor
		/// in the paint handlers.
		/// </summary>
		private int           SegmentLength			= 100;
		/// <summary>
		/// Pixels moved per timerScroll tick; negative values scroll up. The ±21 and page values
		/// are multiples of the 3-px row.
		/// </summary>
		private int           ScrollStep;
		/// <summary>
		/// Remaining timerScroll ticks. Int32.MaxValue is used for held arrow keys until KeyUp sets
		/// it to 0.
		/// </summary>
		private int           numScrollStep;
		/// <summary>
		/// Shared GDI drawing helper for the depth cursor line and every selection frame. Its brush
		/// colour is set in the constructor.
		/// </summary>
		private GDI32         gdi32					= new GDI32();

		/// <summary>
		/// Name of channel 1 in the host document, passed to ACSGet and PRMACSGet; replaced by the
		/// load dialog.
		/// </summary>
		private string        chName1				= "Акустика1";
		/// <summary>
		/// Name of channel 2 in the host document; replaced by the load dialog.
		/// </summary>
		private string        chName2				= "Акустика2";

		/// <summary>
		/// First selected depth row, or -1 when nothing is selected. During a drag it can exceed
		/// selectionStop until SetSelection orders them.
		/// </summary>
		public  int selectionStart = -1;
		/// <summary>
		/// Last selected depth row, or -1. The paint handlers test both with &gt; 0 before drawing
		/// a frame.
		/// </summary>
		public  int selectionStop  = -1;

		/// <summary>
		/// T1 picks, indexed as [row, column]: column 2 holds the time and column 1 the depth, as
		/// read in panelWave_MouseMove.
		/// </summary>
		private Curve         t1;
		/// <summary>
		/// T2 picks in the same layout as t1, built over aqu2.
		/// </summary>
		private Curve         t2;
		/// <summary>
		/// Curve name offered for T1 in the save dialog; set from the load dialog when a name was
		/// chosen there.
		/// </summary>
		private string        nameT1 = "T1P";
		/// <summary>
		/// Curve name offered for T2 in the save dialog.
		/// </summary>
		private string        nameT2 = "T2P";

		/// <summary>
		/// dT per depth row, a 1-based [rows, 2] float array with depth in column 1 and dT in
		/// column 2. It is null until CalculateDT runs after a load.
		/// </summary>
		private Array         dT;
		/// <summary>
		/// Curve name offered for dT in the save dialog.
		/// </summary>
		private string        nameDT = "dTP";
		/// <summary>
		/// Divisor of T2−T1 in CalculateDT; changed together with Discret in mnuDiscret_Click. A
		/// value of 0 would give infinite dT by float division.
		/// </summary>
		private float         БазаЗонда = 0.4f;
		/// <summary>
		/// Separate GDI helper for the dT polyline, so its 2-px black pen does not change gdi32's
		/// pen.
		/// </summary>
		private GDI32         gdi32DT		= new GDI32();
		/// <summary>
		/// dT value drawn at the left edge of panel3; shown in lbldTL.
		/// </summary>
		private float         dtL = 100;
		/// <summary>
		/// dT value drawn at the right edge of panel3; shown in lbldTR.
		/// </summary>
		private float         dtR = 400;

		/// <summary>
		/// Step mode for timerDiscriminationLevel: ±1 from Ctrl steps proportionally, ±2 from Alt
		/// steps by whole units. The sign gives the direction.
		/// </summary>
		private float	      DiscriminationSign;
		/// <summary>
		/// Amplitude threshold for channel 1 in CalculateT. It is also drawn as the grey line in
		/// the channel 1 trace.
		/// </summary>
		private float         DiscriminationLevel1 = 100;
		/// <summary>
		/// Amplitude threshold for channel 2.
		/// </summary>
		private float         DiscriminationLevel2 = 100;

		/// <summary>
		/// Channel that CalculateT, Delete, the median filter and the discrimination timer act on;
		/// only 1 and 2 are used. DrawPanelBounds frames it in black.
		/// </summary>
		private int           ActiveChanel	   = 1;
		/// <summary>
		/// Depth row shown in the trace panels, or -1 when none. Set by hovering, or fixed by a
		/// one-row click in SetSelection.
		/// </summary>
		private int           ActiveDepthIndex	   = -1;
		/// <summary>
		/// False while a one-row click has locked the active depth. This blocks Shift+Page
		/// selection and keeps the trace when the mouse leaves the depth scale.
		/// </summary>
		private bool          panelVScaleEnabled   = true;

		/// <summary>
		/// Empty marker of the host document, read after each load. T and dT values are compared
		/// with it using ==; before the first load it is 0.
		/// </summary>
		private float         EmptyValue;
		/// <summary>
		/// Last mouse position during a drag. Each move applies only the pixel delta since this
		/// point.
		/// </summary>
		private Point	      ptMousePrev;
		/// <summary>
		/// Drag state: 0 none, 1 start edge / trim line / T pick, 2 stop edge of the depth
		/// selection.
		/// </summary>
		private int	          bDragging;
		/// <summary>
		/// Client y of the drawn cursor line, kept so the same line can be drawn again to erase it.
		/// </summary>
		private int           yPrev;

		/// <summary>
		/// Trace 1 vertical scale in pixels per amplitude unit. At 0.1 a level of 100 is drawn 10
		/// px above the centre line.
		/// </summary>
		private float	      trassa1ZoomFactor = 0.1f;
		/// <summary>
		/// Trace 2 vertical scale, changed by its own zoom buttons.
		/// </summary>
		private float	      trassa2ZoomFactor = 0.1f;

		/// <summary>
		/// Row of the currently drawn cursor line, or -1 when none is drawn. ClearTargetpanelVScale
		/// uses it to decide whether anything must be erased.
		/// </summary>
		private int           idxPrev = -1;

		/// <summary>
		/// Designer container that owns the two timers.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Channel 1 bitmap panel. Its Scroll event drives the other panels through panel1_Scroll.
		/// </summary>
		private Panel panel1;
		/// <summary>
		/// Channel 2 bitmap panel, kept at the same vertical offset as panel1.
		/// </summary>
		private Panel panel2;
		private ToolStrip toolStrip1;
		private ToolStripButton btnLoad;
		private ToolStripButton btnSave;
		private ToolStripSeparator toolStripSeparator1;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem файлToolStripMenuItem;
		private ToolStripMenuItem mnOpen;
		private ToolStripMenuItem mnSave;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem mnExit;
		private ToolStripProgressBar progressLoad;
		private ToolStripLabel lblLoad;
		private ToolStripSeparator toolStripSeparator3;
		/// <summary>
		/// Time scale above panel1. It only follows panel1's horizontal offset and holds the
		/// draggable trim line.
		/// </summary>
		private ScrollFollowPanel panelHScale1;
		private ScrollFollowPanel panelHScale2;
		/// <summary>
		/// Depth scale shared by both channels. Hovering moves the cursor line, and pressing and
		/// dragging selects rows.
		/// </summary>
		private ScrollFollowPanel panelVScale;
		/// <summary>
		/// Runs every 5 ms, scrolling ScrollStep pixels per tick for wheel, arrow and page keys.
		/// </summary>
		private Timer timerScroll;
		private ToolStripDropDownButton btnOptions;
		private ToolStripMenuItem mnuViewOptionWave;
		private ToolStripMenuItem mnuDiscret;
		private StatusStrip satusBar;
		private ToolStripStatusLabel lblStatusInfo;
		private ToolStripStatusLabel lblSelectionInfo;
		private ToolStripMenuItem выделениеToolStripMenuItem;
		private ToolStripMenuItem mnuSelectAll;
		private ToolStripMenuItem mnuSelectClear;
		/// <summary>
		/// Runs every 20 ms while Ctrl/Alt+Left/Right is held, stepping the active level and
		/// recomputing T.
		/// </summary>
		private Timer timerDiscriminationLevel;
		private Label lblDiscriminationLevel1;
		private Label lblDiscriminationLevel2;
		private ToolStripMenuItem обработкаToolStripMenuItem;
		private ToolStripMenuItem mnuFilterMedian;
		/// <summary>
		/// dT plot panel, scrolled vertically with panel1.
		/// </summary>
		private ScrollFollowPanel panel3;
		private ToolStripDropDownButton btnHelp;
		private ToolStripMenuItem mnuHelpAbout;
		private ToolStripMenuItem mnuHelpGeneral;
		private Label lbldTL;
		private Label lbldTR;
		private Label label1;
		private ToolStripMenuItem mnuViewOptionDT;
		private ToolStripButton btnCalculate;
		private ToolStripButton btnFilter;
		/// <summary>
		/// Channel 1 trace panel showing the amplitude row at ActiveDepthIndex. Dragging the red
		/// marker edits T1.
		/// </summary>
		private ScrollFollowPanel panel1Wave;
		private ScrollFollowPanel panel2Wave;
        private System.Windows.Forms.PictureBox btnTrassa1ZoomIn;
        private System.Windows.Forms.PictureBox btnTrassa1ZoomOut;
        private System.Windows.Forms.PictureBox btnTrassa2ZoomIn;
        private System.Windows.Forms.PictureBox btnTrassa2ZoomOut;
        private ToolStripButton btnAlwaysOnTop;
		#endregion

		#region Calc
		// поиск верхнего локального максимума относительно idxStartSearch 
		public int	aquLocalMaxIndex(Array aqu, int idxDepth, int idxStartSearch)
		{
			int	i;
			// Starts at the caller's column, so that column is returned whenever no bracketed peak
			// is found.
			int	idxMax		= idxStartSearch;
			int idxPrevMin	= -1;
			int idxPostMin	= -1;

			// Returns idxStartSearch unchanged when it sits on or outside the time-axis bounds,
			// because the neighbour reads below use i-1 and i+1.
			if (idxStartSearch <= aqu.GetLowerBound(1) || idxStartSearch >= aqu.GetUpperBound(1))
				return idxMax;

			// поиск минимума вправо
			i=idxStartSearch;
			// Walks toward lower sample indices to the first local minimum (equal to the left,
			// strictly below the right). If none is found, idxPrevMin stays -1 and the start index
			// is returned.
			while (i > aqu.GetLowerBound(1))
			{
				// i+1 is in range here because the guard keeps the start below the upper bound and
				// i only decreases.
				float valC0 = (float)aqu.GetValue(idxDepth, i-1);
				float valC1 = (float)aqu.GetValue(idxDepth, i+1);

				float valCur= (float)aqu.GetValue(idxDepth, i);
				if (valCur <= valC0 && valCur < valC1)
				{
					idxPrevMin = i;
					break;
				}
				i--;
			}

			// поиск минимума влево
			i = idxStartSearch;
			// Walks toward higher sample indices to the first local minimum (strictly below the
			// left, equal or below the right). The asymmetric ties keep flat bottoms from being
			// picked twice.
			while (i < aqu.GetUpperBound(1))
			{
				// i-1 stays in range because i starts above the lower bound and only grows; i+1
				// stays in range through the loop bound.
				float valC0 = (float)aqu.GetValue(idxDepth, i-1);
				float valC1 = (float)aqu.GetValue(idxDepth, i+1);

				float valCur= (float)aqu.GetValue(idxDepth, i);
				if (valCur < valC0 && valCur <= valC1)
				{
					idxPostMin = i;
					break;
				}
				i++;
			}
			int idxMaxBeg = -1;
			int idxMaxEnd = -1;
			// Only a peak fully bracketed by two minima is refined. Index 0 counts as "not found",
			// so a minimum at index 0 is ignored.
			if (idxPrevMin > 0 && idxPostMin > 0)
			{
				// Only columns strictly between the minima are scanned, so the i-1 and i+1 reads
				// stay inside that bracket.
				i=idxPrevMin+1;
				while (i < idxPostMin)
				{
					float valC0 = (float)aqu.GetValue(idxDepth, i-1);
					float valC1 = (float)aqu.GetValue(idxDepth, i+1);

					float valCur= (float)aqu.GetValue(idxDepth, i);
					// A rising edge into a plateau starts the peak. The falling edge below ends
					// it, but only after a start was seen, so a plateau yields its first and last
					// sample, and a pointed peak is both.
					if (valCur > valC0 && valCur >= valC1)
					{
						idxMaxBeg	= i;
					}
					if (valCur >= valC0 && valCur > valC1 && idxMaxBeg > 0)
					{
						idxMaxEnd = i;
					}
					i++;
				}
				if (idxMaxBeg > 0 && idxMaxEnd > 0)
				{
					// The centre of a flat top. Example: a plateau from 10 to 14 gives 12; a
					// pointed peak gives itself.
					idxMax = (idxMaxBeg + idxMaxEnd)/2;
				}
			}
			// Example: columns 20..27 holding 5,3,8,12,12,7,2,4 with start 23 give minima at 21
			// and 26 and a plateau from 23 to 24, so the result is (23+24)/2 = 23.
			return idxMax;
		}
		#endregion

		#region Gen
		/// <summary>
		/// Creates the form and binds it to the host document. Each failure shows a message and
		/// returns early, so the wheel and scroll handlers and the brush colour are set only when
		/// both the application and a document were obtained.
		/// </summary>
		public MainDoc()
		{
			// Controls must exist before the handlers below are attached to them.
			InitializeComponent();

			try
			{
				// The OpiumLib application object is created here; the catch below turns a failure
				// into a message.
				this.opium = new OpiumLib.Application();
				this.opium.Visible		= 1;
			}
			catch (System.Exception)
			{
                MessageBox.Show("Для работы программы на компьютере должен быть установлен ОПИУМ", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				// ActiveDocument is cast to Document; a failure here means no document is open.
				this.opiumdoc = (OpiumLib.Document)this.opium.ActiveDocument;
			}
			catch (System.Exception)
			{
                MessageBox.Show("В ОПИУМе не открыт ни один документ!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The mouse wheel and panel scrolling are wired here rather than in the designer code.
			MouseWheel								+= new MouseEventHandler(this.Form1_MouseWheel);
			panel1.Scroll							+= new ScrollEventHandler(this.panel1_Scroll);
			panel2.Scroll							+= new ScrollEventHandler(this.panel2_Scroll);
			// Brush colour of the shared helper used for frames and the cursor line.
			this.gdi32.BrushColor					= Color.FromArgb(255, 0, 23, 49);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
			#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The toolbar buttons reuse the click handlers of the hidden menu items,
		/// and KeyPreview lets Form1_KeyDown see keys before the focused control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDoc));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnLoad = new System.Windows.Forms.ToolStripButton();
            this.lblLoad = new System.Windows.Forms.ToolStripLabel();
            this.progressLoad = new System.Windows.Forms.ToolStripProgressBar();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuViewOptionWave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewOptionDT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiscret = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculate = new System.Windows.Forms.ToolStripButton();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.btnAlwaysOnTop = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.файлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.выделениеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectClear = new System.Windows.Forms.ToolStripMenuItem();
            this.обработкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterMedian = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHScale1 = new AqousticExplorer.ScrollFollowPanel();
            this.panelHScale2 = new AqousticExplorer.ScrollFollowPanel();
            this.panelVScale = new AqousticExplorer.ScrollFollowPanel();
            this.timerScroll = new System.Windows.Forms.Timer(this.components);
            this.satusBar = new System.Windows.Forms.StatusStrip();
            this.lblStatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSelectionInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerDiscriminationLevel = new System.Windows.Forms.Timer(this.components);
            this.lblDiscriminationLevel1 = new System.Windows.Forms.Label();
            this.lblDiscriminationLevel2 = new System.Windows.Forms.Label();
            this.panel3 = new AqousticExplorer.ScrollFollowPanel();
            this.lbldTL = new System.Windows.Forms.Label();
            this.lbldTR = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1Wave = new AqousticExplorer.ScrollFollowPanel();
            this.panel2Wave = new AqousticExplorer.ScrollFollowPanel();
            this.btnTrassa1ZoomIn = new System.Windows.Forms.PictureBox();
            this.btnTrassa1ZoomOut = new System.Windows.Forms.PictureBox();
            this.btnTrassa2ZoomIn = new System.Windows.Forms.PictureBox();
            this.btnTrassa2ZoomOut = new System.Windows.Forms.PictureBox();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.satusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa1ZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa1ZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa2ZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa2ZoomOut)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Location = new System.Drawing.Point(12, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 488);
            this.panel1.TabIndex = 0;
            this.panel1.TabStop = true;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Location = new System.Drawing.Point(369, 65);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(300, 488);
            this.panel2.TabIndex = 1;
            this.panel2.TabStop = true;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoad,
            this.lblLoad,
            this.progressLoad,
            this.btnSave,
            this.toolStripSeparator1,
            this.btnOptions,
            this.toolStripSeparator3,
            this.btnCalculate,
            this.btnFilter,
            this.btnAlwaysOnTop,
            this.btnHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(834, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnLoad
            // 
            this.btnLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoad.Image = ((System.Drawing.Image)(resources.GetObject("btnLoad.Image")));
            this.btnLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(23, 22);
            this.btnLoad.Text = "toolStripButton1";
            this.btnLoad.ToolTipText = "Загрузить данные АКШ из активного документа ОПИУМ (Ctrl+O)";
            this.btnLoad.Click += new System.EventHandler(this.mnOpen_Click);
            // 
            // lblLoad
            // 
            this.lblLoad.Name = "lblLoad";
            this.lblLoad.Size = new System.Drawing.Size(13, 22);
            this.lblLoad.Text = "_";
            this.lblLoad.Visible = false;
            // 
            // progressLoad
            // 
            this.progressLoad.AutoSize = false;
            this.progressLoad.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.progressLoad.Name = "progressLoad";
            this.progressLoad.Size = new System.Drawing.Size(150, 12);
            this.progressLoad.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Enabled = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Text = "toolStripButton1";
            this.btnSave.ToolTipText = "Сохранить вычисленные кривые в активный документ ОПИУМ (Ctrl+S)";
            this.btnSave.Click += new System.EventHandler(this.mnSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnOptions
            // 
            this.btnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewOptionWave,
            this.mnuViewOptionDT,
            this.mnuDiscret});
            this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
            this.btnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(29, 22);
            this.btnOptions.Text = "toolStripDropDownButton1";
            this.btnOptions.ToolTipText = "Настройки";
            // 
            // mnuViewOptionWave
            // 
            this.mnuViewOptionWave.Enabled = false;
            this.mnuViewOptionWave.Name = "mnuViewOptionWave";
            this.mnuViewOptionWave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.mnuViewOptionWave.Size = new System.Drawing.Size(313, 22);
            this.mnuViewOptionWave.Text = "Вид волнового поля...";
            this.mnuViewOptionWave.Click += new System.EventHandler(this.mnuViewOptionWave_Click);
            // 
            // mnuViewOptionDT
            // 
            this.mnuViewOptionDT.Name = "mnuViewOptionDT";
            this.mnuViewOptionDT.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mnuViewOptionDT.Size = new System.Drawing.Size(313, 22);
            this.mnuViewOptionDT.Text = "Вид кривой  ΔT";
            this.mnuViewOptionDT.Click += new System.EventHandler(this.mnuViewOptionDT_Click);
            // 
            // mnuDiscret
            // 
            this.mnuDiscret.Name = "mnuDiscret";
            this.mnuDiscret.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.mnuDiscret.Size = new System.Drawing.Size(313, 22);
            this.mnuDiscret.Text = "Дискретность записи и база зонда...";
            this.mnuDiscret.Click += new System.EventHandler(this.mnuDiscret_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCalculate
            // 
            this.btnCalculate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCalculate.Enabled = false;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(23, 22);
            this.btnCalculate.Text = "Вычислить Т для активного поля и dT (Enter)";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFilter.Enabled = false;
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(23, 22);
            this.btnFilter.Text = "Обработать кривую Т в активном поле медианным фильтром (Ctrl+Q))";
            this.btnFilter.Click += new System.EventHandler(this.mnuFilterMedian_Click);
            // 
            // btnAlwaysOnTop
            // 
            this.btnAlwaysOnTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAlwaysOnTop.CheckOnClick = true;
            this.btnAlwaysOnTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlwaysOnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnAlwaysOnTop.Image")));
            this.btnAlwaysOnTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAlwaysOnTop.Name = "btnAlwaysOnTop";
            this.btnAlwaysOnTop.Size = new System.Drawing.Size(23, 22);
            this.btnAlwaysOnTop.Text = "Поверх всех окон";
            this.btnAlwaysOnTop.Click += new System.EventHandler(this.btnAlwaysOnTop_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpAbout,
            this.mnuHelpGeneral});
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(29, 22);
            this.btnHelp.Text = "toolStripDropDownButton1";
            this.btnHelp.ToolTipText = "Справка";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(161, 22);
            this.mnuHelpAbout.Text = "О программе...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // mnuHelpGeneral
            // 
            this.mnuHelpGeneral.Name = "mnuHelpGeneral";
            this.mnuHelpGeneral.Size = new System.Drawing.Size(161, 22);
            this.mnuHelpGeneral.Text = "Справка...";
            this.mnuHelpGeneral.Click += new System.EventHandler(this.mnuHelpGeneral_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.файлToolStripMenuItem,
            this.выделениеToolStripMenuItem,
            this.обработкаToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(834, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // файлToolStripMenuItem
            // 
            this.файлToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnOpen,
            this.mnSave,
            this.toolStripSeparator2,
            this.mnExit});
            this.файлToolStripMenuItem.Name = "файлToolStripMenuItem";
            this.файлToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.файлToolStripMenuItem.Text = "Файл";
            this.файлToolStripMenuItem.Visible = false;
            // 
            // mnOpen
            // 
            this.mnOpen.Image = global::AqousticExplorer.Properties.Resources.Icon_Open ;
            this.mnOpen.Name = "mnOpen";
            this.mnOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnOpen.Size = new System.Drawing.Size(340, 22);
            this.mnOpen.Text = "Загрузить АКШ из ОПИУМ...";
            this.mnOpen.Visible = false;
            this.mnOpen.Click += new System.EventHandler(this.mnOpen_Click);
            // 
            // mnSave
            // 
            this.mnSave.Enabled = false;
            this.mnSave.Image = global::AqousticExplorer.Properties.Resources.Icon_Save;
            this.mnSave.Name = "mnSave";
            this.mnSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnSave.Size = new System.Drawing.Size(340, 22);
            this.mnSave.Text = "Сохранить вычисленные кривые в ОПИУМ";
            this.mnSave.Visible = false;
            this.mnSave.Click += new System.EventHandler(this.mnSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(337, 6);
            // 
            // mnExit
            // 
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(340, 22);
            this.mnExit.Text = "Выход";
            this.mnExit.Visible = false;
            // 
            // выделениеToolStripMenuItem
            // 
            this.выделениеToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectAll,
            this.mnuSelectClear});
            this.выделениеToolStripMenuItem.Name = "выделениеToolStripMenuItem";
            this.выделениеToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.выделениеToolStripMenuItem.Text = "Выделение";
            this.выделениеToolStripMenuItem.Visible = false;
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Enabled = false;
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnuSelectAll.Size = new System.Drawing.Size(195, 22);
            this.mnuSelectAll.Text = "Выделить все";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnSelectAll_Click);
            // 
            // mnuSelectClear
            // 
            this.mnuSelectClear.Enabled = false;
            this.mnuSelectClear.Name = "mnuSelectClear";
            this.mnuSelectClear.ShowShortcutKeys = false;
            this.mnuSelectClear.Size = new System.Drawing.Size(195, 22);
            this.mnuSelectClear.Text = "Снять выделение  Esc";
            this.mnuSelectClear.Click += new System.EventHandler(this.mnSelectClear_Click);
            // 
            // обработкаToolStripMenuItem
            // 
            this.обработкаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFilterMedian});
            this.обработкаToolStripMenuItem.Name = "обработкаToolStripMenuItem";
            this.обработкаToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.обработкаToolStripMenuItem.Text = "Обработка";
            this.обработкаToolStripMenuItem.Visible = false;
            // 
            // mnuFilterMedian
            // 
            this.mnuFilterMedian.Enabled = false;
            this.mnuFilterMedian.Name = "mnuFilterMedian";
            this.mnuFilterMedian.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.mnuFilterMedian.Size = new System.Drawing.Size(264, 22);
            this.mnuFilterMedian.Text = "Медианный фильтр кривой";
            this.mnuFilterMedian.Click += new System.EventHandler(this.mnuFilterMedian_Click);
            // 
            // panelHScale1
            // 
            this.panelHScale1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelHScale1.Location = new System.Drawing.Point(12, 37);
            this.panelHScale1.Name = "panelHScale1";
            this.panelHScale1.Size = new System.Drawing.Size(300, 22);
            this.panelHScale1.TabIndex = 7;
            this.panelHScale1.MouseLeave += new System.EventHandler(this.panelHScale1_MouseLeave);
            this.panelHScale1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHScale1_MouseDown);
            this.panelHScale1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHScale1_MouseMove);
            this.panelHScale1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHScale1_Paint);
            this.panelHScale1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHScale1_MouseUp);
            // 
            // panelHScale2
            // 
            this.panelHScale2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelHScale2.Location = new System.Drawing.Point(369, 37);
            this.panelHScale2.Name = "panelHScale2";
            this.panelHScale2.Size = new System.Drawing.Size(300, 22);
            this.panelHScale2.TabIndex = 7;
            this.panelHScale2.MouseLeave += new System.EventHandler(this.panelHScale2_MouseLeave);
            this.panelHScale2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHScale2_MouseDown);
            this.panelHScale2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHScale2_MouseMove);
            this.panelHScale2.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHScale2_Paint);
            this.panelHScale2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHScale2_MouseUp);
            // 
            // panelVScale
            // 
            this.panelVScale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.panelVScale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelVScale.Location = new System.Drawing.Point(318, 65);
            this.panelVScale.Name = "panelVScale";
            this.panelVScale.Size = new System.Drawing.Size(45, 488);
            this.panelVScale.TabIndex = 8;
            this.panelVScale.MouseLeave += new System.EventHandler(this.panelVScale_MouseLeave);
            this.panelVScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelVScale_MouseDown);
            this.panelVScale.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelVScale_MouseMove);
            this.panelVScale.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVScale_Paint);
            this.panelVScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelVScale_MouseUp);
            // 
            // timerScroll
            // 
            this.timerScroll.Interval = 5;
            this.timerScroll.Tick += new System.EventHandler(this.timerScroll_Tick);
            // 
            // satusBar
            // 
            this.satusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusInfo,
            this.lblSelectionInfo});
            this.satusBar.Location = new System.Drawing.Point(0, 659);
            this.satusBar.Name = "satusBar";
            this.satusBar.Size = new System.Drawing.Size(834, 22);
            this.satusBar.TabIndex = 9;
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(43, 17);
            this.lblStatusInfo.Text = "Готово";
            // 
            // lblSelectionInfo
            // 
            this.lblSelectionInfo.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblSelectionInfo.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.lblSelectionInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblSelectionInfo.Name = "lblSelectionInfo";
            this.lblSelectionInfo.Size = new System.Drawing.Size(776, 17);
            this.lblSelectionInfo.Spring = true;
            this.lblSelectionInfo.Text = "Нет выделения";
            this.lblSelectionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timerDiscriminationLevel
            // 
            this.timerDiscriminationLevel.Interval = 20;
            this.timerDiscriminationLevel.Tick += new System.EventHandler(this.timerDiscriminationLevel_Tick);
            // 
            // lblDiscriminationLevel1
            // 
            this.lblDiscriminationLevel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDiscriminationLevel1.AutoSize = true;
            this.lblDiscriminationLevel1.Location = new System.Drawing.Point(12, 635);
            this.lblDiscriminationLevel1.Name = "lblDiscriminationLevel1";
            this.lblDiscriminationLevel1.Size = new System.Drawing.Size(164, 13);
            this.lblDiscriminationLevel1.TabIndex = 10;
            this.lblDiscriminationLevel1.Text = "Уровень дискриминации = 100";
            // 
            // lblDiscriminationLevel2
            // 
            this.lblDiscriminationLevel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDiscriminationLevel2.AutoSize = true;
            this.lblDiscriminationLevel2.Location = new System.Drawing.Point(369, 635);
            this.lblDiscriminationLevel2.Name = "lblDiscriminationLevel2";
            this.lblDiscriminationLevel2.Size = new System.Drawing.Size(164, 13);
            this.lblDiscriminationLevel2.TabIndex = 10;
            this.lblDiscriminationLevel2.Text = "Уровень дискриминации = 100";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.panel3.BackColor = System.Drawing.SystemColors.Window;
            this.panel3.Location = new System.Drawing.Point(675, 65);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(150, 488);
            this.panel3.TabIndex = 11;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // lbldTL
            // 
            this.lbldTL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbldTL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbldTL.Location = new System.Drawing.Point(675, 37);
            this.lbldTL.Name = "lbldTL";
            this.lbldTL.Size = new System.Drawing.Size(39, 22);
            this.lbldTL.TabIndex = 12;
            this.lbldTL.Text = "100";
            this.lbldTL.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbldTL.Click += new System.EventHandler(this.mnuViewOptionDT_Click);
            // 
            // lbldTR
            // 
            this.lbldTR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbldTR.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbldTR.Location = new System.Drawing.Point(786, 37);
            this.lbldTR.Name = "lbldTR";
            this.lbldTR.Size = new System.Drawing.Size(39, 22);
            this.lbldTR.TabIndex = 12;
            this.lbldTR.Text = "400";
            this.lbldTR.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbldTR.Click += new System.EventHandler(this.mnuViewOptionDT_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(675, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 22);
            this.label1.TabIndex = 12;
            this.label1.Text = "ΔT";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.Click += new System.EventHandler(this.mnuViewOptionDT_Click);
            // 
            // panel1Wave
            // 
            this.panel1Wave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1Wave.BackColor = System.Drawing.Color.Black;
            this.panel1Wave.Location = new System.Drawing.Point(12, 559);
            this.panel1Wave.Name = "panel1Wave";
            this.panel1Wave.Size = new System.Drawing.Size(300, 72);
            this.panel1Wave.TabIndex = 13;
            this.panel1Wave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelWave_MouseDown);
            this.panel1Wave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelWave_MouseMove);
            this.panel1Wave.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1Wave_Paint);
            this.panel1Wave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelWave_MouseUp);
            // 
            // panel2Wave
            // 
            this.panel2Wave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2Wave.BackColor = System.Drawing.Color.Black;
            this.panel2Wave.Location = new System.Drawing.Point(369, 559);
            this.panel2Wave.Name = "panel2Wave";
            this.panel2Wave.Size = new System.Drawing.Size(300, 72);
            this.panel2Wave.TabIndex = 13;
            this.panel2Wave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelWave_MouseDown);
            this.panel2Wave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelWave_MouseMove);
            this.panel2Wave.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2Wave_Paint);
            this.panel2Wave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelWave_MouseUp);
            // 
            // btnTrassa1ZoomIn
            // 
            this.btnTrassa1ZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTrassa1ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnTrassa1ZoomIn.Image")));
            this.btnTrassa1ZoomIn.Location = new System.Drawing.Point(315, 559);
            this.btnTrassa1ZoomIn.Margin = new System.Windows.Forms.Padding(0);
            this.btnTrassa1ZoomIn.Name = "btnTrassa1ZoomIn";
            this.btnTrassa1ZoomIn.Size = new System.Drawing.Size(16, 16);
            this.btnTrassa1ZoomIn.TabIndex = 14;
            this.btnTrassa1ZoomIn.TabStop = false;
            this.btnTrassa1ZoomIn.Visible = false;
            this.btnTrassa1ZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTrassa1ZoomIn_MouseDown);
            // 
            // btnTrassa1ZoomOut
            // 
            this.btnTrassa1ZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTrassa1ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnTrassa1ZoomOut.Image")));
            this.btnTrassa1ZoomOut.Location = new System.Drawing.Point(315, 575);
            this.btnTrassa1ZoomOut.Margin = new System.Windows.Forms.Padding(0);
            this.btnTrassa1ZoomOut.Name = "btnTrassa1ZoomOut";
            this.btnTrassa1ZoomOut.Size = new System.Drawing.Size(16, 16);
            this.btnTrassa1ZoomOut.TabIndex = 14;
            this.btnTrassa1ZoomOut.TabStop = false;
            this.btnTrassa1ZoomOut.Visible = false;
            this.btnTrassa1ZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTrassa1ZoomOut_MouseDown);
            // 
            // btnTrassa2ZoomIn
            // 
            this.btnTrassa2ZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTrassa2ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnTrassa2ZoomIn.Image")));
            this.btnTrassa2ZoomIn.Location = new System.Drawing.Point(672, 559);
            this.btnTrassa2ZoomIn.Margin = new System.Windows.Forms.Padding(0);
            this.btnTrassa2ZoomIn.Name = "btnTrassa2ZoomIn";
            this.btnTrassa2ZoomIn.Size = new System.Drawing.Size(16, 16);
            this.btnTrassa2ZoomIn.TabIndex = 14;
            this.btnTrassa2ZoomIn.TabStop = false;
            this.btnTrassa2ZoomIn.Visible = false;
            this.btnTrassa2ZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTrassa2ZoomIn_MouseDown);
            // 
            // btnTrassa2ZoomOut
            // 
            this.btnTrassa2ZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTrassa2ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnTrassa2ZoomOut.Image")));
            this.btnTrassa2ZoomOut.Location = new System.Drawing.Point(672, 575);
            this.btnTrassa2ZoomOut.Margin = new System.Windows.Forms.Padding(0);
            this.btnTrassa2ZoomOut.Name = "btnTrassa2ZoomOut";
            this.btnTrassa2ZoomOut.Size = new System.Drawing.Size(16, 16);
            this.btnTrassa2ZoomOut.TabIndex = 14;
            this.btnTrassa2ZoomOut.TabStop = false;
            this.btnTrassa2ZoomOut.Visible = false;
            this.btnTrassa2ZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTrassa2ZoomOut_MouseDown);
            // 
            // MainDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(834, 681);
            this.Controls.Add(this.btnTrassa2ZoomOut);
            this.Controls.Add(this.btnTrassa2ZoomIn);
            this.Controls.Add(this.btnTrassa1ZoomOut);
            this.Controls.Add(this.btnTrassa1ZoomIn);
            this.Controls.Add(this.panel2Wave);
            this.Controls.Add(this.panel1Wave);
            this.Controls.Add(this.lbldTR);
            this.Controls.Add(this.lbldTL);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblDiscriminationLevel2);
            this.Controls.Add(this.lblDiscriminationLevel1);
            this.Controls.Add(this.satusBar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHScale1);
            this.Controls.Add(this.panelVScale);
            this.Controls.Add(this.panelHScale2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainDoc";
            this.Text = "Acoustic Explorer";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainDoc_Paint);
            this.Resize += new System.EventHandler(this.MainDoc_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainDoc_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.MainDoc_ResizeEnd);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.satusBar.ResumeLayout(false);
            this.satusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa1ZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa1ZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa2ZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrassa2ZoomOut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
			#endregion
		#endregion

		#region Aux
		/// <summary>
		/// Rebuilds one channel's segment bitmaps from the current colour range, time window and
		/// Discret. It runs on load, after wave view options change and after Discret changes. Old
		/// bitmaps are disposed and b is replaced through ref, so the caller's field ends up
		/// holding the new array.
		/// </summary>
		private void BuildBMPArray(ref Bitmap[] b, Array aqu, int seg_lns)
		{
			int i;
			// On the first load b is null and there is nothing to dispose.
			if (b != null)
			{
				for (i=b.GetLowerBound(0);i<=b.GetUpperBound(0);i++)
				{
					b[i].Dispose();
				}
			}
			int     cnt_aqu = aqu.GetUpperBound(0);

			// The channel count is read as the upper bound of dimension 0. This assumes 1-based
			// depth rows, as in the 1-based arrays built by CalculateDT. Example: 250 rows with
			// seg_lns 100 gives 3 bitmaps.
			int			numBmp 															= cnt_aqu/seg_lns + 1;
			// The progress bar counts bitmaps; after each row it shows the index of the bitmap
			// last written.
			progressLoad.Minimum = 0;
			progressLoad.Maximum = numBmp;
			// создание массива картинок для отображения АКШ
			System.Collections.ArrayList bmps;
			bmps = new System.Collections.ArrayList();
			for (i=0; i<numBmp; i++)
			{
				// Each bitmap is one pixel per time sample wide and 3 pixels per depth row high.
				// Example: times 0..1600 at Discret 4 give 401 px, and 100 rows give 300 px.
				bmps.Add(new System.Drawing.Bitmap((timeStop-timeStart)/Discret+1, seg_lns*3));
			}
			b = (System.Drawing.Bitmap [])bmps.ToArray(typeof(System.Drawing.Bitmap));
							
			// Holds the bitmap written most recently, so a row with no painted pixel leaves the
			// progress value where it was.
			int	bmp_idx	= 0;

			for (int chn=1; chn <= cnt_aqu; chn++)
			{
				// The time loop runs in sample units, and column sample+2 of aqu is read. Columns 1
				// and 2 of each row are therefore not samples; column 1 holds depth, as read
				// elsewhere.
				for (int sample = timeStart/Discret; sample <= timeStop/Discret && sample+2 <= aqu.GetUpperBound(1); sample++)
				{
					float v = Convert.ToSingle(aqu.GetValue(chn, sample+2));
					// Samples at or below valueStart leave the pixel transparent, so only positive
					// excess over the colour range start is painted.
					if (v > valueStart)
					{
						Color col	= this.ctransform.CalcRainbow(valueStart, colorStart, valueStop, colorStop, v);
						
						// Row chn goes into bitmap (chn-1)/seg_lns at y = ((chn-1)%seg_lns)*3.
						// Example: with seg_lns 100, row 101 lands in bitmap 1 at y 0.
						bmp_idx		= (chn-1)/seg_lns;
						int y		= ((chn-1) % seg_lns)*3;
						b[bmp_idx].SetPixel(sample - timeStart/Discret, y , col);
						b[bmp_idx].SetPixel(sample - timeStart/Discret, y+1, col);
						b[bmp_idx].SetPixel(sample - timeStart/Discret, y+2, col);
					}
				}
				// Updated after every depth row, so the bar advances once per segment of
				// SegmentLength rows.
				progressLoad.Value = bmp_idx;
			}
		}

		/// <summary>
		/// Turns a rectangle with a negative width or height into a positive one. The span grows by
		/// 2 and the origin moves back by 1, so both edge pixels of a drag stay covered.
		/// </summary>
		public Rectangle RectangleNormalize(Rectangle r)
		{
			// A zero width or height fails this test but passes both branches below unchanged, so
			// such a rectangle is returned as it came.
			if (r.Width > 0 && r.Height > 0)
			{
				return r;
			}
			if (r.Width < 0)
			{
				// Example: X 50 with Width -10 becomes X 39 with Width 12, spanning from 39 to 50.
				r.X		+= r.Width;
				r.X		-= 1;
				r.Width	= -r.Width;
				r.Width	+= 2;
			}
			if (r.Height < 0)
			{
				r.Y			+= r.Height;
				r.Y			-= 1;
				r.Height	= -r.Height;
				r.Height	+= 2;
			}
			return r;
		}

		/// <summary>
		/// Normalizes first, so negative drag rectangles are grown outward rather than shrunk.
		/// </summary>
		public Rectangle RectangleInflate(Rectangle r, int x, int y)
		{
			r = RectangleNormalize(r);
			// Example: (10, 0, 5, 22) inflated by 2, 0 becomes (8, 0, 9, 22).
			r.X 	-= x;
			r.Width	+= x*2;
			r.Y		-= y;
			r.Height+= y*2;
			return r;
		}

		/// <summary>
		/// Erases the depth cursor line at yPrev. Nothing happens when no line is drawn (idxPrev
		/// &lt; 0).
		/// </summary>
		private void	ClearTargetpanelVScale()
		{
			if (idxPrev < 0)
			{
				return;
			}
			// Fresh Graphics for each of the four panels the cursor line crosses; each one is
			// disposed below.
			Graphics gPanelVScale	= panelVScale.CreateGraphics();
			Graphics gpanel1		= panel1.CreateGraphics();
			Graphics gpanel2		= panel2.CreateGraphics();
			Graphics gPanel3		= panel3.CreateGraphics();

			Color oldColor			= gdi32.PenColor;
			// The same pen colour as the drawing in panelVScale_MouseMove. This relies on the
			// gdi32 helper drawing in a mode where repeating a line removes it; the identical
			// colour and coordinates are what make the erase work.
			gdi32.PenColor			= Color.FromArgb(255, 128, 200);
			gdi32.DrawLine(gPanelVScale, new Point(0, yPrev), new Point(panelVScale.Width, yPrev));
			gdi32.DrawLine(gpanel1, new Point(0, yPrev), new Point(panel1.Width, yPrev));
			gdi32.DrawLine(gpanel2, new Point(0, yPrev), new Point(panel2.Width, yPrev));
			gdi32.DrawLine(gPanel3, new Point(0, yPrev), new Point(panel3.Width, yPrev));

			gdi32.PenColor			= oldColor;

			gPanelVScale.Dispose();
			gpanel1.Dispose();
			gpanel2.Dispose();
			gPanel3.Dispose();


			// Resets the cursor state so the next mouse move draws a fresh line rather than
			// erasing a stale one.
			idxPrev = -1;
			ActiveDepthIndex		= -1;
			// The traces are invalidated because ActiveDepthIndex is now -1, which makes
			// DrawTrassa only clear them.
			panel1Wave.Invalidate();
			panel2Wave.Invalidate();

			// The zoom buttons belong to an active trace and are hidden with it.
			btnTrassa1ZoomIn.Visible	= false;
			btnTrassa1ZoomOut.Visible	= false;
			btnTrassa2ZoomIn.Visible	= false;
			btnTrassa2ZoomOut.Visible	= false;

			lblStatusInfo.ForeColor= System.Drawing.Color.Black;
			lblStatusInfo.Text = "Готово";
		}

		/// <summary>
		/// Drops the selection to -1, unlocks the depth scale, removes the cursor line, redraws all
		/// panels and turns off the host document's selection.
		/// </summary>
		private void	ClearSelection()
		{
			selectionStart = selectionStop	= -1;
			// Releases the one-row lock set by SetSelection, so hovering moves the active depth
			// again.
			this.panelVScaleEnabled			= true;
			this.panelVScale.Enabled		= true;
			ClearTargetpanelVScale();
			this.ActiveDepthIndex			= -1;

			lblStatusInfo.ForeColor			= System.Drawing.Color.Black;
			lblStatusInfo.Text				= "Готово";

			// The redraw comes after the reset, so the old frames are no longer drawn.
			this.DrawCommandResult();

			// Also turns off the selection in the host document, so both views stay in step.
			this.opiumdoc.Selection.Enable	= 0;
			// Redraw makes the host document show its selection switched off.
			this.opiumdoc.Redraw();
			lblSelectionInfo.Text			= "Нет выделения";


			btnTrassa1ZoomIn.Visible	= false;
			btnTrassa1ZoomOut.Visible	= false;
			btnTrassa2ZoomIn.Visible	= false;
			btnTrassa2ZoomOut.Visible	= false;
		}

		/// <summary>
		/// Orders and clamps a row range, stores it, redraws, and sends the matching depths to the
		/// host document. It does nothing before a load.
		/// </summary>
		private void	SetSelection(int idx1, int idx2)
		{
			if (this.aqu1 == null)
				return;

			// A one-row click selects the rows around it and fixes that row as the active depth.
			// The depth scale is then locked until the selection is cleared, so hovering cannot
			// move the active trace away.
			if (idx1 == idx2)
			{
				this.ActiveDepthIndex	= idx1;
				// Example: a click on row 40 selects rows 39..41 with row 40 as the active depth.
				idx1					--;
				idx2					++;
				this.panelVScaleEnabled	= false;
				this.panelVScale.Enabled= false;
				btnTrassa1ZoomIn.Visible	= true;
				btnTrassa1ZoomOut.Visible	= true;
				btnTrassa2ZoomIn.Visible	= true;
				btnTrassa2ZoomOut.Visible	= true;
			}
			this.selectionStart		= (idx1 < idx2 ? idx1 : idx2 );
			this.selectionStop		= (idx1 < idx2 ? idx2 : idx1 );
			// Clamps to the array bounds after the ±1 widening, so a click on the first or last
			// row stays in range.
			if (selectionStop > aqu1.GetUpperBound(0))
			{
				selectionStop = aqu1.GetUpperBound(0);
			}
			if (selectionStart < aqu1.GetLowerBound(0))
			{
				selectionStart = aqu1.GetLowerBound(0);
			}
			// Column 1 holds the depth of each row. These depths are sent to the host document as
			// the selection interval.
			float beg = (float)aqu1.GetValue(selectionStart, 1);
			float end = (float)aqu1.GetValue(selectionStop, 1);

			// The local panels are redrawn before the host document is updated.
			this.DrawCommandResult();

			this.opiumdoc.Selection.StartDepth	= beg;
			this.opiumdoc.Selection.StopDepth	= end;
			this.opiumdoc.Selection.Enable		= 1;
			float midDepth			= (end+beg)/2;
			// Scrolls the host document to the middle of the selection. The depth is passed by ref
			// as the interop signature requires.
			this.opiumdoc.ScrollTo(ref midDepth);
			// The status bar shows both row indices and their depths to one decimal.
			lblSelectionInfo.Text	= "Выделен интервал: (" + selectionStart.ToString() + ") " + beg.ToString("0.0") + " м - (" + selectionStop.ToString() + ") " + end.ToString("0.0")+ " м";
		}

		/// <summary>
		/// Swaps ActiveChanel between 1 and 2. Invalidate(false) repaints only the form itself, so
		/// DrawPanelBounds moves the black frame without repainting the child panels.
		/// </summary>
		private	void	ToogleActivePanel()
		{
			if (ActiveChanel == 1)
			{
				ActiveChanel	= 2;
			}else
				if (ActiveChanel == 2)
				{
					ActiveChanel	= 1;
				}
			this.Invalidate(false);
		}

		/// <summary>
		/// For each selected row of the active channel, finds the first sample above that channel's
		/// level from its trim line onward and stores the refined peak time in the curve. A row
		/// where no sample exceeds the level keeps its previous value.
		/// </summary>
		private	void	CalculateT()
		{
			if (ActiveChanel == 1)
			{
				// Only rows inside the current selection are recomputed. Before calling, the
				// selection must be set (selectionStart > 0), or the first pass starts at -1.
				for (int i=selectionStart; i<=selectionStop; i++)
				{
					// The search starts at the trim line (in sample units), so arrivals before the
					// cut-off are never picked.
					for (int j=timeTrimLine1; j < aqu1.GetUpperBound(1); j++)
					{
						// j+1 is compared here, and aquLocalMaxIndex then refines the pick to the
						// peak of the lobe that first crosses the level.
						float val = (float)aqu1.GetValue(i, j+1);
						if (val > DiscriminationLevel1)
						{
							// The -2 removes the two leading non-sample columns, and the result is
							// multiplied by Discret to give time. Example: peak column 27 at
							// Discret 4 gives (27-2)*4 = 100.
							t1[i, 2] = ( aquLocalMaxIndex(aqu1, i, j+1)-2 ) * this.Discret;
							break;
						}
					}
				}
			}
			// Channel 2 uses its own trim line and level with the same arithmetic.
			if (ActiveChanel == 2)
			{
				for (int i=selectionStart; i<=selectionStop; i++)
				{
					for (int j=timeTrimLine2; j < aqu2.GetUpperBound(1); j++)
					{
						float val = (float)aqu2.GetValue(i, j+1);
						if (val > DiscriminationLevel2)
						{
							t2[i, 2] = ( aquLocalMaxIndex(aqu2, i, j+1)-2 ) * this.Discret;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills dT column 2 from the two curves. It is called after every change to T, and after a
		/// load or a Discret/base change, since БазаЗонда enters the result.
		/// </summary>
		public void CalculateDT()
		{
			// dT is built once per load, with 1-based bounds and as many rows as aqu1. Column 1
			// copies the depths and column 2 starts empty. Later calls reuse it until the next
			// load drops it.
			if (dT == null)
			{
				// GetLength(0) rows with lower bound 1 give indices 1..n. The depth copy below
				// reads aqu1 at the same indices.
				int[] a = new int[2]{ aqu1.GetLength(0), 2 };
				int[] b = new int[2]{ 1, 1 };
				dT = Array.CreateInstance(typeof (float), a, b);
				for (int i=dT.GetLowerBound(0); i<=dT.GetUpperBound(0); i++)
				{
					float v = (float)aqu1.GetValue(i, 1);
					dT.SetValue(v, i, 1);
					dT.SetValue(EmptyValue, i, 2);
				}
			}

			// Without both curves, dT keeps the values it already had (empty after a fresh build).
			if ( t1 != null && t2 != null)
			{
				// Both curves are read at every dT row, so they must cover the same row range as
				// aqu1.
				for (int i = dT.GetLowerBound(0); i <= dT.GetUpperBound(0); i++)
				{
					// A missing pick in either channel yields an empty dT, never a difference
					// against the empty marker.
					if ( t1[i, 2]==EmptyValue || t2[i, 2]==EmptyValue )
					{
						dT.SetValue(EmptyValue, i, 2);
					}
					else
					{
						// dT = (T2 - T1) / probe base. Example: T2 = 700, T1 = 600, base 0.4 gives
						// 250.
						dT.SetValue(( t2[i, 2]-t1[i, 2] )/ this.БазаЗонда, i, 2);
					}
				}
			}
		}

		private void SaveOpium()
		{
			MessageBox.Show("Демонстрационная версия!");
		}
		#endregion Aux

		#region Events
		/// <summary>
		/// Keeps every view at panel1's offsets. It is also called with null arguments after a load
		/// or option change, so it must not use e.
		/// </summary>
		private void panel1_Scroll(object sender, ScrollEventArgs e)
		{	
			// Copies only the vertical position to panel2 and keeps panel2's own horizontal
			// offset. The negation is needed because AutoScrollPosition reads back negative but is
			// set with positive values.
			Point	p2	= panel2.AutoScrollPosition;
			Point p		= new Point(-p2.X, -panel1.AutoScrollPosition.Y);
			panel2.AutoScrollPosition = p;

			// The depth scale and dT panel copy only the vertical offset, since they do not scroll
			// horizontally.
			panelVScale.AutoScrollPosition		= new Point(0, -panel1.AutoScrollPosition.Y);
			panel3.AutoScrollPosition			= new Point(0, -panel1.AutoScrollPosition.Y);
			// The time scale and trace follow only the horizontal offset of their own channel.
			panelHScale1.AutoScrollPosition		= new Point(-panel1.AutoScrollPosition.X, 0);
			panel1Wave.AutoScrollPosition		= new Point(-panel1.AutoScrollPosition.X, 0);
		}

		/// <summary>
		/// Mirror of panel1_Scroll driven by panel2. The vertical scales still read panel1, which
		/// has just been set to panel2's vertical offset.
		/// </summary>
		private void panel2_Scroll(object sender, ScrollEventArgs e)
		{
			Point	p1		= panel1.AutoScrollPosition;
			Point p		= new Point(-p1.X, -panel2.AutoScrollPosition.Y);
			panel1.AutoScrollPosition = p;

			panelVScale.AutoScrollPosition		= new Point(0, -panel1.AutoScrollPosition.Y);
			panel3.AutoScrollPosition			= new Point(0, -panel1.AutoScrollPosition.Y);
			panelHScale2.AutoScrollPosition		= new Point(-panel2.AutoScrollPosition.X, 0);
			panel2Wave.AutoScrollPosition		= new Point(-panel2.AutoScrollPosition.X, 0);
		}

		/// <summary>
		/// One step of an animated scroll. The cursor line is erased first because yPrev is in
		/// client coordinates and no longer matches after the content moves.
		/// </summary>
		private void	timerScroll_Tick(object sender, System.EventArgs e)
		{
			ClearTargetpanelVScale();

			// Each tick moves both wave panels by ScrollStep pixels. The scale panels follow
			// panel1, so the time and depth axes stay aligned.
			this.panel1.AutoScrollPosition			= new Point(-panel1.AutoScrollPosition.X, -panel1.AutoScrollPosition.Y + ScrollStep);
			// Each channel keeps its own horizontal offset; only the vertical moves.
			this.panel2.AutoScrollPosition			= new Point(-panel2.AutoScrollPosition.X, -panel2.AutoScrollPosition.Y + ScrollStep);

			panelVScale.AutoScrollPosition			= new Point(0, -panel1.AutoScrollPosition.Y);
			panel3.AutoScrollPosition				= new Point(0, -panel1.AutoScrollPosition.Y);
			// Counts the remaining ticks. Keys set Int32.MaxValue and rely on KeyUp setting it to
			// 0 to stop.
			numScrollStep--;
			if (numScrollStep <= 0)
			{
				this.timerScroll.Stop();
			}
		}

		/// <summary>
		/// Starts a 15-tick scroll per wheel event. Calling Start while the timer runs only resets
		/// the count, so fast wheel turns do not add up.
		/// </summary>
		private void Form1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (e.Delta > 0)
			{
				// 21 pixels equals 7 depth rows of 3 px, so scrolling keeps the row grid aligned.
				// 15 ticks give 105 rows per wheel notch.
				ScrollStep	= -21;
			}
			else
			{
				ScrollStep	= 21;
			}
			this.numScrollStep	= 15;
			this.timerScroll.Start();
		}

		/// <summary>
		/// Repaints only the frames around the two channel columns; the panels paint themselves.
		/// </summary>
		private void MainDoc_Paint(object sender, PaintEventArgs e)
		{
			DrawPanelBounds(e.Graphics);
		}

		/// <summary>
		/// Draws the channel 1 segment bitmaps that overlap the clip, then the T1 curve, then the
		/// selection frame.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			if (b1 == null)
				return;

			Graphics g		= e.Graphics;

			int	start_spr;
			int	stop_spr;
			// Определение первого сегмента сегментов АКШ для отдрисовки
			Point p	= panel1.AutoScrollPosition;
			// Works out which 300-px segment bitmaps overlap the clip, so only those are drawn.
			// The +1 covers a clip that starts partway into a segment.
			start_spr = (-p.Y + e.ClipRectangle.Y)/(SegmentLength*3);
			stop_spr  = start_spr + e.ClipRectangle.Height / (SegmentLength*3) + 1;
			if (stop_spr > b1.GetUpperBound(0))
				stop_spr = b1.GetUpperBound(0);

			// рисование сегментов АКШ
			for (int i = start_spr; i <= stop_spr; i++)
			{
				p	= panel1.AutoScrollPosition;
				int x = p.X;
				// Segment i starts i·300 px below the scrolled origin.
				int y = p.Y + i*(SegmentLength*3) ;
				g.DrawImageUnscaled(b1[i], x , y);
			}
			if (t1 != null)
			{
				t1.Draw(g, e.ClipRectangle);
			}
			// The > 0 tests skip the -1 no-selection state.
			if (this.selectionStart > 0 && this.selectionStop > 0)
			{
				// Row r sits at y = (r-1)*3. The +1 and the height of (stop-start)*3+1 make the
				// frame pass through the middle pixel of the first and last rows.
				Rectangle r = new Rectangle(-1, (this.selectionStart-1)*3 + panel1.AutoScrollPosition.Y + 1
												, panel1.AutoScrollMinSize.Width
												, (this.selectionStop - this.selectionStart)*3 +1);
				r = RectangleNormalize(r);
				if (g.IsVisible(r))
				{
					gdi32.DrawRectangle(g, r);
				}
			}
			// This Graphics comes from the caller. DrawCommandResult also disposes its own copy
			// after calling here.
			g.Dispose();
		}

		/// <summary>
		/// Same drawing as panel1_Paint for channel 2, with b2, t2 and panel2's scroll offset.
		/// </summary>
		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			if (b2 == null)
				return;

			Graphics g		= e.Graphics;
			int	start_spr;
			int	stop_spr;

			// определение первого сегмента сегментов АКШ для отдрисовки
			Point p	= panel2.AutoScrollPosition;
			start_spr	= (-p.Y + e.ClipRectangle.Y)/(SegmentLength*3);
			stop_spr	= start_spr + e.ClipRectangle.Height / (SegmentLength*3) + 1;
			if (stop_spr > b2.GetUpperBound(0))
				stop_spr = b2.GetUpperBound(0);

			// рисование сегментов АКШ
			for (int i = start_spr; i <= stop_spr; i++)
			{
				p	= panel2.AutoScrollPosition;
				int x = p.X;
				int y = p.Y + i*(SegmentLength*3) ;
				g.DrawImageUnscaled(b2[i], x , y);
			}
			if (t2 != null)
			{
				t2.Draw(g, e.ClipRectangle);
			}
			if (this.selectionStart > 0 && this.selectionStop > 0)
			{
				Rectangle r = new Rectangle(-1, (this.selectionStart-1)*3 + panel2.AutoScrollPosition.Y + 1
					, panel2.AutoScrollMinSize.Width
					, (this.selectionStop - this.selectionStart)*3 +1);
				r = RectangleNormalize(r);
				if (g.IsVisible(r))
				{
					gdi32.DrawRectangle(g, r);
				}
			}

			g.Dispose();
		}

		/// <summary>
		/// Draws dT as a polyline in depth order over the visible rows, then the selection frame.
		/// </summary>
		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			Graphics g		= e.Graphics;

			if (aqu1 != null && dT != null)
			{
				int		oldDT_x	= 0;
				int		oldDT_y	= 0;
				bool	isMoveToDT	= true;
				// The pen is set up on gdi32DT for this Graphics and released by the Dispose(g)
				// call below.
				this.gdi32DT.PenWidth	= 2;
				this.gdi32DT.PenColor	= Color.Black;
				this.gdi32DT.InitPenAndBrush(g, false);
				int     aqu_dn_count	= this.aqu1.GetUpperBound(0);

				// определение первого сегмента АКШ для отдрисовки
				Point p	= panel3.AutoScrollPosition;
				// Converts the clip to row indices with a 4-row margin before and 8 rows after, so
				// the line to just-off-screen points is still drawn. The range is clamped to
				// 1..row count.
				int StartIndex	= (-p.Y + e.ClipRectangle.Y)/3 - 4;
				if (StartIndex < 1)
					StartIndex = 1;
				int StopIndex	= StartIndex + e.ClipRectangle.Height / 3 + 8;
				if (StopIndex > aqu_dn_count)
					StopIndex = aqu_dn_count;

				for (int i=StartIndex; i<=StopIndex; i++)
				{
					// An empty dT breaks the polyline, so the next valid point starts a new
					// segment instead of joining across the gap.
					if ((float)dT.GetValue(i, 2)==EmptyValue)
					{
						isMoveToDT		= true;
					}
					else
					{
						float		dT_y		= (float)dT.GetValue(i, 2);
						// Maps dT linearly from dtL..dtR onto the panel width. Example: a width of
						// 150 with dtL 100 and dtR 400 puts 250 at x = 75. Values outside the
						// range plot off the panel.
						oldDT_x		= (int)((dT_y - this.dtL)*(this.panel3.ClientRectangle.Width/(this.dtR - this.dtL) ) );
						// y of row i, placed in the middle pixel of its 3-px band, as the cursor
						// line uses.
						oldDT_y		= (i-1)*3+panel3.AutoScrollPosition.Y + 1;
						if (isMoveToDT)
						{
							gdi32DT.MoveTo(oldDT_x, oldDT_y);
							isMoveToDT		= false;
						}
						else
						{
							gdi32DT.LineTo(oldDT_x, oldDT_y);
						}
					}
				}

				this.gdi32DT.Dispose(g);
			}
			if (this.selectionStart > 0 && this.selectionStop > 0)
			{
				// The frame runs 3 px past both panel edges, so only its top and bottom lines
				// show.
				Rectangle r = new Rectangle(-3
					, (this.selectionStart-1)*3 + panel3.AutoScrollPosition.Y + 1
					, panel3.Width+6
					, (this.selectionStop - this.selectionStart)*3 +1);
				r = RectangleNormalize(r);
				if (g.IsVisible(r))
				{
					gdi32.DrawRectangle(g, r);
				}
			}

			g.Dispose();
		}

		/// <summary>
		/// Writes depth labels for the visible rows and draws the selection frame.
		/// </summary>
		private void panelVScale_Paint(object sender, PaintEventArgs e)
		{
			if (this.aqu1==null)
				return;

			int		aqu_dn_count		= this.aqu1.GetUpperBound(0);

			// определение первого сегмента АКШ для отдрисовки
			Point p	= panelVScale.AutoScrollPosition;
			int StartIndex	= (-p.Y + e.ClipRectangle.Y)/3 - 4;
			if (StartIndex < 1)
				StartIndex = 1;
			int StopIndex	= StartIndex + e.ClipRectangle.Height / 3 + 8;
			if (StopIndex > aqu_dn_count)
				StopIndex = aqu_dn_count;

			Graphics g		= e.Graphics;

			Font f = new System.Drawing.Font("Arial", 8);
			for (int i=StartIndex; i<=StopIndex; i++)
			{
				float dpt	= Convert.ToSingle(this.aqu1.GetValue(i,1));
				// Depth in hundredths, rounded. A label is drawn when it is a multiple of 400,
				// which means every 4.0 units of depth.
				int dpt4	= ((int)(dpt*100d + 0.5));
				// Example: depth 1204.0 gives 120400, a multiple of 400, so it is labelled; 1205.0
				// gives 120500 and is not.
				if (dpt4 % 400 == 0)
				{
					string s	= dpt.ToString("0.0");
					SizeF size	= g.MeasureString(s, f);
					// i*3-2 equals (i-1)*3+1, so the label is centred on the row's middle pixel.
					g.DrawString(s, f, Brushes.Black, panelVScale.Width/2 - size.Width/2, i*3-2+panelVScale.AutoScrollPosition.Y - size.Height/2);
				}
			}

			if (this.selectionStart > 0 && this.selectionStop > 0)
			{
				// panel2's vertical offset is used; the scroll handlers keep it equal to this
				// panel's.
				Rectangle r = new Rectangle( 0
											 , (this.selectionStart-1)*3 + panel2.AutoScrollPosition.Y + 1
											 , panelVScale.Width
											 , (this.selectionStop - this.selectionStart)*3 +1);
				r = RectangleNormalize(r);
				if (g.IsVisible(r))
				{
					gdi32.DrawRectangle(g, r);
				}
			}

			f.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Draws channel 1's red trim line and a time label every 50 samples, offset by the panel's
		/// horizontal scroll.
		/// </summary>
		private void panelHScale1_Paint(object sender, PaintEventArgs e)
		{
			
			Graphics g		= e.Graphics;
			Font    times	= new System.Drawing.Font("Arial", 8);
			int		start_d	= timeStart/Discret;
			int		stop_d	= timeStop/Discret;

			// The trim line is stored in sample units and drawn one pixel per sample, shifted by
			// start_d.
			g.DrawLine(Pens.Red, timeTrimLine1-start_d + panelHScale1.AutoScrollPosition.X, 0,
				timeTrimLine1-start_d + panelHScale1.AutoScrollPosition.X, panelHScale1.Height);
			// Example: with Discret 4 and timeStart 0, labels sit at columns 0, 50, …, 400 and
			// read 0, 200, …, 1600.
			for (int i=start_d;i<=stop_d;i++)
			{
				// A tick label every 50 samples, shown as time (sample × Discret).
				if (i%50 == 0)
				{
					int n		= i*Discret;
					string s	= n.ToString();
					SizeF size	= g.MeasureString(s, times);
					// The label is centred on its column and aligned to the bottom of the scale.
					g.DrawString(s, times, Brushes.Black, i-start_d-size.Width/2 + panelHScale1.AutoScrollPosition.X
						, panelHScale1.Height-size.Height);
				}
			}
			times.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Channel 2 time scale, the same as panelHScale1_Paint but with timeTrimLine2.
		/// </summary>
		private void panelHScale2_Paint(object sender, PaintEventArgs e)
		{
			Graphics g		= e.Graphics;
			Font    times	= new System.Drawing.Font("Arial", 8);
			int		start_d	= timeStart/Discret;
			int		stop_d	= timeStop/Discret;
			g.DrawLine(Pens.Red, timeTrimLine2-start_d + panelHScale2.AutoScrollPosition.X, 0,
				timeTrimLine2-start_d + panelHScale2.AutoScrollPosition.X, panelHScale2.Height);
			for (int i=start_d;i<=stop_d;i++)
			{
				if (i%50 == 0)
				{
					int n		= i*Discret;
					string s	= n.ToString();
					SizeF size	= g.MeasureString(s, times);
					g.DrawString(s, times, Brushes.Black, i-start_d-size.Width/2 + panelHScale2.AutoScrollPosition.X
						, panelHScale2.Height-size.Height);
				}
			}
			times.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// DrawTrassa draws on its own Graphics from the panel; the event's Graphics is not used.
		/// </summary>
		private void panel1Wave_Paint(object sender, PaintEventArgs e)
		{
			this.DrawTrassa(panel1Wave, this.aqu1, t1, this.DiscriminationLevel1, trassa1ZoomFactor);
		}


		/// <summary>
		/// Channel 2 trace uses aqu2, t2, its own level and its own zoom.
		/// </summary>
		private void panel2Wave_Paint(object sender, PaintEventArgs e)
		{
			this.DrawTrassa(panel2Wave, this.aqu2, t2, this.DiscriminationLevel2, trassa2ZoomFactor);
		}

		/// <summary>
		/// Frames each channel column from its time scale down to its level label. The active
		/// channel gets black, and the other gets the control colour, which hides its earlier
		/// frame.
		/// </summary>
		private void DrawPanelBounds(Graphics g)
		{
			Rectangle r1;	r1	= new Rectangle();
			Rectangle r2;	r2	= new Rectangle();
			r1.X		= this.panelHScale1.Left - 3;
			r1.Y		= this.panelHScale1.Top - 3;
			r1.Width	= panel1.Width			+ 5;
			// Example with the designer sizes: 488 + 22 + 13 + 72 + 21 = 616 px, starting 3 px
			// above the time scale.
			r1.Height	= panel1.Height 
				+ this.panelHScale1.Height 
				+ this.lblDiscriminationLevel1.Height
				+ this.panel1Wave.Height
				+ 21;

			r2.X		= this.panelHScale2.Left - 3;
			r2.Y		= this.panelHScale2.Top - 3;
			r2.Width	= panel2.Width			+ 5;
			r2.Height	= panel2.Height 
				+ this.panelHScale2.Height 
				+ this.lblDiscriminationLevel2.Height
				+ this.panel2Wave.Height
				+ 21;

			Pen p1	= new Pen(Color.Black, 1);
			Pen p2	= new Pen(SystemColors.Control, 1);

			if (this.ActiveChanel == 1)
			{
				g.DrawRectangle(p1, r1);
				g.DrawRectangle(p2, r2);
			}else
				if (this.ActiveChanel == 2)
				{
					g.DrawRectangle(p1, r2);
					g.DrawRectangle(p2, r1);
				}
			p1.Dispose();
			p2.Dispose();
		}

		#endregion

		#region Draw
		/// <summary>
		/// Redraws synchronously, calling the paint handlers directly with each panel's full client
		/// rectangle. The flags choose the bitmap panels and depth scale; the dT panel and both
		/// traces are redrawn every time.
		/// </summary>
		public void DrawCommandResult(bool bPanel1, bool bPanel2, bool bPanelVScale)
		{
			// Redraws synchronously onto fresh Graphics rather than waiting for Invalidate, so the
			// result shows at once, even during key handling.
			Graphics gPanelVScale	= panelVScale.CreateGraphics();
			Graphics g1			= panel1.CreateGraphics();
			Graphics g2			= panel2.CreateGraphics();
			Graphics g3			= panel3.CreateGraphics();
			Graphics gPanel1Wave= panel1Wave.CreateGraphics();
			Graphics gPanel2Wave= panel2Wave.CreateGraphics();
			if (bPanel1)
			{
				g1.Clear(Color.White);
				panel1_Paint(this, new PaintEventArgs(g1, panel1.ClientRectangle));
			}
			if (bPanel2)
			{
				g2.Clear(Color.White);
				panel2_Paint(this, new PaintEventArgs(g2, panel2.ClientRectangle));
			}
			if (bPanelVScale)
			{
				gPanelVScale.Clear(Color.FromArgb(224, 224, 224));
				panelVScale_Paint(this, new PaintEventArgs(gPanelVScale, panelVScale.ClientRectangle));
			}
			g3.Clear(Color.White);
			panel3_Paint(this, new PaintEventArgs(g3, panel3.ClientRectangle));

			gPanel1Wave.Clear(Color.Black);
			panel1Wave_Paint(this, new PaintEventArgs(gPanel1Wave, panel1Wave.ClientRectangle));

			gPanel2Wave.Clear(Color.Black);
			panel2Wave_Paint(this, new PaintEventArgs(gPanel2Wave, panel2Wave.ClientRectangle));

			gPanelVScale.Dispose();
			g1.Dispose();
			g2.Dispose();
			g3.Dispose();
			gPanel1Wave.Dispose();
			gPanel2Wave.Dispose();
		}
		
		/// <summary>
		/// Full redraw of every panel.
		/// </summary>
		public void DrawCommandResult()
		{
			// Erases the cursor line first. The full redraw would leave its old pixels behind, and
			// a later erase would then paint a line back in.
			this.ClearTargetpanelVScale();
			this.DrawCommandResult(true, true, true);
		}

		/// <summary>
		/// Plots the amplitude row at ActiveDepthIndex as a green line about the panel's centre. It
		/// also draws the level line in grey and the current pick in red. With no active depth it
		/// only clears the panel.
		/// </summary>
		public void DrawTrassa(System.Windows.Forms.ScrollableControl DrawArea, Array aqu, Curve crv, float discrimination, float trassaVScale)
		{
			Graphics gTrassa	= DrawArea.CreateGraphics();
			if (this.ActiveDepthIndex < 0)
			{
				gTrassa.Clear(Color.Black);
				gTrassa.Dispose();
				return;
			}

			int		start_d	= timeStart/Discret;
			int		stop_d	= timeStop/Discret;
			int		centralLine	= DrawArea.Height / 2;
			gTrassa.DrawLine(System.Drawing.Pens.Silver,    0, centralLine							, DrawArea.Width, centralLine);
			// Example: level 100 at zoom 0.1 lies 10 px above the centre; in a 72-px panel that is
			// y 26.
			gTrassa.DrawLine(System.Drawing.Pens.SlateGray, 0, centralLine-(int)(discrimination*trassaVScale), DrawArea.Width, centralLine-(int)(discrimination*trassaVScale));

			// The red marker shows the current T pick for the active depth, converted from time to
			// a sample column.
			if (crv[this.ActiveDepthIndex, 2] != EmptyValue)
			{
				// The pick is turned from time into an absolute column, then shifted by the window
				// start and the scroll offset.
				int x0	=(int)(crv[this.ActiveDepthIndex, 2]/Discret);
				int x	= x0 - start_d + DrawArea.AutoScrollPosition.X;
				gTrassa.DrawLine(System.Drawing.Pens.Red    , x, 0, x, DrawArea.Height);
			}

			GDI32 g = new GDI32();
			g.PenWidth		= 1;
			g.PenColor		= Color.GreenYellow;
			g.InitPenAndBrush(gTrassa, false);
			// Columns run over the time window and stop at the last column the array holds.
			for (int i=start_d;i<=stop_d && i+2 <= aqu.GetUpperBound(1);i++)
			{
				int x	= i - start_d + DrawArea.AutoScrollPosition.X;
				// The same +2 column offset as in BuildBMPArray, so the trace matches the image
				// columns.
				float vAqu	= (float)aqu.GetValue(this.ActiveDepthIndex, i+2);
				// Positive amplitudes go up, since screen y grows downward.
				int y		= centralLine-(int)(vAqu*trassaVScale);
				if (i == start_d)
				{
					g.MoveTo(x, y);
				}else
				{
					g.LineTo(x, y);
				}
			}

			g.Dispose(gTrassa);
			gTrassa.Dispose();
		}
		#endregion

		/// <summary>
		/// Keyboard control for scrolling, selection, level stepping, picking and clearing.
		/// KeyPreview routes keys here first, and the cursor line is erased before any key is
		/// handled.
		/// </summary>
		private void Form1_KeyDown(object sender, KeyEventArgs e)
		{
			ClearTargetpanelVScale();

			// KeyCode, not KeyValue: Mono's KeyValue keeps the Ctrl, Alt and Shift bits.
			switch (e.KeyCode)
			{
				// Tab switches the channel that picks and edits act on.
				case Keys.Tab:
					ToogleActivePanel();
					break;
				case Keys.Down:
					ScrollStep	= 21;
					// The scroll repeats until KeyUp zeroes numScrollStep.
					numScrollStep = Int32.MaxValue;
					this.timerScroll.Start();
					break;
				case Keys.Up:
					ScrollStep	= -21;
					numScrollStep = Int32.MaxValue;
					this.timerScroll.Start();
					break;
				case Keys.Home:
					// Home goes to the top and keeps each channel's horizontal offset.
					this.panel1.AutoScrollPosition	= new Point(-panel1.AutoScrollPosition.X, 0);

					this.panel2.AutoScrollPosition	= new Point(-panel2.AutoScrollPosition.X, 0);

					this.panelVScale.AutoScrollPosition	= new Point(0, 0);
					this.panel3.AutoScrollPosition		= new Point(0, 0);
					break;
				case Keys.End:
					if (this.aqu1 == null || this.aqu2 == null)
						return;

					// A position past the end is requested; the control limits it to its scroll
					// range.
					this.panel1.AutoScrollPosition	= new Point(-panel1.AutoScrollPosition.X, aqu1.GetUpperBound(0) * 3);
					this.panel2.AutoScrollPosition	= new Point(-panel2.AutoScrollPosition.X, aqu2.GetUpperBound(0) * 3);
					this.panelVScale.AutoScrollPosition	= new Point(0, -panel1.AutoScrollPosition.Y);
					this.panel3.AutoScrollPosition		= new Point(0, -panel1.AutoScrollPosition.Y);
					break;
				case Keys.PageDown:
					// A page is the visible height rounded down to whole 3-px rows, less one row,
					// so one row overlaps between pages.
					this.ScrollStep	= (this.panel1.ClientSize.Height/3)*3 - 3;
					if (e.Shift && this.aqu1 != null && this.aqu2 != null && this.panelVScaleEnabled)
					{
						// With Shift, the first press selects the visible rows and returns without
						// scrolling. Later presses extend the selection by the next page before it
						// is scrolled.
						int begVScale	= (-this.panelVScale.AutoScrollPosition.Y)/3 + 1;
						// Example: 300 px scrolled with a 488-px client gives rows 101..262.
						int endVScale	= (this.panel1.ClientSize.Height - this.panelVScale.AutoScrollPosition.Y)/3;
						if (this.selectionStart != begVScale || this.selectionStop != endVScale)
						{
							this.SetSelection(begVScale, endVScale);
							this.DrawCommandResult();
							return;
						}
						begVScale	= this.selectionStop;
						endVScale	= (this.ScrollStep + this.panel1.ClientSize.Height - this.panelVScale.AutoScrollPosition.Y)/3;
						if (endVScale > aqu1.GetUpperBound(0))
						{
							endVScale = aqu1.GetUpperBound(0);
						}
						if (begVScale == endVScale)
							return;

						this.SetSelection(begVScale, endVScale);
						this.DrawCommandResult();
					}
					// A single tick moves one whole page. Example: a client height of 488 gives
					// 162·3 − 3 = 483 px.
					numScrollStep = 1;
					timerScroll.Start();
					break;
				case Keys.PageUp:
					this.ScrollStep	= (this.panel1.ClientSize.Height/3)*3 - 3;
					this.ScrollStep *= -1;
					if (e.Shift && this.aqu1 != null && this.aqu2 != null && this.panelVScaleEnabled)
					{
						int begVScale	= (-this.panelVScale.AutoScrollPosition.Y)/3 + 1;
						int endVScale	= (this.panel1.ClientSize.Height - this.panelVScale.AutoScrollPosition.Y)/3;
						if (this.selectionStart != begVScale || this.selectionStop != endVScale)
						{
							this.SetSelection(begVScale, endVScale);
							this.DrawCommandResult();
							return;
						}
						// The extension covers the page above: from the row one page up to the
						// current first selected row.
						begVScale	= (this.ScrollStep - this.panelVScale.AutoScrollPosition.Y)/3 + 1;
						endVScale	= this.selectionStart;
						if (begVScale < 1)
							begVScale = 1;
						if (begVScale == endVScale)
							return;

						this.SetSelection(begVScale, endVScale);
						this.DrawCommandResult();
					}
					numScrollStep = 1;
					timerScroll.Start();
					break;
				case Keys.Left:
					// Ctrl gives proportional steps of the discrimination level. Alt gives whole
					// steps of 1. The timer repeats until KeyUp stops it.
					if (e.Control && selectionStart > 0 && aqu1 != null)
					{
						DiscriminationSign	= -1;
						this.timerDiscriminationLevel.Start();
					}
					if (e.Alt && selectionStart > 0 && aqu1 != null)
					{
						DiscriminationSign	= -2;
						this.timerDiscriminationLevel.Start();
					}
					break;
				case Keys.Right:
					if (e.Control && selectionStart > 0 && aqu1 != null)
					{
						DiscriminationSign	= 1;
						this.timerDiscriminationLevel.Start();
					}
					if (e.Alt && selectionStart > 0 && aqu1 != null)
					{
						DiscriminationSign	= 2;
						this.timerDiscriminationLevel.Start();
					}
					break;
				case Keys.Enter:
					// Needs a selection and loaded data. Only the active channel's panel is
					// redrawn, and DrawCommandResult always includes dT and the traces.
					if (selectionStart <= 0 || aqu1 == null)
						break;
					this.CalculateT();
					this.CalculateDT();
					if (this.ActiveChanel == 1)
					{
						this.DrawCommandResult(true, false, false);
					}
					if (this.ActiveChanel == 2)
					{
						this.DrawCommandResult(false, true, false);
					}
					break;
				case Keys.Delete:
					if (selectionStart <= 0 || aqu1 == null)
						break;
					if (this.ActiveChanel == 1)
					{
						// Clears the active curve and recomputes dT, so affected rows show as
						// empty.
						this.t1.Clear();
						this.CalculateDT();
						this.DrawCommandResult(true, false, false);
					}
					if (this.ActiveChanel == 2)
					{
						this.t2.Clear();
						this.CalculateDT();
						this.DrawCommandResult(false, true, false);
					}
					break;
				case Keys.Escape:
					// Escape drops the selection and the active depth.
					ClearSelection();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Ends held-key actions: zeroing the count stops the arrow scroll on the next tick, and
		/// releasing Left/Right finishes a level change.
		/// </summary>
		private void Form1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Stops the continuous arrow-key scroll after the current tick.
			if (e.KeyCode == Keys.Down)
			{
				numScrollStep = 0;
			}
			if (e.KeyCode == Keys.Up)
			{
				numScrollStep = 0;
			}
			if ( (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
				&& this.timerDiscriminationLevel.Enabled)
			{
				// T was recomputed on every tick, but dT and the full redraw are deferred until
				// the key is released, to keep the repeat responsive.
				this.timerDiscriminationLevel.Stop();
				CalculateDT();
				if (this.ActiveChanel == 1)
				{
					this.DrawCommandResult(true, false, false);
				}
				if (this.ActiveChanel == 2)
				{
					this.DrawCommandResult(false, true, false);
				}
				if (!this.panelVScaleEnabled)
				{
					// Runs only while a single row is locked, so ActiveDepthIndex is valid here.
					float curDepth = (float)aqu1.GetValue(this.ActiveDepthIndex, 1);
					float curt1			= t1[this.ActiveDepthIndex, 2];
					float curt2			= t2[this.ActiveDepthIndex, 2];
					float curdt			= (float)dT.GetValue(this.ActiveDepthIndex, 2);

					lblStatusInfo.ForeColor= System.Drawing.Color.Blue;
					string s1			= (curt1 == this.EmptyValue ? "нет"	: curt1.ToString("0.0") + " мкс");
					string s2			= (curt2 == this.EmptyValue ? "нет"	: curt2.ToString("0.0") + " мкс");
					string szdt			= (curdt == this.EmptyValue ? "нет"	: curdt.ToString("0.0") );
					lblStatusInfo.Text = "(" + this.ActiveDepthIndex.ToString() + ") Глубина: " + curDepth.ToString("0.0") + " м. Т1 = " + s1 + " Т2 = " + s2 + " dT = " + szdt;
				}
			}
		}

		#region Menu
		/// <summary>
		/// Loads both channels chosen in the load dialog and rebuilds everything that depends on
		/// them. The order is: selection cleared, Discret read, arrays and bitmaps built, curves
		/// created, empty marker read, dT built, scroll sizes set, commands enabled.
		/// </summary>
		private void mnOpen_Click(object sender, System.EventArgs e)
		{
			dlgOpiumLoad dlg;
			try
			{
				dlg		= new dlgOpiumLoad(opiumdoc);
				dlg.TopMost = TopMost;
				// Modal; IDOK tells whether the user confirmed.
				dlg.ShowDialog();
			}
			catch (System.Exception except)
			{
                MessageBox.Show(except.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!dlg.IDOK)
				return;
			// выделение и активная глубина прежних данных снимаются
			this.ClearSelection();

			this.Cursor				= System.Windows.Forms.Cursors.WaitCursor;

			// загрузка данных из ОПИУМа
			this.chName1				= dlg.ChName1;
			this.chName2				= dlg.ChName2;

			try
			{
				// Discret comes only from channel 1 and is used for both channels.
				this.Discret			= (int)this.opiumdoc.PRMACSGet(chName1, "Дискретно");
			}
			catch (System.Exception)
			{
                System.Windows.Forms.MessageBox.Show("Не удалось получить значение параметра\n'Дискретно' (Дискретность записи данных) из '" + this.chName1 + "'\n\nБудет использовано значение 4 мкс.\n\n"
														+ "После закрытия этого окна используйте (Ctrl+D) для ввода\nнового значения дискретности записи, если это необходимо."
                                                        , "Предупреждение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.Discret			= 4;
			}

			lblLoad.Visible			= true;
			lblLoad.Text			= "Загрузка '" + this.chName1 + "'...";
			progressLoad.Visible	= true;
			this.toolStrip1.Update();
			this.aqu1				= (Array)this.opiumdoc.ACSGet(chName1);
			// Dropping dT makes CalculateDT rebuild it for the new row count.
			this.dT					= null;
			this.BuildBMPArray(ref b1, aqu1, SegmentLength);
			lblLoad.Visible			= false;
			progressLoad.Visible	= false;
			progressLoad.Value		= 0;
			// One pixel per sample across and 3 px per row down, plus 1 px so the last frame line
			// fits.
			this.panel1.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, aqu1.GetUpperBound(0) * 3 +1);
			this.panel1.AutoScroll			= true;
			this.toolStrip1.Update();

			lblLoad.Visible		= true;
			lblLoad.Text		= "Загрузка '" + this.chName2 + "'...";
			progressLoad.Visible= true;
			this.toolStrip1.Update();
			this.aqu2			= (Array)this.opiumdoc.ACSGet(chName2);
			this.BuildBMPArray(ref b2, aqu2, SegmentLength);
			lblLoad.Visible		= false;
			progressLoad.Visible= false;
			this.panel2.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, aqu2.GetUpperBound(0) * 3 +1);
			this.panel2.AutoScroll			= true;
			this.Cursor				= System.Windows.Forms.Cursors.Default;

			try
			{
				// Each curve is tied to its panel and array; a named existing curve is loaded into
				// it when the dialog gave one.
				this.t1					= new Curve(panel1, aqu1, this);
				if (dlg.TName1 != "")
				{
					this.t1.Load(opiumdoc, dlg.TName1);
					this.nameT1			= dlg.TName1;
				}
				this.t2					= new Curve(panel2, aqu2, this);
				if (dlg.TName2 != "")
				{
					this.t2.Load(opiumdoc, dlg.TName2);
					this.nameT2			= dlg.TName2;
				}
			}
			catch (System.Exception except)
			{
                MessageBox.Show(except.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Read before CalculateDT, which fills empty rows with this marker.
			this.EmptyValue			= (float)this.opiumdoc.Empty();

			this.CalculateDT();

			// The scale panels get no scrollbars of their own. Their AutoScrollMinSize only allows
			// AutoScrollPosition to be set from panel1 and panel2.
			this.panelVScale.Height = this.panel1.ClientSize.Height - 1;
			this.panelVScale.AutoScrollMinSize
				= new Size(0, aqu1.GetUpperBound(0) * 3 +1);
			this.panelVScale.AutoScroll		= false;
			
			this.panel3.Height		= this.panelVScale.Height;
			this.panel3.AutoScrollMinSize
				= new Size(0, aqu1.GetUpperBound(0) * 3 +1);
			this.panel3.AutoScroll			= false;

			this.panelHScale1.Width = panel1.ClientSize.Width;
			this.panelHScale1.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panelHScale1.AutoScroll		= false;
			this.panel1Wave.Width = panel1.ClientSize.Width;
			this.panel1Wave.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panel1Wave.AutoScroll		= false;
			this.panelHScale2.Width = panel2.ClientSize.Width;
			this.panelHScale2.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panelHScale2.AutoScroll		= false;
			this.panel2Wave.Width = panel2.ClientSize.Width;
			this.panel2Wave.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panel2Wave.AutoScroll		= false;

			// The zoom buttons sit just right of each trace panel, one above the other.
			this.btnTrassa1ZoomIn.Top		= this.panel1Wave.Top;
			this.btnTrassa1ZoomIn.Left		= this.panel1Wave.Left+this.panel1Wave.Width;
			this.btnTrassa1ZoomOut.Left		= this.btnTrassa1ZoomIn.Left;
			this.btnTrassa1ZoomOut.Top		= this.btnTrassa1ZoomIn.Top + this.btnTrassa1ZoomIn.Height;

			this.btnTrassa2ZoomIn.Top		= this.panel2Wave.Top;
			this.btnTrassa2ZoomIn.Left		= this.panel2Wave.Left+this.panel2Wave.Width;
			this.btnTrassa2ZoomOut.Left		= this.btnTrassa2ZoomIn.Left;
			this.btnTrassa2ZoomOut.Top		= this.btnTrassa2ZoomIn.Top + this.btnTrassa2ZoomIn.Height;
			
			this.mnuViewOptionWave.Enabled  = true;
			this.mnuSelectAll.Enabled		= true;
			this.mnuSelectClear.Enabled		= true;
			this.mnuFilterMedian.Enabled	= true;
			this.btnSave.Enabled			= true;
			this.mnSave.Enabled				= true;
			this.btnCalculate.Enabled		= true;
			this.btnFilter.Enabled			= true;

			// поля могли сдвинуться по новым размерам: шкалы и трассы встают за ними
			this.panel1_Scroll(this, null);
			this.panel2_Scroll(this, null);
			this.Invalidate(true);
		}

		/// <summary>
		/// Applies a new time window and colour range, rebuilding both bitmap sets and all scroll
		/// sizes.
		/// </summary>
		private void mnuViewOptionWave_Click(object sender, System.EventArgs e)
		{
			dlgViewOptionWave dlg;
			try
			{
				dlg = new dlgViewOptionWave(timeStart, timeStop, valueStart, valueStop, colorStart, colorStop);
				dlg.TopMost = TopMost;
				dlg.ShowDialog();
			}
			catch (System.Exception except)
			{
                MessageBox.Show(except.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!dlg.IDOK)
				return;

			// Repaints the area the dialog covered before the slow rebuild starts.
			this.Update();


			this.timeStart	= dlg.timeStart;
			this.timeStop	= dlg.timeStop;
			this.valueStart	= dlg.valueStart;
			this.valueStop	= dlg.valueStop;
			this.colorStart = dlg.colorStart;
			this.colorStop	= dlg.colorStop;
			this.Cursor		= System.Windows.Forms.Cursors.WaitCursor;

			lblLoad.Visible = true;
			lblLoad.Text = "Подготовка '" + this.chName1 + "'...";
			progressLoad.Visible = true;
			this.toolStrip1.Update();
			this.BuildBMPArray(ref b1, aqu1, SegmentLength);
			progressLoad.Value = 0;
			this.panel1.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, aqu1.GetUpperBound(0) * 3 +1);
			this.panel1.AutoScroll			= true;
			this.toolStrip1.Update();

			lblLoad.Text = "Подготовка '" + this.chName2 + "'...";
			this.toolStrip1.Update();
			this.BuildBMPArray(ref b2, aqu2, SegmentLength);
			lblLoad.Visible = false;
			progressLoad.Visible = false;
			this.panel2.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, aqu2.GetUpperBound(0) * 3 +1);
			this.panel2.AutoScroll			= true;

			this.Cursor		= System.Windows.Forms.Cursors.Default;

			this.panelVScale.Height = this.panel1.ClientSize.Height - 1;
			this.panelVScale.AutoScrollMinSize
				= new Size(0, aqu1.GetUpperBound(0) * 3 +1);
			this.panelVScale.AutoScroll		= false;
			
			this.panel3.Height		= this.panelVScale.Height;
			this.panel3.AutoScrollMinSize
				= new Size(0, aqu1.GetUpperBound(0) * 3 +1);
			this.panel3.AutoScroll			= false;

			this.panelHScale1.Width = panel1.ClientSize.Width;
			this.panelHScale1.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panelHScale1.AutoScroll		= false;
			this.panel1Wave.Width = panel1.ClientSize.Width;
			this.panel1Wave.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panel1Wave.AutoScroll		= false;
			this.panelHScale2.Width = this.panel2.ClientSize.Width;
			this.panelHScale2.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panelHScale2.AutoScroll		= false;
			this.panel2Wave.Width = this.panel2.ClientSize.Width;
			this.panel2Wave.AutoScrollMinSize
				= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panel2Wave.AutoScroll		= false;

			// The trim lines move to just after the new time start, because sample indices before
			// it are no longer shown.
			this.timeTrimLine1 = timeStart/this.Discret+1;
			this.timeTrimLine2 = timeStart/this.Discret+1;
			this.panel1_Scroll(this, null);
			this.panel2_Scroll(this, null);
			this.Invalidate(true);
		}

		/// <summary>
		/// Applies a new Discret and БазаЗонда. Before any load the values are only stored;
		/// afterwards bitmaps, scroll sizes and dT are rebuilt.
		/// </summary>
		private void mnuDiscret_Click(object sender, System.EventArgs e)
		{
			dlgDiscret dlg;
			try
			{
				dlg = new dlgDiscret(Discret, this.БазаЗонда);
				dlg.TopMost = TopMost;
				dlg.ShowDialog();
			}
			catch (System.Exception except)
			{
                MessageBox.Show(except.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!dlg.IDOK)
				return;
			this.Discret		= dlg.Discret;
			this.БазаЗонда		= dlg.Base;
			if (this.aqu1 == null)
				return;
			// картинки и размеры прокрутки - по новой дискретности
			this.BuildBMPArray(ref b1, aqu1, SegmentLength);
			this.BuildBMPArray(ref b2, aqu2, SegmentLength);
			this.panel1.AutoScrollMinSize		= new Size((timeStop - timeStart)/Discret+1, aqu1.GetUpperBound(0) * 3 +1);
			this.panel2.AutoScrollMinSize		= new Size((timeStop - timeStart)/Discret+1, aqu2.GetUpperBound(0) * 3 +1);
			this.panelHScale1.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panelHScale1.AutoScroll		= false;
			this.panel1Wave.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panel1Wave.AutoScroll		= false;
			this.panelHScale2.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panelHScale2.AutoScroll		= false;
			this.panel2Wave.AutoScrollMinSize	= new Size((timeStop - timeStart)/Discret+1, 0);
			this.panel2Wave.AutoScroll		= false;
			this.panel1_Scroll(this, null);
			this.panel2_Scroll(this, null);
			CalculateDT();
			this.Invalidate(true);
		}

		/// <summary>
		/// Selects every row of channel 1. The menu item is enabled only after a load.
		/// </summary>
		private void mnSelectAll_Click(object sender, System.EventArgs e)
		{
			this.SetSelection(aqu1.GetLowerBound(0), aqu1.GetUpperBound(0));
			this.DrawCommandResult();
		}

		private void mnSelectClear_Click(object sender, System.EventArgs e)
		{
			ClearSelection();
		}

		/// <summary>
		/// Runs the median filter on the active channel's curve, then recomputes dT and redraws
		/// that channel.
		/// </summary>
		private void mnuFilterMedian_Click(object sender, System.EventArgs e)
		{
			// Returns only when both are negative. A drag that has started still passes through.
			if (this.selectionStart < 0 && this.selectionStop < 0)
			{
				return;
			}

			if (this.ActiveChanel == 1)
			{
				ClearTargetpanelVScale();
				this.t1.FilterMedian();
				this.CalculateDT();
				this.DrawCommandResult(true, false, false);
			}
			if (this.ActiveChanel == 2)
			{
				ClearTargetpanelVScale();
				this.t2.FilterMedian();
				this.CalculateDT();
				this.DrawCommandResult(false, true, false);
			}
		}

		/// <summary>
		/// Sets the dT range from the dialog and updates the edge labels. Only panel3 is repainted,
		/// since nothing else uses the range.
		/// </summary>
		private void mnuViewOptionDT_Click(object sender, System.EventArgs e)
		{
			dlgViewOptionDT dlg	= new dlgViewOptionDT(this.dtL, this.dtR);
			dlg.TopMost = TopMost;
			dlg.ShowDialog();
			if (dlg.IDOK)
			{
				this.dtL			= dlg.vLeft;
				this.dtR			= dlg.vRight;

				this.lbldTL.Text	= this.dtL.ToString("0.0");
				this.lbldTR.Text	= this.dtR.ToString("0.0");
				this.panel3.Invalidate();
			}
		}


		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			AboutBox dlg		= new AboutBox();
			dlg.TopMost = TopMost;
			dlg.ShowDialog();
		}
		private void mnuHelpGeneral_Click(object sender, System.EventArgs e)
		{
			// Help.ShowHelp opens the named compiled help file for this form.
			Help.ShowHelp(this, "AcousticExplorer.chm");
		}


		/// <summary>
		/// The save dialog offers the current curve names; on Yes the names chosen there are kept
		/// for the next time and SaveOpium is called.
		/// </summary>
		private void mnSave_Click(object sender, System.EventArgs e)
		{
			dlgOpiumSave dlg		= new dlgOpiumSave(this.opiumdoc, this.nameT1, this.nameT2, this.nameDT
				, MessageBoxButtons.YesNo);
			dlg.TopMost = TopMost;
			dlg.ShowDialog();
			if (dlg.DialogResult == DialogResult.Yes)
			{
				this.nameT1 = dlg.lstTName1.Text;
				this.nameT2 = dlg.lstTName2.Text;
				this.nameDT = dlg.lstdTName.Text;
				SaveOpium();
			}
		}
		#endregion

		/// <summary>
		/// The toolbar counterpart of Enter: picks T for the selection on the active channel and
		/// recomputes dT.
		/// </summary>
		private void btnCalculate_Click(object sender, System.EventArgs e)
		{
			if (selectionStart <= 0 || aqu1 == null)
				return;
			this.CalculateT();
			this.CalculateDT();
			if (this.ActiveChanel == 1)
			{
				this.DrawCommandResult(true, false, false);
			}
			if (this.ActiveChanel == 2)
			{
				this.DrawCommandResult(false, true, false);
			}
		}

		/// <summary>
		/// Moves channel 1's trim line while it is dragged and shows a split cursor within ±1
		/// sample of it. x is the absolute sample column under the mouse.
		/// </summary>
		private void panelHScale1_MouseMove(object sender, MouseEventArgs e)
		{
			int x			= e.X - panelHScale1.AutoScrollPosition.X + timeStart/Discret;
			
			if (bDragging > 0)
			{
				// One pixel of mouse movement moves the line by one sample.
				timeTrimLine1	-= this.ptMousePrev.X - e.Location.X;
				Rectangle r		= new Rectangle(e.Location.X, 0, this.ptMousePrev.X - e.Location.X, panelHScale1.Height);
				this.ptMousePrev	= e.Location;
				// Only the strip between the old and new positions is repainted.
				panelHScale1.Invalidate(RectangleInflate(RectangleNormalize(r), 2, 0));

				int v		= this.timeTrimLine1*Discret;
				this.lblStatusInfo.Text	= "Отсечение = " + v.ToString() + " мкс";
			}
			
			if (x >= this.timeTrimLine1-1 && x <= this.timeTrimLine1+1)
			{
				this.panelHScale1.Cursor	= Cursors.VSplit;
			}else
			{
				this.panelHScale1.Cursor	= Cursors.Default;
			}
		}

		private void panelHScale1_MouseLeave(object sender, System.EventArgs e)
		{
			this.panelHScale1.Cursor	= Cursors.Default;
		}

		/// <summary>
		/// Activates channel 1 and starts a trim-line drag when pressed within ±1 sample of the
		/// line.
		/// </summary>
		private void panelHScale1_MouseDown(object sender, MouseEventArgs e)
		{
			if (ActiveChanel == 2)
			{
				ActiveChanel	= 1;
				this.Invalidate(false);
			}
			int         x;
			x           = e.X - panelHScale1.AutoScrollPosition.X + timeStart/Discret;
			if (x >= this.timeTrimLine1 - 1 && x <= this.timeTrimLine1+1)
			{
				this.bDragging		= 1;
				this.ptMousePrev	= e.Location;
			}
		}

		/// <summary>
		/// Ends the drag and keeps the line inside the visible part of the scale. Example: width
		/// 300, no scroll and timeStart 0 keep it within 0..299.
		/// </summary>
		private void panelHScale1_MouseUp(object sender, MouseEventArgs e)
		{
			bDragging	= 0;
			if (this.timeTrimLine1 < -panelHScale1.AutoScrollPosition.X + timeStart/Discret)
			{
				this.timeTrimLine1 = -panelHScale1.AutoScrollPosition.X + timeStart/Discret;
			}
			if (this.timeTrimLine1 > -panelHScale1.AutoScrollPosition.X + panelHScale1.Width -1 + timeStart/Discret)
			{
				this.timeTrimLine1 = -panelHScale1.AutoScrollPosition.X + panelHScale1.Width -1 + timeStart/Discret;
			}
			lblStatusInfo.Text	= "Готово";
			this.panelHScale1.Invalidate();
		}

		/// <summary>
		/// Channel 2 version of the trim-line hover and drag.
		/// </summary>
		private void panelHScale2_MouseMove(object sender, MouseEventArgs e)
		{
			int x			= e.X - panelHScale2.AutoScrollPosition.X + timeStart/Discret;
			if (bDragging > 0)
			{
				timeTrimLine2	-= this.ptMousePrev.X - e.Location.X;
				Rectangle r		= new Rectangle(e.Location.X, 0, this.ptMousePrev.X - e.Location.X, panelHScale2.Height);
				this.ptMousePrev	= e.Location;
				panelHScale2.Invalidate(RectangleInflate(RectangleNormalize(r), 2, 0));

				int v		= this.timeTrimLine2*Discret;
				this.lblStatusInfo.Text	= "Отсечение = " + v.ToString() + " мкс";
			}
			
			if (x >= this.timeTrimLine2-1 && x <= this.timeTrimLine2+1)
			{
				this.panelHScale2.Cursor	= Cursors.VSplit;
			}else
			{
				this.panelHScale2.Cursor	= Cursors.Default;
			}
		}

		private void panelHScale2_MouseLeave(object sender, System.EventArgs e)
		{
			this.panelHScale2.Cursor	= Cursors.Default;
		}

		/// <summary>
		/// Activates channel 2 and starts a drag of its trim line.
		/// </summary>
		private void panelHScale2_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.ActiveChanel == 1)
			{
				this.ActiveChanel	= 2;
				this.Invalidate(false);
			}
			int         x;
			x           = e.X - panelHScale2.AutoScrollPosition.X + timeStart/Discret;
			if (x >= this.timeTrimLine2 - 1 && x <= this.timeTrimLine2+1)
			{
				this.bDragging		= 1;
				this.ptMousePrev	= e.Location;
			}
		}

		/// <summary>
		/// Ends the channel 2 drag and clamps the line to the visible scale.
		/// </summary>
		private void panelHScale2_MouseUp(object sender, MouseEventArgs e)
		{
			bDragging	= 0;
			if (this.timeTrimLine2 < -panelHScale2.AutoScrollPosition.X + timeStart/Discret)
			{
				this.timeTrimLine2 = -panelHScale2.AutoScrollPosition.X + timeStart/Discret;
			}
			if (this.timeTrimLine2 > -panelHScale2.AutoScrollPosition.X + panelHScale2.Width -1 + timeStart/Discret)
			{
				this.timeTrimLine2 = -panelHScale2.AutoScrollPosition.X + panelHScale2.Width -1 + timeStart/Discret;
			}
			lblStatusInfo.Text	= "Готово";
			panelHScale2.Invalidate();
		}

		/// <summary>
		/// Tracks the hovered depth row. It moves the cursor line across all four panels and,
		/// during a drag, redraws the selection frame with the moved edge. It also updates the
		/// status bar and traces.
		/// </summary>
		private void panelVScale_MouseMove(object sender, MouseEventArgs e)
		{
			if (aqu1 == null)
				return;

			// Row from y: 3 px per row, 1-based, clamped to channel 1's rows below.
			int idx		= ( e.Y -panelVScale.AutoScrollPosition.Y)/3 + 1;
			if (idx < aqu1.GetLowerBound(0))
			{
				idx = aqu1.GetLowerBound(0);
			}
			if (idx > aqu1.GetUpperBound(0))
			{
				idx = aqu1.GetUpperBound(0);
			}
			// A split cursor marks the selection edges, which can be dragged.
			if (idx == this.selectionStart || idx == this.selectionStop)
			{
				panelVScale.Cursor = Cursors.HSplit;
			}else
			{
				panelVScale.Cursor = Cursors.Default;
			}

			// No work while the mouse stays within the same row.
			if (idx == idxPrev)
				return;

			ActiveDepthIndex	= idx;

			// While a timer scrolls or steps the level, only the active depth is updated; no line
			// is drawn.
			if ( aqu2 == null
				|| this.timerDiscriminationLevel.Enabled
				|| this.timerScroll.Enabled)
			{
				return;
			}

			Graphics gPanelVScale	= panelVScale.CreateGraphics();
			Graphics gpanel1		= panel1.CreateGraphics();
			Graphics gpanel2		= panel2.CreateGraphics();
			Graphics gpanel3		= panel3.CreateGraphics();

			int y			= (idx-1)*3+panelVScale.AutoScrollPosition.Y + 1;
			yPrev			= (idxPrev-1)*3+panelVScale.AutoScrollPosition.Y + 1;
			if (bDragging == 0)
			{
				Color oldColor			= gdi32.PenColor;
				gdi32.PenColor			= Color.FromArgb(255, 128, 200);
				if (idxPrev >= 0)
				{
					// Drawing the old line again erases it before the new one is drawn.
					gdi32.DrawLine(gPanelVScale, new Point(0, yPrev), new Point(panelVScale.Width, yPrev));
					gdi32.DrawLine(gpanel1, new Point(0, yPrev), new Point(panel1.Width, yPrev));
					gdi32.DrawLine(gpanel2, new Point(0, yPrev), new Point(panel2.Width, yPrev));
					gdi32.DrawLine(gpanel3, new Point(0, yPrev), new Point(panel3.Width, yPrev));
				}

				gdi32.DrawLine(gPanelVScale, new Point(0, y), new Point(panelVScale.Width, y));
				gdi32.DrawLine(gpanel1, new Point(0, y), new Point(panel1.Width, y));
				gdi32.DrawLine(gpanel2, new Point(0, y), new Point(panel2.Width, y));
				gdi32.DrawLine(gpanel3, new Point(0, y), new Point(panel3.Width, y));

				gdi32.PenColor			= oldColor;
			}
			// The old frame is drawn once more to erase it, the dragged edge is moved, and the new
			// frame is drawn.
			if (bDragging > 0)
			{
				Rectangle r;
				if (this.selectionStart > 0 && this.selectionStop > 0)
				{
					r = new Rectangle(-1, (this.selectionStart-1)*3 + panel1.AutoScrollPosition.Y + 1
						, panel1.AutoScrollMinSize.Width
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gpanel1.IsVisible(r))
					{
						gdi32.DrawRectangle(gpanel1, r);
					}
					r = new Rectangle(-1, (this.selectionStart-1)*3 + panel2.AutoScrollPosition.Y + 1
						, panel2.AutoScrollMinSize.Width
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gpanel2.IsVisible(r))
					{
						gdi32.DrawRectangle(gpanel2, r);
					}
					r = new Rectangle(-1, (this.selectionStart-1)*3 + panel3.AutoScrollPosition.Y + 1
						, panel3.Width+3
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gpanel3.IsVisible(r))
					{
						gdi32.DrawRectangle(gpanel3, r);
					}
					r = new Rectangle(0, (this.selectionStart-1)*3 + panelVScale.AutoScrollPosition.Y + 1
						, panelVScale.Width
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gPanelVScale.IsVisible(r))
					{
						gdi32.DrawRectangle(gPanelVScale, r);
					}
				}
				if (this.bDragging == 1)
				{
					selectionStart	= idx;
				}
				if (this.bDragging == 2)
				{
					selectionStop	= idx;
				}
				if (this.selectionStart > 0 && this.selectionStop > 0)
				{
					r = new Rectangle(-1, (this.selectionStart-1)*3 + panel1.AutoScrollPosition.Y + 1
						, panel1.AutoScrollMinSize.Width
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gpanel1.IsVisible(r))
					{
						gdi32.DrawRectangle(gpanel1, r);
					}
					r = new Rectangle(-1, (this.selectionStart-1)*3 + panel2.AutoScrollPosition.Y + 1
						, panel2.AutoScrollMinSize.Width
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gpanel2.IsVisible(r))
					{
						gdi32.DrawRectangle(gpanel2, r);
					}
					r = new Rectangle(-1, (this.selectionStart-1)*3 + panel3.AutoScrollPosition.Y + 1
						, panel3.Width+3
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gpanel3.IsVisible(r))
					{
						gdi32.DrawRectangle(gpanel3, r);
					}
					r = new Rectangle(0, (this.selectionStart-1)*3 + panelVScale.AutoScrollPosition.Y + 1
						, panelVScale.Width
						, (this.selectionStop - this.selectionStart)*3 +1);
					r = RectangleNormalize(r);
					if (gPanelVScale.IsVisible(r))
					{
						gdi32.DrawRectangle(gPanelVScale, r);
					}
				}
			}
			if (idx >= aqu1.GetLowerBound(0) && idx <= aqu1.GetUpperBound(0))
			{
				float curDepth		= (float)aqu1.GetValue(idx, 1);
				// The curves and dT exist here because aqu2 was loaded, which means the load
				// reached them.
				float curt1			= t1[idx, 2];
				float curt2			= t2[idx, 2];
				float curdt			= (float)dT.GetValue(idx, 2);

				lblStatusInfo.ForeColor= System.Drawing.Color.Blue;
				string s1			= (curt1 == this.EmptyValue ? "нет"	: curt1.ToString("0.0") + " мкс");
				string s2			= (curt2 == this.EmptyValue ? "нет"	: curt2.ToString("0.0") + " мкс");
				string szdt			= (curdt == this.EmptyValue ? "нет"	: curdt.ToString("0.0") );
				lblStatusInfo.Text = "(" + idx.ToString() + ") Глубина: " + curDepth.ToString("0.0") + " м. Т1 = " + s1 + " Т2 = " + s2 + " dT = " + szdt;
			}
			panel1Wave.Invalidate();
			panel2Wave.Invalidate();

			// Remembers the drawn line so the next move or ClearTargetpanelVScale can erase it.
			idxPrev	= idx;
			yPrev	= y;

			gPanelVScale.Dispose();
			gpanel1.Dispose();
			gpanel2.Dispose();
			gpanel3.Dispose();
		}

		/// <summary>
		/// Removes the cursor line. With a locked row the active depth and its trace stay.
		/// </summary>
		private void panelVScale_MouseLeave(object sender, System.EventArgs e)
		{
			this.ClearTargetpanelVScale();

			if (!panelVScaleEnabled)
			{
				return;
			}
			ActiveDepthIndex = -1;
			panel1Wave.Invalidate();
			panel2Wave.Invalidate();
			lblStatusInfo.ForeColor= System.Drawing.Color.Black;
			lblStatusInfo.Text = "Готово";
		}

		/// <summary>
		/// A press away from the selection edges starts a new one-row selection and drags its stop
		/// edge; a press on an edge picks that edge up.
		/// </summary>
		private void panelVScale_MouseDown(object sender, MouseEventArgs e)
		{
			int         idx		= ( e.Y -panelVScale.AutoScrollPosition.Y)/3 + 1;
			this.ClearTargetpanelVScale();
			if (idx != this.selectionStart && idx != this.selectionStop)
			{
				ClearSelection();
				this.selectionStop	= this.selectionStart = idx;
				bDragging	= 2;
				return;
			}
			if (idx == selectionStart)
			{
				this.bDragging = 1;
			}
			if (idx == selectionStop)
			{
				this.bDragging = 2;
			}
		}

		/// <summary>
		/// Commits the dragged range. When start equals stop this becomes a one-row click with the
		/// locked active depth.
		/// </summary>
		private void panelVScale_MouseUp(object sender, MouseEventArgs e)
		{
			bDragging	= 0;
			this.ClearTargetpanelVScale();
			SetSelection(selectionStart, selectionStop);
			this.idxPrev	= -1;
		}

		/// <summary>
		/// Shows a split cursor near the active pick in the trace under the mouse and, while
		/// dragging, moves that pick with the mouse. Each pixel is one sample.
		/// </summary>
		private void panelWave_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.ActiveDepthIndex < 1)
			{
				// Row 0 and the cleared state (-1) are both ignored.
				return;
			}

			ScrollableControl ctrl	= (sender as ScrollableControl);

			Curve crv		= null;
			// The panel's name decides which curve is edited.
			if (ctrl.Name == "panel1Wave")
			{
				crv	= t1;
			}
			if (ctrl.Name == "panel2Wave")
			{
				crv	= t2;
			}

			if (bDragging == 0)
			{
				// Time is converted to a column: 100 µs at Discret 4 is 25 columns after
				// timeStart's column. A pick within ±1 px can be dragged.
				int		x	= (int)((crv[this.ActiveDepthIndex, 2] - timeStart)/this.Discret) + ctrl.AutoScrollPosition.X;
				if (x >= e.X - 1 && x <= e.X + 1)
				{
					ctrl.Cursor	= Cursors.VSplit;
				}else
				{
					ctrl.Cursor	= Cursors.Default;
				}
			}
			else
			{
				Rectangle r	= new Rectangle(e.Location.X, 0, this.ptMousePrev.X - e.Location.X, ctrl.Height);
				// Each pixel dragged moves the pick by one sample (Discret µs). Dragging left
				// makes the time earlier.
				crv[this.ActiveDepthIndex, 2]	= crv[this.ActiveDepthIndex, 2] - (this.ptMousePrev.X - e.Location.X) * Discret;
				ctrl.Invalidate(RectangleInflate(r, 2, 0));
				CalculateDT();
				crv.ReDraw();
				panel3.Invalidate();
				if (!panelVScaleEnabled)
				{
					// Column 1 of the curve holds the depth.
					float curDepth = t1[this.ActiveDepthIndex, 1];
					float curt1			= t1[this.ActiveDepthIndex, 2];
					float curt2			= t2[this.ActiveDepthIndex, 2];
					float curdt			= (float)dT.GetValue(this.ActiveDepthIndex, 2);

					lblStatusInfo.ForeColor= System.Drawing.Color.Blue;
					string s1			= (curt1 == this.EmptyValue ? "нет"	: curt1.ToString("0.0") + " мкс");
					string s2			= (curt2 == this.EmptyValue ? "нет"	: curt2.ToString("0.0") + " мкс");
					string szdt			= (curdt == this.EmptyValue ? "нет"	: curdt.ToString("0.0") );
					lblStatusInfo.Text = "(" + this.ActiveDepthIndex.ToString() + ") Глубина: " + curDepth.ToString("0.0") + " м. Т1 = " + s1 + " Т2 = " + s2 + " dT = " + szdt;
				}
				this.ptMousePrev	= e.Location;
			}
		}


		/// <summary>
		/// Activates the channel of the clicked trace. A drag starts only when MouseMove has
		/// already set the split cursor near the pick.
		/// </summary>
		private void panelWave_MouseDown(object sender, MouseEventArgs e)
		{
			ScrollableControl ctrl	= (sender as ScrollableControl);
			if (ctrl.Name == "panel1Wave" && ActiveChanel == 2)
			{
				ActiveChanel	= 1;
				this.Invalidate(false);
			}
			if (ctrl.Name == "panel2Wave" && ActiveChanel == 1)
			{
				ActiveChanel	= 2;
				this.Invalidate(false);
			}
			if (ctrl.Cursor == Cursors.VSplit)
			{
				this.bDragging	= 1;
				this.ptMousePrev= e.Location;
			}
		}
		/// <summary>
		/// Ends the pick drag and redraws all panels with the final value.
		/// </summary>
		private void panelWave_MouseUp(object sender, MouseEventArgs e)
		{
			ScrollableControl ctrl	= (sender as ScrollableControl);
			ctrl.Cursor				= Cursors.Default;
			this.bDragging			= 0;
			this.DrawCommandResult();
		}

		/// <summary>
		/// Each click scales the trace by 1.2: 0.1 becomes 0.12, and Zoom Out divides it back.
		/// </summary>
		private void btnTrassa1ZoomIn_MouseDown(object sender, MouseEventArgs e)
		{
			trassa1ZoomFactor	= trassa1ZoomFactor*1.2f;
			this.panel1Wave.Invalidate();
		}

		private void btnTrassa1ZoomOut_MouseDown(object sender, MouseEventArgs e)
		{
			trassa1ZoomFactor	= trassa1ZoomFactor/1.2f;
			this.panel1Wave.Invalidate();
		}

		private void btnTrassa2ZoomIn_MouseDown(object sender, MouseEventArgs e)
		{
			trassa2ZoomFactor	= trassa2ZoomFactor*1.2f;
			this.panel2Wave.Invalidate();
		}

		private void btnTrassa2ZoomOut_MouseDown(object sender, MouseEventArgs e)
		{
			trassa2ZoomFactor	= trassa2ZoomFactor/1.2f;
			this.panel2Wave.Invalidate();
		}

		/// <summary>
		/// A click on a channel panel makes it the active channel.
		/// </summary>
		private void panel1_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.ActiveChanel == 2)
			{
				this.ActiveChanel	= 1;
				this.Invalidate(false);
			}
		}

		private void panel2_MouseDown(object sender, MouseEventArgs e)
		{
			if (ActiveChanel == 1)
			{
				ActiveChanel	= 2;
				this.Invalidate(false);
			}
		}

		/// <summary>
		/// One step of a held Ctrl/Alt+Left/Right: changes the active channel's level, recomputes T
		/// for the selection and redraws only the curve and trace. dT waits until KeyUp.
		/// </summary>
		private void timerDiscriminationLevel_Tick(object sender, System.EventArgs e)
		{
			float v;
			if (ActiveChanel == 1)
			{
				// A magnitude of 2 (Alt) steps in whole units and first drops the fraction.
				// Otherwise the step is 1% of the level, at least 0.01: from 100 it moves 1.0 per
				// tick.
				if (Math.Abs(this.DiscriminationSign) == 2)
				{
					v		= this.DiscriminationSign>0 ? 1 : -1;
					// Example: 100.37 with Alt+Right becomes 100, then 101 after the step.
					this.DiscriminationLevel1	= (int)this.DiscriminationLevel1;
				}else
				{
					v		= this.DiscriminationLevel1/100;			// малозаметное изменение на экране
					if (v < 0.01)
					{
						v = 0.01f;
					}
					v		= v*DiscriminationSign;
				}
				this.DiscriminationLevel1	+= v;
				lblDiscriminationLevel1.Text = "Уровень дискриминации = " + this.DiscriminationLevel1.ToString("0.00");
				this.CalculateT();
				Graphics g	= panel1.CreateGraphics();
				// Redraws the curve alone, without the bitmaps, to keep 20-ms ticks fast.
				t1.ReDraw(g, panel1.ClientRectangle);
				g.Dispose();
				if (this.ActiveDepthIndex > 0)
				{
					panel1Wave.Invalidate();
				}
			}
			if (ActiveChanel == 2)
			{
				if (Math.Abs(this.DiscriminationSign) == 2)
				{
					v		= this.DiscriminationSign>0 ? 1 : -1;
					this.DiscriminationLevel2	= (int)this.DiscriminationLevel2;
				}else
				{
					v		= this.DiscriminationLevel2/100;			// малозаметное изменение на экране
					if (v < 0.01)
					{
						v = 0.01f;
					}
					v		= v*DiscriminationSign;
				}

				this.DiscriminationLevel2	+= v;
				lblDiscriminationLevel2.Text = "Уровень дискриминации = " + this.DiscriminationLevel2.ToString("0.00");
				this.CalculateT();
				Graphics g	= panel2.CreateGraphics();
				t2.ReDraw(g, panel2.ClientRectangle);
				g.Dispose();
				if (this.ActiveDepthIndex > 0)
				{
					panel2Wave.Invalidate();
				}
			}
		}

		/// <summary>
		/// Repaints the form and all child panels after a size change.
		/// </summary>
		private void MainDoc_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate(true);
		}

		/// <summary>
		/// With data loaded, asks whether to save before closing. Cancel keeps the window open, and
		/// No closes without saving.
		/// </summary>
		private void MainDoc_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (aqu1 == null)
				return;
			
			dlgOpiumSave dlg		= new dlgOpiumSave(this.opiumdoc, this.nameT1, this.nameT2, this.nameDT, MessageBoxButtons.YesNoCancel);
			dlg.TopMost = TopMost;
			dlg.ShowDialog();
			if (dlg.DialogResult == DialogResult.Yes)
			{
				this.nameT1 = dlg.lstTName1.Text;
				this.nameT2 = dlg.lstTName2.Text;
				this.nameDT = dlg.lstdTName.Text;
				SaveOpium();
			}else
				if (dlg.DialogResult == DialogResult.Cancel)
				{
					e.Cancel	= true;
				}
		}

		private void MainDoc_ResizeEnd(object sender, System.EventArgs e)
		{
			// The width is fixed. The height is trimmed so the panel's client height stays one
			// pixel over a multiple of the 3-px row height.
			this.Width	= 842;
			// Example: a client height of 488 gives 488 % 3 = 2, so the form shrinks by 1 and the
			// panel becomes 487 = 3·162 + 1.
			this.Height	-= panel1.ClientRectangle.Height%3 - 1;
		}

		/// <summary>
		/// The dialogs copy TopMost when opened, so they stay above this window.
		/// </summary>
		private void btnAlwaysOnTop_Click(object sender, System.EventArgs e)
		{
			this.TopMost	= this.btnAlwaysOnTop.Checked;
		}
	}
}

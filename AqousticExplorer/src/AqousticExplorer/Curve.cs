using System;
using System.Drawing;
using System.Windows.Forms;
using ColorSupport;
using OpiumLib;
using GDI32Import;

//
//  Класс Curve представляет несколько тесно связанных с текущим документом (Document)
//  структур, описывающих кривые Опиума, накладываемые на АСШ. Primary маркеры, Секущая,
//  Кривая 1-го вступления.
//  
namespace AqousticExplorer
{
	/// <summary>
	/// Holds the first-arrival curve for one waveform array: column 1 copies the depth column,
	/// column 2 holds times or EmptyValue. All arrays use 1-based bounds.
	/// </summary>
	public class Curve
	{
		// сохранение параметров
		private ScrollableControl DrawArea;
		private System.Array aqu;								// указатель на оригинал массива
		private System.Array crv;								// массив АСШ
		private System.Array crvPrev;							// копия массива АСШ-кривой до процесса редактирования
		private System.Array crvBackup;							// копия массива АСШ кривой во время перетаскивания
		private MainDoc Document;

		private bool bIsModifyed;								// флаг в true, если кривая не совпадает с копией
		private float EmptyValue;

		//
		// drug'n'drop
		//
		private GDI32 gdi32 = new GDI32();

		/// <summary>
		/// Used as a flag: 0 means idle and 1 means dragging.
		/// </summary>
		private int bDragging;									// true в состоянии перетаскивания
		private int idxStart = -1;								// при перетаскивании - индекс начальной точки

		public Curve(ScrollableControl control_DrawArea, System.Array AquData, MainDoc doc)
		{
			// сохраняем об'екты в своих приватных переменных
			DrawArea = control_DrawArea;
			aqu = AquData;
			Document = doc;

			bIsModifyed = false;

			// cоздаем массив
			int[] len = {aqu.GetLength(0), 2};
			int[] low = {1, 1};
			// Three parallel arrays: crv is the live curve, crvPrev is the state last drawn in
			// XOR, used to erase it, and crvBackup is the state to restore when a drag is
			// cancelled.
			crv = System.Array.CreateInstance(typeof(float), len, low);
			crvPrev = System.Array.CreateInstance(typeof(float), len, low);
			crvBackup = System.Array.CreateInstance(typeof(float), len, low);

			EmptyValue = (float)Document.opiumdoc.Empty();

			// инициируем массив
			for (int i = aqu.GetLowerBound(0); i <= aqu.GetUpperBound(0); i++)
			{
				float el = (float)aqu.GetValue(i,1);
				crv.SetValue(el,i,1);
				crv.SetValue(EmptyValue,i,2);
				crvPrev.SetValue(el,i,1);
				crvPrev.SetValue(EmptyValue,i,2);
				crvBackup.SetValue(el,i,1);
				crvBackup.SetValue(EmptyValue,i,2);
			}

			// подписка на обработчики событий областей перетаскивания
			DrawArea.MouseMove += new MouseEventHandler(DrawArea_MouseMove);
			DrawArea.MouseClick += new MouseEventHandler(DrawArea_MouseClick);
			DrawArea.MouseLeave += new EventHandler(DrawArea_MouseLeave);
		}

		private void Dispose()
		{
			// отмена обработки событий перетаскивания
			DrawArea.MouseMove -= new MouseEventHandler(DrawArea_MouseMove);
			DrawArea.MouseClick -= new MouseEventHandler(DrawArea_MouseClick);
			DrawArea.MouseLeave -= new EventHandler(DrawArea_MouseLeave);
		}

		//
		// Загрузка/сохранение кривых
		//
		public void Load(OpiumLib.Document opiumdoc,string name)
		{
			System.Array tmpArray = (System.Array)opiumdoc.CRVGet(name);
			// Only row counts are compared; the loop below assumes tmpArray also uses crv's lower
			// bound and has a second column.
			if ( tmpArray.GetLength(0) != aqu.GetLength(0) )
				throw new Exception("Длина кривой не совпадает с длиной АКШ. Проверьте имя кривой.");

			for ( int i=crv.GetLowerBound(0); i<=crv.GetUpperBound(0); i++ )
			{
				float el = (float)tmpArray.GetValue(i,2);
				crv.SetValue(el,i,2);
			}
		}

		public void Save(OpiumLib.Document opiumdoc,string name)
		{
			try
			{
				object tmp = crv;
				opiumdoc.CRVPut(name, ref tmp);
			}
			catch (Exception e)
			{
				throw new Exception("Ошибка при сохранении кривой '" + name + "'\n" + e.Message);
			}
		}

		//
		// индексатор с проверкой выхода за пределы диапазонов
		//
		public float this[int r,int c]
		{
			get
			{
				if ( r < crv.GetLowerBound(0)	||
					r > crv.GetUpperBound(0)	||
					c < crv.GetLowerBound(1)	||
					c > crv.GetUpperBound(1) )
					throw new Exception("Get: Индекс массива за пределами диапазона");
				return (float)crv.GetValue(r,c);
			}

			set
			{
				if ( r < crv.GetLowerBound(0)	||
					r > crv.GetUpperBound(0)	||
					c < crv.GetLowerBound(1)	||
					c > crv.GetUpperBound(1) )
					throw new Exception("Set: Индекс массива за пределами диапазона");
				// The first set after a redraw snapshots the whole curve into crvPrev, so ReDraw
				// can XOR-erase the old line before drawing the new one.
				if (!bIsModifyed)	// первый вызов в серии изменений?
				{
					CopyValues(crv,crvPrev);
					bIsModifyed = true;
				}
				crv.SetValue(value,r,c);
			}
		}

		//
		// перерисовка
		//
		public void Draw(Graphics g, Rectangle clipRect)
		{
			DrawInternal(g,crv,clipRect,false);
		}

		public void ReDraw(System.Drawing.Graphics g, System.Drawing.Rectangle clipRect)
		{
			// не только переинициируем, но и восстанавливаем старые значения перед окончательной переинициализацией
			if (bIsModifyed)  
				DrawInternal(g,crvPrev,clipRect,true);
			DrawInternal(g,crv,clipRect,true);
			bIsModifyed = false;
		}

		public void ReDraw()
		{
			Graphics g = DrawArea.CreateGraphics();
			this.ReDraw(g,DrawArea.ClientRectangle);
			g.Dispose();
		}

		void DrawInternal(Graphics g, System.Array d, Rectangle clipRect, bool bXOR)
		{
			int x=0, y=0;							// координаты вывода очередной точки

			// для ускорения перерисовки участка некоторые переменные вынесены за цикл перерисовки в виде констант.
			bool bUndef = true;
			int Arg0 = Document.timeStart / Document.Discret;			

			//
			// включение инструментов рисования
			//
			if (!bXOR)
			{
				gdi32.PenWidth = 3;
				gdi32.PenColor = Color.Black;
				gdi32.InitPenAndBrush(g, false);			// PAINT
			}
			else
			{
				gdi32.PenWidth = 1;
				gdi32.PenColor = Color.FromArgb(255,255,255);
				gdi32.InitPenAndBrush(g, true);				// XOR
			}

			//
			// начинаем рисование кривой
			//
			int idxMax = aqu.GetUpperBound(0);
			Point AS_Position = DrawArea.AutoScrollPosition;
			// Each depth row takes 3 pixels vertically. The range is padded by 4 rows before and 8
			// after so segments crossing the clip edge are drawn whole.
			int idxStart=(-AS_Position.Y+clipRect.Y)/3 - 4;			// 4 точки отрисовываем за пределом отсечения для сглаживания прыжков
			if(idxStart < 1) idxStart = 1;
			int idxStop=idxStart+clipRect.Height/3+8; 
			if(idxStop > idxMax) idxStop = idxMax;
			for (int i=idxStart; i<=idxStop; i++)
			{
				// Empty samples break the polyline; the next defined point starts a new segment
				// with MoveTo.
				if ((float)d.GetValue(i,2)==EmptyValue)
				{
					bUndef=true;
				}
				else
				{
					// Time divided by Discret gives the sample index, which is the pixel X. For
					// example, time 500 with Discret 2 and timeStart 100 gives x = 250 - 50 = 200
					// before scrolling.
					float f = (float)d.GetValue(i,2) / Document.Discret;
					x = (int)f - Arg0 + DrawArea.AutoScrollPosition.X;		// координата X
					y = (i-1)*3 + DrawArea.AutoScrollPosition.Y + 1;		// координата Y

					if (bUndef)
					{
						gdi32.MoveTo(x, y);
						bUndef = false;
					}
					else
					{
						gdi32.LineTo(x, y);
					}
				}
			}
			//
			// снимаем примененные инструменты рисования
			//
			gdi32.Dispose(g);
		}
			
		//
		// фильтр медиана
		//
		public void FilterMedian()
		{
			if (aqu == null) return;
			if (Document.selectionStart<0 && Document.selectionStop<0) return;
			// Only rows strictly inside the selection are filtered, so each row has neighbours at
			// i-1 and i+1. The guard returns only when both bounds are negative.
			for (int i=Document.selectionStart+1; i<Document.selectionStop; i++)
			{
                float f1 = (float)crv.GetValue(i-1,2);
				float f2 = (float)crv.GetValue(i,2);
				float f3 = (float)crv.GetValue(i+1,2);

				// A point is moved only when all three neighbours are defined and it is not
				// already their median.
				if (f1!=EmptyValue && f2!=EmptyValue && f3!=EmptyValue && f2 != Median(f1,f2,f3))
				{
					// предельный индекс вверх и вниз, в котором ведем поиск
					// максимума энергии АКШ. Радиус поиска = 3
					int mid = (int)((f2+f1+f3)/3/Document.Discret);
					mid = Document.aquLocalMaxIndex(aqu,i,mid) - 2;
					// установка кривой на найденный максимум
					crv.SetValue(mid * Document.Discret, i, 2);
				}
			}
		}

		//
		// стирание
		// 
		// 
		public void Clear()
		{
			if (aqu == null) return;
			if (Document.selectionStart<0 && Document.selectionStop<0) return;
			for (int i=Document.selectionStart; i<=Document.selectionStop; i++)
			{
				crv.SetValue(EmptyValue,i,2);
			}
		}

		private float Median(float v1, float v2, float v3)
		{
			if ((v1>=v2 && v1<=v3) || (v1>=v3 && v1<=v2)) return v1;
			if ((v2>=v3 && v2<=v1) || (v2<=v3 && v2>=v1)) return v2;
			return v3;
		}

		// 
		// общие функции
		//
		private void CopyValues(System.Array src,System.Array dst)
		{
			for ( int i=src.GetLowerBound(0); i<=src.GetUpperBound(0); i++ )
			{
				float el = (float)src.GetValue(i,2);
				dst.SetValue(el,i,2);
			}
		}

		//
		//	обработка перетаскивания
		//
		private void DrawArea_MouseMove(object sender, MouseEventArgs e)
		{
			if (aqu == null) return;

			// определяем индекс по Y
			int idx = (e.Y - DrawArea.AutoScrollPosition.Y) / 3 + 1;			// индекс вывода
			if (idx<aqu.GetLowerBound(0)) idx=aqu.GetLowerBound(0);
			if (idx>aqu.GetUpperBound(0)) idx=aqu.GetUpperBound(0);
			
			// определим X координату для самой ближней точки
			int Arg0 = Document.timeStart / Document.Discret - DrawArea.AutoScrollPosition.X;

			if (bDragging==0)
			{
				if ((float)crv.GetValue(idx,2) == EmptyValue) return;
				float f = (float)crv.GetValue(idx,2) / Document.Discret;
				int x_i = (int)f - Arg0;
				// The cross cursor shows within ±1 pixel of the curve; MouseClick uses that cursor
				// to decide whether a drag starts.
				if (e.X >= x_i-1 && e.X <= x_i+1)
					DrawArea.Cursor = Cursors.Cross;
				else
					DrawArea.Cursor = Cursors.Default;
				return;
			}

			// перетаскивание активировано

			if ( idx == idxStart ) return;	// больше одного y мувэйблов нет. Если мышь так и не сдвинулась с первоначальной точки - не о чем говорить

			float valStart = this[idxStart,2] / Document.Discret;
			// Converts the mouse X into the same sample-index scale as valStart.
			float valStop = Arg0 + e.X;

			// в зоне влияния линия тянется как резиновая

			for (int i=1; i<=crv.GetUpperBound(0); i++)
			{
				// Rows between the anchor and the current row are interpolated linearly and
				// snapped to the local peak. All other rows return to the backup, so earlier drag
				// positions leave no trace.
				if (i>=idx && i<=idxStart || i<=idx && i>=idxStart)
				{
					float f = (float)(i-idxStart) / (idx-idxStart);
					f = valStart + (valStop-valStart) * f;		// небольшой взвешеный захват
					// Writing through the indexer records crvPrev, so the ReDraw below can erase
					// the previous frame.
					this[i,2] = (Document.aquLocalMaxIndex(aqu,i,(int)f) - 2) * Document.Discret;
				}
				else
				{
					this[i,2] = (float)crvBackup.GetValue(i,2);
				}
			}

			// окончательная обработка перетаскивания

			Graphics g = DrawArea.CreateGraphics();
			this.ReDraw(g,DrawArea.ClientRectangle);
			g.Dispose();
		}

		private void DrawArea_MouseClick(object sender, MouseEventArgs e)
		{
			if (aqu == null) return;

			// определяем индекс по Y
			idxStart = (e.Y - DrawArea.AutoScrollPosition.Y) / 3 + 1;			// индекс вывода
			if (idxStart<aqu.GetLowerBound(0)) idxStart=aqu.GetLowerBound(0);
			if (idxStart>aqu.GetUpperBound(0)) idxStart=aqu.GetUpperBound(0);
			
			if(bDragging==0)
			{
				// не перетаскиваем. Взялись за распределитель?
				if ((float)crv.GetValue(idxStart,2) == EmptyValue)
					return;
				if (DrawArea.Cursor != Cursors.Cross)
					return;
				// будем перетаскивать
				CopyValues(crv,crvBackup);
				bDragging = 1;
				return;
			}

			// перетаскивание уже в процессе. Принят новый вариант кривой
			if (bDragging==1 && (e.Button== MouseButtons.Left))
			{
				// A left click commits the current shape as the new backup and keeps dragging from
				// a new anchor.
				CopyValues(crv,crvBackup);
				bDragging = 1;
				Document.CalculateDT();
				Document.DrawCommandResult();
			}

			// перетаскивание уже в процессе. Кулик налево пошел
			if (bDragging==1 && (e.Button== MouseButtons.Right))
			{
				// A right click restores the backup and ends the drag.
				CopyValues(crvBackup,crv);
				bDragging = 0;
				DrawArea.Cursor = Cursors.Default;
				DrawArea.Invalidate(true);
			}
		}

		private void DrawArea_MouseLeave(object sender, EventArgs e)
		{
			// Leaving the area cancels the drag the same way a right click does.
			if (bDragging==1) 
			{
				CopyValues(crvBackup,crv);
				bDragging = 0;
				DrawArea.Cursor = Cursors.Default;
				DrawArea.Invalidate(true);
			}
		}
	}
}

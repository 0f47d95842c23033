// Панель шкалы или трассы, которая следует за прокруткой волнового поля (panel1, panel2) без своих
// полос прокрутки. .NET двигает AutoScrollPosition такой панели, а Mono - только панели с видимой
// полосой прокрутки, поэтому здесь панель хранит смещение сама.
using System.Drawing;
using System.Windows.Forms;

namespace AqousticExplorer
{
	public class ScrollFollowPanel : Panel
	{
		private Point offset;

		/// <summary>
		/// Как у ScrollableControl: задается положительными значениями, читается отрицательными.
		/// Смещение хранится как задано, без ограничения: его берут из положения panel1, panel2.
		/// </summary>
		public new Point AutoScrollPosition
		{
			get
			{
				return new Point(-this.offset.X, -this.offset.Y);
			}
			set
			{
				this.offset = value;
				// .NET двигает и саму панель: так смещение видят и чтения через ScrollableControl.
				base.AutoScrollPosition = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// ScrollableControl.AutoScrollPosition в Mono читает DisplayRectangle: так смещение видит и
		/// DrawTrassa, получающая панель как ScrollableControl.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				return new Rectangle(this.AutoScrollPosition, base.DisplayRectangle.Size);
			}
		}
	}
}

// Заглушка ОПИУМа: объект приложения с активным документом.
using System;
using System.Runtime.InteropServices;

namespace OpiumStandIn
{
	public class OpiumApplication : OpiumLib.IApplication
	{
		private OpiumDocument document;

		/// <summary>
		/// document - активный документ; null, когда ни один документ не открыт.
		/// </summary>
		public OpiumApplication(OpiumDocument document)
		{
			this.document = document;
		}

		public int Visible { get; set; }

		public object ActiveDocument
		{
			get
			{
				if (this.document == null)
					throw new COMException("Нет активного документа", unchecked((int)0x80004005));
				return this.document;
			}
		}

		public void Beep()
		{
			Console.Write('\a');
		}
	}
}

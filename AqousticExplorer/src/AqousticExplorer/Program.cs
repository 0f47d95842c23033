using System;
using System.Windows.Forms;

namespace AqousticExplorer
{
	static class Program
	{
		/// <summary>
		/// Точка входа приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			MainDoc form = new MainDoc();
			// без ОПИУМа или его документа программа завершается на сообщении конструктора
			if (form.opiumdoc != null)
				Application.Run(form);
		}
	}
}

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
			Application.Run(new MainDoc());
		}
	}
}

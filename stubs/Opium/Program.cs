// Заглушка ОПИУМа (программы-хозяина): запускает AqousticExplorer в своем процессе и отдает ему
// документ, прочитанный из текстового файла, вместо COM-сервера ОПИУМа.
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

namespace OpiumStandIn
{
	public static class Program
	{
		/// <summary>
		/// Приложение, которому уходят вызовы OpiumLib.Application; null - ОПИУМ не установлен.
		/// </summary>
		internal static OpiumApplication Running;
		private static bool registered;

		/// <summary>
		/// Делает application тем, что получит программа из new OpiumLib.Application(). В Mono нет
		/// COM: класс с ComImport создается через .NET Remoting, и его вызовы приходят в канал
		/// InProcessChannel. Канал регистрируется один раз; повторный вызов меняет приложение.
		/// </summary>
		public static void Register(OpiumApplication application)
		{
			Running = application;
			if (registered)
				return;
			ChannelServices.RegisterChannel(new InProcessChannel(), false);
			RemotingConfiguration.RegisterWellKnownClientType(typeof(OpiumLib.ApplicationClass), InProcessChannel.Scheme + ":Application");
			registered = true;
		}

		/// <summary>
		/// OpiumStandIn.exe [файл документа]: без файла в ОПИУМе не открыт ни один документ.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			Register(new OpiumApplication(args.Length > 0 ? OpiumDocument.Open(args[0]) : null));
			// Программа работает в своей папке, как при запуске ярлыком Windows: там ее справка.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			int code = AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AqousticExplorer.exe"));
			// Mono 6.8 падает при выходе, пока жив прокси ApplicationClass.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			return code;
		}
	}
}

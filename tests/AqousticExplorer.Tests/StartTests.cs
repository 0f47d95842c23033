using System.Windows.Forms;
using OpiumStandIn;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartConnectsToOpiumAndTakesItsActiveDocument()
		{
			OpiumDocument doc = TestDocument.Open(3);
			OpiumApplication opium = new OpiumApplication(doc);
			// From here on, new OpiumLib.Application() in the program reaches this object through
			// the in-process channel.
			OpiumStandIn.Program.Register(opium);
			Ui.Answer();
			using (MainDoc form = new MainDoc())
			{
				Assert.Empty(Ui.Messages);
				// The call goes through the in-process channel and returns the very document
				// object.
				Assert.Same(doc, form.opiumdoc);
				// On start the program sets the host's Visible to 1.
				Assert.Equal(1, opium.Visible);
			}
		}

		[Fact]
		public void WithoutHostTheProgramSaysOpiumMustBeInstalled()
		{
			// With no host the channel throws the class-not-registered COMException, which the
			// program reports as this message.
			OpiumStandIn.Program.Register(null);
			Ui.Answer();
			using (MainDoc form = new MainDoc())
			{
				Assert.Equal(new[] { "Для работы программы на компьютере должен быть установлен ОПИУМ" }, Ui.Messages);
				Assert.Null(form.opiumdoc);
			}
		}

		[Fact]
		public void WithoutOpenDocumentTheProgramSaysSo()
		{
			// The host's ActiveDocument throws when no document is open, and the program shows its
			// own message.
			OpiumStandIn.Program.Register(new OpiumApplication(null));
			Ui.Answer();
			using (MainDoc form = new MainDoc())
			{
				Assert.Equal(new[] { "В ОПИУМе не открыт ни один документ!" }, Ui.Messages);
				Assert.Null(form.opiumdoc);
			}

			// the program ends on that message: a window it left open is closed after a second
			bool left = false;
			// A one-second timer records whether any window is still open and closes it. This
			// keeps the entry point from blocking the test if it shows a form.
			Timer close = new Timer { Interval = 1000 };
			close.Tick += (s, e) =>
			{
				close.Stop();
				left = Application.OpenForms.Count > 0;
				if (left)
					Application.OpenForms[0].Close();
			};
			close.Start();
			Ui.Answer();
			// Runs the program's Main through reflection; the null argument list means Main is
			// expected to take no parameters.
			typeof(MainDoc).Assembly.EntryPoint.Invoke(null, null);
			close.Dispose();
			Assert.Equal(new[] { "В ОПИУМе не открыт ни один документ!" }, Ui.Messages);
			// The entry point must have returned before the timer fired with no window left open.
			Assert.False(left);
		}
	}
}

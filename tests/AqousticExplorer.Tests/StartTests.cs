using System.Windows.Forms;
using OpiumStandIn;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class StartTests
	{
		[Fact]
		public void WithoutHostTheProgramSaysOpiumMustBeInstalled()
		{
			Program.Register(null);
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
			Program.Register(new OpiumApplication(null));
			Ui.Answer();
			using (MainDoc form = new MainDoc())
			{
				Assert.Equal(new[] { "В ОПИУМе не открыт ни один документ!" }, Ui.Messages);
				Assert.Null(form.opiumdoc);
			}
		}
	}
}

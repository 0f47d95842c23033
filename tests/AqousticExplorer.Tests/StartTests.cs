using System.Windows.Forms;
using Xunit;

namespace AqousticExplorer.Tests
{
	public class StartTests
	{
		[Fact]
		public void WithoutHostTheProgramSaysOpiumMustBeInstalled()
		{
			Ui.Answer();
			using (MainDoc form = new MainDoc())
			{
				Assert.Equal(new[] { "Для работы программы на компьютере должен быть установлен ОПИУМ" }, Ui.Messages);
				Assert.Null(form.opiumdoc);
			}
		}
	}
}

namespace AqousticExplorer.Properties
{
	/// <summary>
	/// Доступ к ресурсам программы (значки пунктов меню) из Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("AqousticExplorer.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap Icon_Open
		{
			get
			{
				return (System.Drawing.Bitmap)ResourceManager.GetObject("Icon_Open");
			}
		}

		internal static System.Drawing.Bitmap Icon_Save
		{
			get
			{
				return (System.Drawing.Bitmap)ResourceManager.GetObject("Icon_Save");
			}
		}
	}
}

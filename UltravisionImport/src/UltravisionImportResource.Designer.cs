using System.Drawing;
using System.Resources;

namespace UltravisionImport
{
	internal class UltravisionImportResource
	{
		private static ResourceManager _ResourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (_ResourceManager == null)
				{
					_ResourceManager = new ResourceManager("UltravisionImport.UltravisionImportResource", typeof(UltravisionImportResource).Assembly);
				}
				return _ResourceManager;
			}
		}

		internal static Bitmap ZennoRiaImportIcon
		{
			get { return (Bitmap)ResourceManager.GetObject("ZennoRiaImportIcon"); }
		}
	}
}

/*
 * Loads the two link-button bitmaps by name from the assembly's embedded AppUi.ImageResources
 * resource set, through one ResourceManager created on first use and shared by both getters.
 */
using System.Drawing;
using System.Resources;

namespace AppUi {
	/// <summary>
	/// The images of the two link buttons.
	/// </summary>
	internal class ImageResources {
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager {
			get {
				if(resourceMan == null) {
					resourceMan = new ResourceManager("AppUi.ImageResources", typeof(ImageResources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static Bitmap GetLinkHelp() {
			return (Bitmap)ResourceManager.GetObject("LinkHelp");
		}

		internal static Bitmap GetHelpPic() {
			return (Bitmap)ResourceManager.GetObject("HelpPic");
		}
	}
}

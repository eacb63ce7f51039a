using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace App
{	
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	[CompilerGenerated]
	internal class ImageResources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ImageResources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("App.ImageResources", typeof(ImageResources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap GetBitmap()
		{
			return (Bitmap)ResourceManager.GetObject(TextResources.StringTable.Text226(), resourceCulture);
		}

		internal static Bitmap GetSecondaryBitmap()
		{
			return (Bitmap)ResourceManager.GetObject(TextResources.StringTable.Text227(), resourceCulture);
		}
	}
}

using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace App
{	
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
	internal sealed class AppSettings2 : ApplicationSettingsBase
	{
		public static AppSettings2 Instance()
		{
			return defaultInstance;
		}

		private static AppSettings2 defaultInstance = (AppSettings2)SettingsBase.Synchronized(new AppSettings2());
	}
}

using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace App
{	
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
	internal sealed class AppSettings : ApplicationSettingsBase
	{
		public static AppSettings Instance()
		{
			return defaultInstance;
		}

		private static AppSettings defaultInstance = (AppSettings)SettingsBase.Synchronized(new AppSettings());
	}
}

using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace Pandora_Monitor.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		public Settings()
		{
		}

		public static Settings Default
		{
			get
			{
				return Settings.defaultInstance;
			}
		}

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("https://norredex.example/pandora/api_monitor/")]
		public string api_url
		{
			get
			{
				return (string)this["api_url"];
			}
		}

		private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
	}
}

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Pandora_Monitor.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Pandora_Monitor.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal static Bitmap apple_touch_favicon3
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("apple-touch-favicon3", Resources.resourceCulture);
			}
		}

		internal static Bitmap apple_touch_icon3
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("apple-touch-icon3", Resources.resourceCulture);
			}
		}

		internal static Bitmap background_header
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("background_header", Resources.resourceCulture);
			}
		}

		internal static Bitmap connect
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("connect", Resources.resourceCulture);
			}
		}

		internal static Bitmap cover_720x96
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("cover_720x96", Resources.resourceCulture);
			}
		}

		internal static Bitmap diskette
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("diskette", Resources.resourceCulture);
			}
		}

		internal static Bitmap favicon
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("favicon", Resources.resourceCulture);
			}
		}

		internal static Bitmap full_logo_trasparent
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("full_logo_trasparent", Resources.resourceCulture);
			}
		}

		internal static Bitmap loading
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("loading", Resources.resourceCulture);
			}
		}

		internal static Bitmap pandora_off_logo
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("pandora_off_logo", Resources.resourceCulture);
			}
		}

		internal static Bitmap settings
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("settings", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_alarm_closed
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_alarm_closed", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_alarm_open
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_alarm_open", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_battery
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_battery", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_engine
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_engine", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_engine_off
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_engine_off", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_engine_off1
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_engine_off1", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_engine_rotated
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_engine_rotated", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_fuel
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_fuel", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_heater
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_heater", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_heater_off
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_heater_off", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_heater_on
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_heater_on", Resources.resourceCulture);
			}
		}

		internal static Bitmap status_temp
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("status_temp", Resources.resourceCulture);
			}
		}

		internal static Bitmap sync
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("sync", Resources.resourceCulture);
			}
		}

		internal static byte[] Zekton
		{
			get
			{
				return (byte[])Resources.ResourceManager.GetObject("Zekton", Resources.resourceCulture);
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}

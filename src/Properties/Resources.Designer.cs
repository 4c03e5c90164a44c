using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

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
				bool flag = object.ReferenceEquals(Resources.resourceMan, null);
				if (flag)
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
				object @object = Resources.ResourceManager.GetObject("apple-touch-favicon3", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap apple_touch_icon3
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("apple-touch-icon3", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap background_header
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("background_header", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap connect
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("connect", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap cover_720x96
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("cover_720x96", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap diskette
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("diskette", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap favicon
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("favicon", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap full_logo_trasparent
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("full_logo_trasparent", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap loading
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("loading", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap pandora_off_logo
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("pandora_off_logo", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap settings
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("settings", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_alarm_closed
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_alarm_closed", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_alarm_open
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_alarm_open", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_battery
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_battery", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_engine
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_engine", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_engine_off
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_engine_off", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_engine_off1
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_engine_off1", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_engine_rotated
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_engine_rotated", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_fuel
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_fuel", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_heater
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_heater", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_heater_off
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_heater_off", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_heater_on
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_heater_on", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap status_temp
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("status_temp", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap sync
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("sync", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static byte[] Zekton
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("Zekton", Resources.resourceCulture);
				return (byte[])@object;
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}

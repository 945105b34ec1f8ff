using System.Reflection;
using System.Resources;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager? resourceMan;

		private static CultureInfo? resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager(KKRUKGYQPI.SEQUGERPPM(13671), typeof(Resources).Assembly);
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

		internal static Bitmap Telvodex2CardIcon
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(KKRUKGYQPI.SEQUGERPPM(13450), resourceCulture);
			}
		}

		internal static Bitmap Telvodex2CardsIcon
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(KKRUKGYQPI.SEQUGERPPM(13497), resourceCulture);
			}
		}

		internal static string Telvodex2CardType
		{
			get
			{
				return ResourceManager.GetString(KKRUKGYQPI.SEQUGERPPM(13512), resourceCulture);
			}
		}

		internal static string Telvodex2FirmwareFileFilter
		{
			get
			{
				return ResourceManager.GetString(KKRUKGYQPI.SEQUGERPPM(13530), resourceCulture);
			}
		}

		internal static string Telvodex2FirmwareFolder
		{
			get
			{
				return ResourceManager.GetString(KKRUKGYQPI.SEQUGERPPM(13538), resourceCulture);
			}
		}

		internal static string ErrorMsg_CardCantBeConnected
		{
			get
			{
				return ResourceManager.GetString(KKRUKGYQPI.SEQUGERPPM(13558), resourceCulture);
			}
		}

		internal static string EthernetAdapter1
		{
			get
			{
				return ResourceManager.GetString(KKRUKGYQPI.SEQUGERPPM(14099), resourceCulture);
			}
		}

		internal static string EthernetAdapter2
		{
			get
			{
				return ResourceManager.GetString(KKRUKGYQPI.SEQUGERPPM(14112), resourceCulture);
			}
		}

		internal Resources()
		{
		}
	}
}

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode]
internal class Resources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager(EncodedStrings.Get(6936), typeof(Resources).Assembly);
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

	internal static string ActionCategoryDataLogs => ResourceManager.GetString(EncodedStrings.Get(6704), resourceCulture);

	internal static Bitmap TelvoDexCardIcon => (Bitmap)ResourceManager.GetObject(EncodedStrings.Get(6550), resourceCulture);

	internal static Bitmap TelvoDexCardsIcon => (Bitmap)ResourceManager.GetObject(EncodedStrings.Get(4902), resourceCulture);

	internal static string TelvoDexCardType => ResourceManager.GetString(EncodedStrings.Get(4867), resourceCulture);

	internal static string TelvoDexFirmwareFileFilter => ResourceManager.GetString(EncodedStrings.Get(4848), resourceCulture);

	internal static string TelvoDexFirmwareFolder => ResourceManager.GetString(EncodedStrings.Get(4810), resourceCulture);

	internal static Bitmap DataLogsCategoryIcon => (Bitmap)ResourceManager.GetObject(EncodedStrings.Get(4779), resourceCulture);

	internal static string ErrorMsg_CardCantBeConnected => ResourceManager.GetString(EncodedStrings.Get(4752), resourceCulture);

	internal static string ErrorMsg_CardRefuseConnection => ResourceManager.GetString(EncodedStrings.Get(4733), resourceCulture);

	internal static string ErrorMsg_RequestTimeout => ResourceManager.GetString(EncodedStrings.Get(4699), resourceCulture);

	internal static string EthernetAdapter1 => ResourceManager.GetString(EncodedStrings.Get(4675), resourceCulture);

	internal static string EthernetAdapter2 => ResourceManager.GetString(EncodedStrings.Get(4655), resourceCulture);

	internal Resources()
	{
	}
}

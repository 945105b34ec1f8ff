using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;

[CompilerGenerated]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
				resourceMan = new ResourceManager(global::StringTable.Get(27085), typeof(Resources).Assembly);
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

	internal static string Disabled => ResourceManager.GetString(global::StringTable.Get(26811), resourceCulture);

	internal static string Enabled => ResourceManager.GetString(global::StringTable.Get(27464), resourceCulture);

	internal static string ErrorMsg_CardCantBeConnected => ResourceManager.GetString(global::StringTable.Get(27472), resourceCulture);

	internal static string ErrorMsg_CardRefuseConnection => ResourceManager.GetString(global::StringTable.Get(27507), resourceCulture);

	internal static string ErrorMsg_RequestTimeout => ResourceManager.GetString(global::StringTable.Get(27533), resourceCulture);

	internal static string InexistantFiremwareFile => ResourceManager.GetString(global::StringTable.Get(27557), resourceCulture);

	internal static string InvalidFirmwareFile => ResourceManager.GetString(global::StringTable.Get(28299), resourceCulture);

	internal static string OperatingModeIncompatible => ResourceManager.GetString("OperatingModeIncompatible", resourceCulture);

	internal static string TypeNotSupported => ResourceManager.GetString("TypeNotSupported", resourceCulture);

	internal static string Linked => ResourceManager.GetString(global::StringTable.Get(24847), resourceCulture);

	internal static string Locked => ResourceManager.GetString(global::StringTable.Get(24884), resourceCulture);

	internal static string No => ResourceManager.GetString(global::StringTable.Get(24893), resourceCulture);

	internal static string NotAvailable => ResourceManager.GetString(global::StringTable.Get(24898), resourceCulture);

	internal static string NotLinked => ResourceManager.GetString(global::StringTable.Get(24909), resourceCulture);

	internal static string NotOk => ResourceManager.GetString(global::StringTable.Get(24923), resourceCulture);

	internal static string NotPaired => ResourceManager.GetString(global::StringTable.Get(24925), resourceCulture);

	internal static string NotSynchronized => ResourceManager.GetString(global::StringTable.Get(24948), resourceCulture);

	internal static string NTPServer => ResourceManager.GetString(global::StringTable.Get(24988), resourceCulture);

	internal static string NTPSynchronization => ResourceManager.GetString(global::StringTable.Get(25010), resourceCulture);

	internal static string Ok => ResourceManager.GetString(global::StringTable.Get(25031), resourceCulture);

	internal static string PTPDomain => ResourceManager.GetString(global::StringTable.Get(25064), resourceCulture);

	internal static string PtpMaster => ResourceManager.GetString(global::StringTable.Get(24603), resourceCulture);

	internal static string PtpOffsetFormat => ResourceManager.GetString(global::StringTable.Get(24634), resourceCulture);

	internal static string PtpSlave => ResourceManager.GetString(global::StringTable.Get(24668), resourceCulture);

	internal static string PTPSynchronization => ResourceManager.GetString(global::StringTable.Get(24704), resourceCulture);

	internal static Bitmap Reboot => (Bitmap)ResourceManager.GetObject(global::StringTable.Get(24755), resourceCulture);

	internal static string RedboxFirmwareFileFilter => ResourceManager.GetString(global::StringTable.Get(24791), resourceCulture);

	internal static string RedboxFirmwareFolder => ResourceManager.GetString(global::StringTable.Get(25363), resourceCulture);

	internal static Bitmap RedboxModulesIcon => (Bitmap)ResourceManager.GetObject(global::StringTable.Get(25452), resourceCulture);

	internal static string RedboxModulesText => ResourceManager.GetString(global::StringTable.Get(25912), resourceCulture);

	internal static string RedboxSynchronization => ResourceManager.GetString(global::StringTable.Get(25638), resourceCulture);

	internal static string Synchronized => ResourceManager.GetString(global::StringTable.Get(26370), resourceCulture);

	internal static string Unlocked => ResourceManager.GetString(global::StringTable.Get(26381), resourceCulture);

	internal static string UpdateTime => ResourceManager.GetString(global::StringTable.Get(26171), resourceCulture);

	internal static string UpdateTimeNotUpdatedYet => ResourceManager.GetString(global::StringTable.Get(26176), resourceCulture);

	internal static Bitmap XmsiModulesIcon => (Bitmap)ResourceManager.GetObject(global::StringTable.Get(26200), resourceCulture);

	internal static string XmsiModulesText => ResourceManager.GetString(global::StringTable.Get(26216), resourceCulture);

	internal static Bitmap XstatModulesIcon => (Bitmap)ResourceManager.GetObject(global::StringTable.Get(26232), resourceCulture);

	internal static string XstatModulesText => ResourceManager.GetString(global::StringTable.Get(26255), resourceCulture);

	internal static Bitmap XtranModulesIcon => (Bitmap)ResourceManager.GetObject(global::StringTable.Get(26270), resourceCulture);

	internal static string XtranModulesText => ResourceManager.GetString(global::StringTable.Get(26285), resourceCulture);

	internal static string Yes => ResourceManager.GetString(global::StringTable.Get(26308), resourceCulture);

	internal Resources()
	{
	}
}

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.Properties
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (Resources.resourceMan == null)
          Resources.resourceMan = new ResourceManager(global::EmbeddedStringTable.Get(6618), typeof (Resources).Assembly);
        return Resources.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get => Resources.resourceCulture;
      set => Resources.resourceCulture = value;
    }

    internal static string TelvoDexCardVersions_ComponentId_AddOn => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(6713), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_Applications => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(6811), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_BaseSystem => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(6833), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_BootLoader => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(6849), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_TelvoDexBoardAssembly => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(6926), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_TelvoDexBoardPcb => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(7022), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_TelvoDexHardware => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(7044), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_IocRBaseBoardAssembly => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(7130), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_IocRBaseBoardPcb => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(7143), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_IocRHardware => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(5177), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_IocRPiggyBackAssembly => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(5199), Resources.resourceCulture);

    internal static string TelvoDexCardVersions_ComponentId_IocRPiggyBackPcb => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(5411), Resources.resourceCulture);

    internal static string TelvoDexIpConfiguration_InterfaceName_TelvoDex => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(5493), Resources.resourceCulture);

    internal static string TelvoDexIpConfiguration_InterfaceName_IocR => Resources.ResourceManager.GetString(global::EmbeddedStringTable.Get(5518), Resources.resourceCulture);
  }
}

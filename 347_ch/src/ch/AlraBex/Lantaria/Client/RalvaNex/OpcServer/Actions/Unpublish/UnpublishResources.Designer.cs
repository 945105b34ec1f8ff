using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Unpublish
{
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [DebuggerNonUserCode]
  [CompilerGenerated]
  internal class UnpublishResources
  {
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal UnpublishResources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          ResourceManager temp = new ResourceManager("ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Unpublish.UnpublishResources", typeof(UnpublishResources).Assembly);
          resourceMan = temp;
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

    internal static System.Drawing.Bitmap DescriptorIcon => (System.Drawing.Bitmap)ResourceManager.GetObject("DescriptorIcon", resourceCulture);

    internal static string DescriptorText => ResourceManager.GetString("DescriptorText", resourceCulture);

    internal static string ServerUnpublishingErrorTitle => ResourceManager.GetString("ServerUnpublishingErrorTitle", resourceCulture);

    internal static string ServerUnpublishingGeneralErrorMessage => ResourceManager.GetString("ServerUnpublishingGeneralErrorMessage", resourceCulture);

    internal static string ServerUnpublishingRemoteErrorMessage => ResourceManager.GetString("ServerUnpublishingRemoteErrorMessage", resourceCulture);

    internal static string ServerUnpublishingServerAlreadyPublished => ResourceManager.GetString("ServerUnpublishingServerAlreadyPublished", resourceCulture);

    internal static string ServerUnpublishingSuccessMessage => ResourceManager.GetString("ServerUnpublishingSuccessMessage", resourceCulture);

    internal static string ServerUnpublishingSuccessTitle => ResourceManager.GetString("ServerUnpublishingSuccessTitle", resourceCulture);

    internal static string UnpublishActionMessage => ResourceManager.GetString("UnpublishActionMessage", resourceCulture);

    internal static string UnpublishActionTitle => ResourceManager.GetString("UnpublishActionTitle", resourceCulture);
  }
}

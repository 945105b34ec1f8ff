using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Publish
{
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [DebuggerNonUserCode]
  [CompilerGenerated]
  internal class PublishResources
  {
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal PublishResources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          ResourceManager temp = new ResourceManager("ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Publish.PublishResources", typeof(PublishResources).Assembly);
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

    internal static string PublishActionMessage => ResourceManager.GetString("PublishActionMessage", resourceCulture);

    internal static string PublishActionTitle => ResourceManager.GetString("PublishActionTitle", resourceCulture);

    internal static string ServerPublishingErrorTitle => ResourceManager.GetString("ServerPublishingErrorTitle", resourceCulture);

    internal static string ServerPublishingFileNotFoundErrorMessage => ResourceManager.GetString("ServerPublishingFileNotFoundErrorMessage", resourceCulture);

    internal static string ServerPublishingGeneralErrorMessage => ResourceManager.GetString("ServerPublishingGeneralErrorMessage", resourceCulture);

    internal static string ServerPublishingRemoteErrorMessage => ResourceManager.GetString("ServerPublishingRemoteErrorMessage", resourceCulture);

    internal static string ServerPublishingServerAlreadyPublished => ResourceManager.GetString("ServerPublishingServerAlreadyPublished", resourceCulture);

    internal static string ServerPublishingSuccessMessage => ResourceManager.GetString("ServerPublishingSuccessMessage", resourceCulture);

    internal static string ServerPublishingSuccessTitle => ResourceManager.GetString("ServerPublishingSuccessTitle", resourceCulture);
  }
}

/*
 * Hooks the OPC server configuration type into the configurator's package loading. Loader answers
 * the ILoader calls mostly with no action, null or Unknown. It reads a content definition from an
 * embedded resource. Its Load registers an OpcServerAlternativeConfigurationType with
 * AlternativeConfigurationTypeProvider. That type supplies the display name and the file dialog
 * filter and extension for opcscfg files, and creates or recognises OpcServerConfiguration roots.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer
{
  public class Loader : ILoader
  {
    #region ILoader implementation

    public PackageIdentifier Package
    {
      get
      {
        return PackageIdentifier.Unknown;
      }
    }

    public XmlDocument GetContentDefinition()
    {
      // The resource name is built from the runtime type's namespace plus a fixed suffix, and the
      // stream is disposed once the document has loaded.
      using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(GetType().Namespace + ".Configurator.Configuration.contentDefinition.xml"))
      {
        if (stream != null)
        {
          var xmlDoc = new XmlDocument();
          xmlDoc.Load(stream);
          return xmlDoc;
        }
        // Returned when no resource of that name is embedded in the executing assembly.
        return null;
      }
    }

    public void RegisterGraphNodeBuilders()
    {

    }

    public void RegisterTreeNodeBuilders()
    {

    }

    public void Load()
    {
      // Registering this type is the only effect of Load.
      AlternativeConfigurationTypeProvider.AddType(new OpcServerAlternativeConfigurationType());
    }

    public IPackageConfiguratorCore CreatePackageConfiguratorCore()
    {
      // No core or GUI object is provided; callers receive null.
      return null;
    }

    public IPackageConfiguratorGui CreatePackageConfiguratorGui()
    {
      return null;
    }

    #endregion
  }

  class OpcServerAlternativeConfigurationType : IAlternativeConfigurationType
  {
    #region IAlternativeConfigurationType Members

    /// <summary>
    /// File extension of the configuration.
    /// </summary>
    public const string FILE_EXTENSION = "opcscfg";

    /// <summary>
    /// Configuration type name.
    /// </summary>
    public string Name
    {
      get
      {
        return Properties.Resources.ConfigurationTypeName;
      }
    }

    /// <summary>
    /// Extension filter wrapped in a string.
    /// </summary>
    public string FileDialogFilter
    {
      get
      {
        // Builds a "description|pattern" filter: a resource name "OPC files" gives "OPC
        // files|*.opcscfg".
        return String.Format("{0}|*." + FILE_EXTENSION + "", Properties.Resources.FileDialogFilterName);
      }
    }
    
    /// <summary>
    /// Default extension for file dialog.
    /// </summary>
    public string FileDialogDefaultExt
    {
      get
      {
        return FILE_EXTENSION;
      }
    }

    /// <summary>
    /// Configuration root type of a Server.
    /// </summary>
    public Type ConfigurationRootType
    {
      get
      {
        return typeof(OpcServerConfiguration);
      }
    }

    public IConfigurationRootNode CreateConfiguration()
    {
      return new OpcServerConfiguration();
    }

    public bool IsAlternativeConfigurationType(IConfigurationRootNode configuration)
    {
      // A plain type test, so subclasses of OpcServerConfiguration are recognised too.
      return configuration is OpcServerConfiguration;
    }

    #endregion
  }
}

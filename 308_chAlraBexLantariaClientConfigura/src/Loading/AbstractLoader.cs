/*
 * Base for package loaders in which every hook has a do-nothing default: the registration methods
 * and Load are empty, and both factory methods return null. A subclass therefore overrides only
 * Package, GetContentDefinition and the hooks it needs. The protected helper reads an embedded XML
 * resource from a given assembly into an XmlDocument.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Loading
{
    public abstract class AbstractLoader : ILoader
    {

        public abstract PackageIdentifier Package { get; }

        public abstract XmlDocument GetContentDefinition();

        /// <inheritdoc />
        public virtual void RegisterGraphNodeBuilders() { }

        /// <inheritdoc />
        public virtual void RegisterTreeNodeBuilders() { }

        public virtual void Load() { }


        public virtual IPackageConfiguratorCore CreatePackageConfiguratorCore()
        {
            return null;
        }

        public virtual IPackageConfiguratorGui CreatePackageConfiguratorGui()
        {
            return null;
        }

        /// <summary>
        /// Returns null when the assembly has no resource with exactly this name, while malformed
        /// XML makes Load throw instead. The stream is disposed on either path.
        /// </summary>
        protected XmlDocument GetContentDefinition(Assembly callingAssembly, string resourceName)
        {
            using (Stream xmlStream = callingAssembly.GetManifestResourceStream(resourceName))
            {
                if (xmlStream != null)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(xmlStream);
                    return xmlDocument;
                }
                return null;
            }
        }
    }
}

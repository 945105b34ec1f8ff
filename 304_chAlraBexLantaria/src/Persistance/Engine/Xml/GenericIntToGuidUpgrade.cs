/*
 * Abstract upgrade that rewrites integer ids as Guids. It converts the Id attribute of every
 * Snapshot element and the UpdatedEntityRefId attribute of every UpdatedEntityRef element. Both
 * use IntegerToGuidHelper.ConvertToGuid keyed by the RootNodeName that a subclass provides. The
 * work happens on an XmlDocument made from the source, which is converted back to an XDocument at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;
using NLog;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    /// <summary>
    /// Convert the Integer Id of element to a Guid.
    /// </summary>
    public abstract class GenericIntToGuidUpgrade : IPackageUpgrade
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Engine");

        public abstract string RootNodeName { get;protected set; }

        public abstract string RootNodeType { get;protected set; }

        public Version FromVersion { get; }

        public Version ToVersion { get; }

        public PackageIdentifier PackageIdentifier { get; }

        public List<Tuple<PackageIdentifier, Version>> Prerequisites { get; }

        /// <summary>
        /// The values are stored as given, with no null checks. PersistanceUpgradeManager's sort
        /// may later add entries to the prerequisites list.
        /// </summary>
        protected GenericIntToGuidUpgrade(Version fromVersion, Version toVersion, PackageIdentifier packageIdentifier, List<Tuple<PackageIdentifier, Version>> prerequisites)
        {
            FromVersion = fromVersion;
            ToVersion = toVersion;
            PackageIdentifier = packageIdentifier;
            Prerequisites = prerequisites;
        }

        public virtual XDocument Execute(XDocument source)
        {
            _logger.Information($"Converting integer to Guid for elements in a 'Snapshot' node. [From:{FromVersion} To:{ToVersion}] ({PackageIdentifier.Name} {PackageIdentifier.Identifier})");

            var document = source.ToXmlDocument();

            // GetElementsByTagName matches Snapshot elements at any depth, not only under the
            // root.
            var elementForReference = document.GetElementsByTagName("Snapshot");
            foreach (var element in elementForReference)
            {
                var xmlElement = (XmlElement)element;
                var idAttribute = xmlElement.Attributes.GetNamedItem("Id");
                int oldId;
                // Values that do not parse as an int, such as an id already turned into a Guid,
                // are left as they are. Running the step twice therefore leaves converted ids
                // alone.
                if (idAttribute != null && int.TryParse(idAttribute.Value, out oldId))
                {
                    // Entity ids and the references to them go through the same helper and
                    // RootNodeName, so Id "5" and UpdatedEntityRefId "5" both become
                    // ConvertToGuid(RootNodeName, 5) and still match.
                    idAttribute.Value = IntegerToGuidHelper.ConvertToGuid(RootNodeName, oldId).ToString();
                }
            }

            var updatedElementReference = document.GetElementsByTagName("UpdatedEntityRef");
            foreach (var element in updatedElementReference)
            {
                var xmlElement = (XmlElement)element;
                var updatedId = xmlElement.Attributes.GetNamedItem("UpdatedEntityRefId");
                int oldId;
                if (updatedId != null && int.TryParse(updatedId.Value, out oldId))
                {
                    updatedId.Value = IntegerToGuidHelper.ConvertToGuid(RootNodeName, oldId).ToString();
                }
            }
            // The edits were made on the XmlDocument, so this converted copy is what carries them.
            return document.ToXDocument();
        }

        public override string ToString()
        {
            return $"Converting integer to Guid for elements in a 'Snapshot' node. [From:{FromVersion} To:{ToVersion}] ({PackageIdentifier.Name} {PackageIdentifier.Identifier})";
        }
    }
}

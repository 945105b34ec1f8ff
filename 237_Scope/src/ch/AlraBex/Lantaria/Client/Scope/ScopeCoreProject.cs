using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public class ScopeCoreProject : CoreProjectBase
    {
        private const string XMLELEMENT_PROJECT = "ScopeProject";

        private const string XMLELEMENT_DATAINTERFACES = "DataInterfaces";

        private const string XMLELEMENT_DATAINTERFACE_ITEM = "Item";

        private static readonly Version _version = new Version(1, 0);

        private static readonly List<IFileVersionConverter> _fileVersionConverters = new List<IFileVersionConverter>();

        public static Version ProjectFileVersion => _version;

        public static IEnumerable<IFileVersionConverter> FileVersionConverters => _fileVersionConverters;

        public ScopeCoreProject()
            : this(string.Empty)
        {
        }

        public ScopeCoreProject(string projectName)
            : base(projectName)
        {
        }

        public override void Serialize(Stream stream)
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
                Encoding = System.Text.Encoding.UTF8
            };

            using (var xmlWriter = XmlWriter.Create(stream, settings))
            {
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement(XMLELEMENT_PROJECT);

                xmlWriter.WriteStartElement(XMLELEMENT_DATAINTERFACES);
                foreach (var dataInterface in DataInterfaces)
                {
                    xmlWriter.WriteStartElement(XMLELEMENT_DATAINTERFACE_ITEM);
                    dataInterface.WriteXml(xmlWriter, FileName);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();
            }

            IsModified = false;
        }

        public override void Deserialize(Stream stream, string projectPath)
        {
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };

            using (var xmlReader = XmlReader.Create(stream, settings, projectPath))
            {
                xmlReader.Read();

                if (xmlReader.LocalName != XMLELEMENT_PROJECT)
                {
                    throw new ArgumentException(string.Format("Xml root element is expected to be {0}", XMLELEMENT_PROJECT));
                }

                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == XMLELEMENT_DATAINTERFACES)
                    {
                        var dataInterfaces = new List<IDataInterface>();
                        using (var subReader = xmlReader.ReadSubtree())
                        {
                            while (subReader.Read())
                            {
                                if (subReader.NodeType == XmlNodeType.Element && subReader.LocalName.Equals(XMLELEMENT_DATAINTERFACE_ITEM))
                                {
                                    using (var dataInterfaceReader = xmlReader.ReadSubtree())
                                    {
                                        dataInterfaceReader.Read();

                                        if (dataInterfaceReader.Read())
                                        {
                                            dataInterfaces.Add(DataInterfaceProvider.Create(dataInterfaceReader));
                                        }
                                    }
                                }
                            }
                        }

                        DataInterfaces = dataInterfaces.ToArray();
                    }
                }
            }

            IsModified = false;
        }

        public override IEnumerable<ConfigurationNodeMatchingInfo> AdaptProjectToNewConfiguration(IConfigurationRootNode previousConfiguration, IConfigurationRootNode activeConfiguration)
        {
            return Enumerable.Empty<ConfigurationNodeMatchingInfo>();
        }
    }
}

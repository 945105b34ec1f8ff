using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Core;

/// <summary>
/// File version of the data interfaces a project holds, and its versions file in a project archive.
/// </summary>
public static class DataInterfacesExtensions
{
    private const string XMLELEMENT_VERSIONS = "Versions";

    private const string XMLELEMENT_DATAINTERFACES = "DataInterfaces";

    private const string XMLATTRIBUTE_VERSION = "Version";

    private static readonly Version _projectFileVersion = new Version(1, 0);

    extension(IEnumerable<IDataInterface> dataInterfaces)
    {
        public Version ProjectFileVersion => _projectFileVersion;

        public void WriteVersionInformation(ZipArchive zipArchive, string rootProjectFileName)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(memoryStream, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                {
                    writer.WriteStartElement(XMLELEMENT_VERSIONS);
                    writer.WriteStartElement(XMLELEMENT_DATAINTERFACES);
                    writer.WriteAttributeString(XMLATTRIBUTE_VERSION, _projectFileVersion.ToString(2));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                ArchiveHelper.AddFile(zipArchive, memoryStream, Path.ChangeExtension(rootProjectFileName, ".datainterfaces.versions.xml"));
            }
        }
    }
}

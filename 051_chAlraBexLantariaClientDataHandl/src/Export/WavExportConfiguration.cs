/*
 * Export settings for WAV output. The extension, the file-dialog filter and IsFullDataExport are
 * fixed, and the identifiers start as an empty sequence rather than null. Its XML form is an empty
 * element. Reading it back neither reads nor sets TimeRangeOptions, DataEntityIdentifiers or
 * ConfigurationRootNode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    [Serializable]
    public class WavExportConfiguration : IDataEntitiesSelectionExportConfiguration
    {
        private const string XMLELEMENT_START = "WavExportConfiguration";

        public ExportType ExportType => ExportType.Wave;

        public ExportTimeRangeOptions TimeRangeOptions { get; set; }

        public IEnumerable<ILantariaDataEntityIdentifier> DataEntityIdentifiers { get; set; }

        public IConfigurationRootNode ConfigurationRootNode { get; set; }

        /// <summary>
        /// Always true, so consumers asking whether this export covers all data always get yes for
        /// WAV.
        /// </summary>
        public bool IsFullDataExport => true;

        public WavExportConfiguration()
        {
            DataEntityIdentifiers = Enumerable.Empty<ILantariaDataEntityIdentifier>();
        }

        public string GetFileExtensionFilter()
        {
            return "Wave Files (*.wav)|*.wav";
        }

        public string GetFileExtension()
        {
            return ".wav";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Captured before ReadStartElement moves the reader. A self-closing element has no end
            // tag, and calling ReadEndElement on it would throw.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes only the empty wrapper element, so none of this object's properties are
            // stored in the XML.
            writer.WriteStartElement(XMLELEMENT_START);
            writer.WriteEndElement();
        }
    }
}

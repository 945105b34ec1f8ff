/*
 * Describes where and how a view export is written: export type, target folder, an optional
 * subfolder and an optional filename prefix. GetFilePath combines these into a full path. ReadXml
 * and WriteXml persist the four values as child elements in a fixed order that both methods share.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class ViewConfiguration : IXmlSerializable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ViewConfiguration));
        private const string XMLELEMENT_START = "ViewConfiguration";
        private const string XMLELEMENT_EXPORT_TYPE = "ViewExportType";
        private const string XMLELEMENT_EXPORT_PATH = "ViewExportPath";
        private const string XMLELEMENT_FILENAME_PREFIX = "ViewExportPrefix";
        private const string XMLELEMENT_NEW_FOLDER = "ViewExportNewFolder";

        public ViewExportType ViewExportType { get; set; }

        public string ExportPath { get; set; }

        public string FilenamePrefix { get; set; }

        public string NewFolder { get; set; }

        public ViewConfiguration()
        {
            ViewExportType = ViewExportType.ImageAndData;
            // The target folder defaults to the user's Documents folder, and the prefix and
            // subfolder start as null.
            ExportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// Example: ExportPath "C:\Exports", NewFolder "Run1", FilenamePrefix "A_" and filename
        /// "plot.png" give "C:\Exports\Run1\A_plot.png". A null or empty subfolder or prefix is
        /// simply left out.
        /// </summary>
        public string GetFilePath(string filename)
        {
            string cutFolderPath = ExportPath;
            if (!string.IsNullOrEmpty(NewFolder))
            {
                cutFolderPath = Path.Combine(cutFolderPath, NewFolder);
            }

            string completeFilename = filename;
            if (!string.IsNullOrEmpty(FilenamePrefix))
            {
                completeFilename = FilenamePrefix + completeFilename;
            }

            return Path.Combine(cutFolderPath, completeFilename);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();

            // The type is stored as an integer. A value that does not parse or is not a defined
            // ViewExportType is logged, and the current type is kept.
            if (int.TryParse(reader.ReadElementString(XMLELEMENT_EXPORT_TYPE), out int viewExportType)
                && Enum.IsDefined(typeof(ViewExportType), viewExportType))
            {
                ViewExportType = (ViewExportType)viewExportType;
            }
            else
            {
                _logger.Warning("Cannot read export type to read ViewConfiguration");
            }

            // These three are read in the same order WriteXml writes them, and an empty element
            // reads back as an empty string.
            ExportPath = reader.ReadElementString(XMLELEMENT_EXPORT_PATH);
            FilenamePrefix = reader.ReadElementString(XMLELEMENT_FILENAME_PREFIX);
            NewFolder = reader.ReadElementString(XMLELEMENT_NEW_FOLDER);

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XMLELEMENT_START);
            // Written as the enum's integer value, which ReadXml validates with Enum.IsDefined.
            writer.WriteElementString(XMLELEMENT_EXPORT_TYPE, ((int)ViewExportType).ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(XMLELEMENT_EXPORT_PATH, ExportPath);
            writer.WriteElementString(XMLELEMENT_FILENAME_PREFIX, FilenamePrefix);
            writer.WriteElementString(XMLELEMENT_NEW_FOLDER, NewFolder);
            writer.WriteEndElement();
        }
    }
}

using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Export settings. As IXmlSerializable, an implementation must read and write its own XML so
    /// the settings can be persisted and restored.
    /// </summary>
    public interface IExportConfiguration : IXmlSerializable
    {
        /// <summary>
        /// Gets the export type of this configuration.
        /// </summary>
        ExportType ExportType { get; }

        /// <summary>
        /// Gets the file extension filter for this configuration.
        /// </summary>
        string GetFileExtensionFilter();

        /// <summary>
        /// Gets the file extension for this configuration.
        /// </summary>
        string GetFileExtension();
    }
}

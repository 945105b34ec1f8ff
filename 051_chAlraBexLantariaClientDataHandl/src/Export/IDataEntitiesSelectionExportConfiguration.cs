using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Interface supporting the export of raw data for the
    /// specified data identifiers.
    /// </summary>
    public interface IDataEntitiesSelectionExportConfiguration : IExportConfiguration
    {
        /// <summary>
        /// Gets an enumerable collection of data identifiers which are selected for the export.
        /// </summary>
        IEnumerable<ILantariaDataEntityIdentifier> DataEntityIdentifiers { get; }

        /// <summary>
        /// Gets the configuration root node.
        /// </summary>
        /// <remarks>Containts options which are configured in the export page.</remarks>
        IConfigurationRootNode ConfigurationRootNode { get; }

        /// <summary>
        /// Gets a value indicating whether the export will transfer all available data indepent from the selected timespan.
        /// </summary>
        bool IsFullDataExport { get; }
    }
}

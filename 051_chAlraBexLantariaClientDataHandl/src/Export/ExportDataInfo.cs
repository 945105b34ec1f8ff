/*
 * Describes one data entity for export: its names, data type and identifier, plus per-dimension
 * conversion info keyed by DimensionIdentifier. The factories fill the dimensions through
 * AddDimension right after construction, and consumers read them back through the indexer.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class ExportDataInfo
    {
        public string Name { get; }

        public string NameWithPath { get; }

        public DataType DataType { get; }

        public ILantariaDataEntityIdentifier DataEntityIdentifier { get; }

        /// <summary>
        /// Returns null rather than throwing for a dimension that was never added, so callers must
        /// check the result before converting values with it.
        /// </summary>
        public ExportDataDimensionInfo this[DimensionIdentifier dimensionIdentifier] => m_dimensions.TryGetValue(dimensionIdentifier, out var info) ? info : null;

        private readonly Dictionary<DimensionIdentifier, ExportDataDimensionInfo> m_dimensions = new Dictionary<DimensionIdentifier, ExportDataDimensionInfo>();

        public ExportDataInfo(string name, string nameWithPath, DataType dataType, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            Name = name;
            NameWithPath = nameWithPath;
            DataType = dataType;
            DataEntityIdentifier = dataEntityIdentifier;
        }

        public void AddDimension(DimensionIdentifier dimensionIdentifier, ExportDataDimensionInfo dimensionInfo)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so each dimension
            // identifier can be registered only once per instance.
            m_dimensions.Add(dimensionIdentifier, dimensionInfo);
        }
    }
}

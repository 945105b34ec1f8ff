using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Defines the definition of generic frequency line data files.
    /// </summary>
    public static class GenericFrequencyLineDataFileDefinition
    {
        /// <summary>
        /// The file definition of generic frequency line data.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            GenericDataRepositoryContentIdentifierProvider.GenericFrequencyLineDataRepositoryContentIdentifier, GenericPackageGlobalProvider.PackageId,
            DataType.FrequencyLine, GenericFrequencyLineDataFileContent.FileVersion,
            GenericFrequencyLineDataFileContent.RowSize, "Orbit axis frequency line data file", typeof(GenericFrequencyLineDataEntity));
    }
}

/*
 * Builds the single file definition for frequency-line data. It combines the standard header
 * information, the Xmx frequency-line content identifier, the package id, the FrequencyLine data
 * type, and the version and row size from XmxFrequencyLineDataFile. It names
 * XmxFrequencyLineDomainDataEntity as the entity type. The frequency-line writer reads this
 * definition for its layout and its variable-size flag.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using Vm600;
    using ch.AlraBex.Lantaria.Standard.Vm600;
    using DataRepository.Vm600;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

    public static class XmxFrequencyLineDataFileDefinition
    {
        /// <summary>
        /// File definition
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition =
            new HdDataFileDefinition(
                HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                XmxDataRepositoryContentIdentifierProvider.XmxFrequencyLineDataRepositoryContentIdentifier,
                GlobalProvider.PackageId, DataType.FrequencyLine,
                XmxFrequencyLineDataFile.FileVersion, XmxFrequencyLineDataFile.RowSize, "14b1b812-02bd-4abf-93b2-be91e09b6986",
                new[] { typeof(XmxFrequencyLineDomainDataEntity) });
    }
}

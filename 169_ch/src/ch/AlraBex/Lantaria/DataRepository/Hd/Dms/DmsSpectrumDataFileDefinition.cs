/*
 * Registers how spectrum data files are described to the HD repository: the header layout with
 * data format, the content identifier, the package, the data type, the file version, the row size
 * and the configuration entity type.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    public static class DmsSpectrumDataFileDefinition
    {
        /// <summary>
        /// The 85 must match the reader's RowSize and the value Serialize returns, and the version
        /// comes from the row parser, so a layout change touches all three.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
            DmsDataRepositoryContentIdentifierProvider.DmsSpectrumDataRepositoryContentIdentifier,
            DmsGlobalProvider.PackageId,
            DataType.Spectrum,
            DmsSpectrumDataFileRowParser.FileVersion,
            85,
            nameof(DmsSpectrumDataFileDefinition.FileDefinition),
            typeof(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranSpectrumDataEntity));
    }
}

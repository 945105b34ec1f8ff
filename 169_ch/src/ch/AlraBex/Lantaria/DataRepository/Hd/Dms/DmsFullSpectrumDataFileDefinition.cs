/*
 * Registers the full spectrum file format as one shared definition object, whose header layout,
 * content identifier, package, data type, version, row size and entity type are fixed when the
 * type is initialized.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    public static class DmsFullSpectrumDataFileDefinition
    {
        /// <summary>
        /// Version and row size come from DmsFullSpectrumDataFile, so the definition follows any
        /// change made there.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition =
            new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
                                     DmsDataRepositoryContentIdentifierProvider.DmsFullSpectrumDataRepositoryContentIdentifier,
                                     DmsGlobalProvider.PackageId,
                                     DataType.Spectrum,
                                     DmsFullSpectrumDataFile.FileVersion,
                                     DmsFullSpectrumDataFile.RowSize,
                                     nameof(DmsFullSpectrumDataFileDefinition),
                                     typeof(IDmsFullSpectrumDataEntity));
    }
}

/*
 * Describes the spectrum file format by combining the header layout that carries a data format,
 * the generic spectrum content identifier and the package id. The file version (2.0) and the
 * 38-byte row size come from GenericSpectrumDataFile, so a change to the row layout there changes
 * what this definition reports.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Used to read 1x<see cref="LantariaFileHeader"/> header from which the following header information are used:<br/>
    /// - <see cref="IHdDataFileDefinition.DataRepositoryContentId"/> ("Generic Spectrum data")
    /// </summary>
    public static class GenericSpectrumDataFileDefinition
    {
        /// <summary>
        /// Only GenericSpectrumDataEntity is listed as supported, the same entity type the spectrum
        /// reader builder is typed on.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            fileHeaderInformation: HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
            fileContentIdentifier: GenericDataRepositoryContentIdentifierProvider.GenericSpectrumDataRepositoryContentIdentifier,
            packageIdentifier: GenericPackageGlobalProvider.PackageId,
            dataType: DataType.Spectrum,
            currentFileVersion: GenericSpectrumDataFile.FileVersion,
            currentRowSize: GenericSpectrumDataFile.RowSize,
            userFriendlyName: "SP",
            supportedDataEntityTypes: new[] { typeof(GenericSpectrumDataEntity) }
        );
    }
}

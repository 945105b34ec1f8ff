/*
 * Binds the full spectrum layout to the shared header format with data format, its content
 * identifier, package and spectrum data type, plus the version, row size and entity type taken
 * from GenericFullSpectrumDataFile.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
  public static class GenericFullSpectrumDataFileDefinition
  {
    /// <summary>
    /// The writer takes both its definition and its variable-size-file requirement from this
    /// instance.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat, GenericDataRepositoryContentIdentifierProvider.GenericFullSpectrumDataRepositoryContentIdentifier, GenericPackageGlobalProvider.PackageId,
      DataType.Spectrum,
      GenericFullSpectrumDataFile.FileVersion,
      GenericFullSpectrumDataFile.RowSize,
      "GenericFullSpectrum",
      typeof(GenericFullSpectrumDataEntity));
  }
}

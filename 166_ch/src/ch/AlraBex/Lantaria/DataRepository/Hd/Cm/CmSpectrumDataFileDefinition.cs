/*
 * Binds the spectrum data file to its parameters: a header that carries data format and scale
 * range, the spectrum content identifier, package, spectrum data type, helper-supplied version and
 * row size, and the spectrum entity type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataRepository.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  public static class CmSpectrumDataFileDefinition
  {
    #region Fields

    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
      HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
      CmDataRepositoryContentIdentifierProvider.CmSpectrumDataRepositoryContentIdentifier,
	    CmGlobalProvider.PackageId,
			DataType.Spectrum,
			CmSpectrumDataFileHelper.FileVersion,
      CmSpectrumDataFileHelper.RowSize,
      "Cm",
			[typeof(CmSpectrumDataEntity)]
    );

    #endregion
  }
}

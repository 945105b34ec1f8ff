/*
 * Binds the scalar condition-monitoring data file to its fixed parameters: standard header,
 * content identifier, package, scalar data type, helper-supplied version and row size, and the one
 * entity type it stores.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataRepository.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  public static class CmScalarDataFileDefinition
  {
    #region Fields

    /// <summary>
    /// Readers and writers of scalar files use this single shared definition, so a change to
    /// version or row size here changes the format they all expect.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
	    HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
	    CmDataRepositoryContentIdentifierProvider.CmScalarDataRepositoryContentIdentifier,
	    CmGlobalProvider.PackageId,
	    DataType.Scalar,
	    CmScalarDataFileHelper.FileVersion,
	    CmScalarDataFileHelper.RowSize,
	    "Cm",
	    [typeof(CmScalarDataEntity)]
    );

    #endregion
  }
}

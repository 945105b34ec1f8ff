/*
 * Describes the MPC4G2 scalar data file as one shared, read-only definition. It combines the
 * standard file header, the scalar content identifier, the VM600 package id, the Scalar data type,
 * and the version and row size owned by Mpc4g2ScalarDataFileRowReader. Only scalar data entities
 * are bound to it.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

public static class Mpc4g2ScalarDataFileDefinition
{
    /// <summary>
    /// Version and row size come from the row reader, so changing the row layout there changes this
    /// definition as well.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                                                                                           Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2ScalarDataRepositoryContentIdentifier,
                                                                                           Standard.Vm600.GlobalProvider.PackageId, Lantaria.Common.Configuration.DataType.Scalar,
                                                                                           Mpc4g2ScalarDataFileRowReader.FileVersion,
                                                                                           Mpc4g2ScalarDataFileRowReader.RowSize, nameof(Mpc4g2ScalarDataFileDefinition),
                                                                                           [typeof(Configuration.Mpc4g2.IMpc4g2ScalarDataEntity)]);
}

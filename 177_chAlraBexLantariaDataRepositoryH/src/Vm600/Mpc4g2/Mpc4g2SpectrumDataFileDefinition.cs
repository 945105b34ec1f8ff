/*
 * Describes the MPC4G2 spectrum data file as one shared, read-only definition. Unlike the scalar
 * definition, it uses the file header that carries a data format, which the spectrum readers need
 * to decode waveform values. It uses the Spectrum data type, the version and row size from
 * Mpc4g2SpectrumDataFileRowReader, and the VM600 package id. Both normal and full spectrum
 * entities map to this same definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

public static class Mpc4g2SpectrumDataFileDefinition
{
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
                                                                                           Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2SpectrumDataRepositoryContentIdentifier,
                                                                                           Standard.Vm600.GlobalProvider.PackageId, DataType.Spectrum,
                                                                                           Mpc4g2SpectrumDataFileRowReader.FileVersion,
                                                                                           Mpc4g2SpectrumDataFileRowReader.RowSize,
                                                                                           nameof(Mpc4g2SpectrumDataFileDefinition),
                                                                                           [
                                                                                               typeof(Configuration.Mpc4g2.Mpc4g2SpectrumDataEntity),
                                                                                               // Full spectrum
                                                                                               typeof(Configuration.Mpc4g2.Mpc4g2FullSpectrumDataEntity)
                                                                                           ]);
}

/*
 * Builds the single file definition for scalar data once, when the class is first used. It ties
 * together the standard header, the scalar content identifier, the package id, DataType.Scalar,
 * the version and row size from ScalarDataFile, a description, and the entity interface whose
 * items are stored.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.DataRepository.Demodulation;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData
{
    public static class ScalarDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            DemodulationDataRepositoryContentIdentifierProvider.ScalarDataRepositoryContentIdentifier,
            DemodulationGlobalProvider.PackageId,
            DataType.Scalar,
            ScalarDataFile.FileVersion,
            ScalarDataFile.RowSize,
            "Scalar values (spectrum peak amplitude calculated from spline)",
            new[] { typeof(global::ch.AlraBex.Lantaria.Demodulation.Configuration.IDemodulationScalarDataEntity) }
        );
    }
}

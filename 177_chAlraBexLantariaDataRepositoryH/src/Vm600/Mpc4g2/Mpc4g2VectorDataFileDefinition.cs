using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    public static class Mpc4g2VectorDataFileDefinition {

        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                                                                                               Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2VectorDataRepositoryContentIdentifier,
                                                                                               GlobalProvider.PackageId,
                                                                                               DataType.Vector,
                                                                                               Mpc4g2VectorDataRow.FileVersion,
                                                                                               Mpc4g2VectorDataRow.RowSize,
                                                                                               nameof(Mpc4g2VectorDataFileDefinition),
                                                                                               new Type[] { typeof(IMpc4g2VectorDataEntity) });
    }
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcPhasorDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition =
            new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                XmcDataRepositoryContentIdentifierProvider.XmcPhasorDataRepositoryContentIdentifier,
                XmcGlobalProvider.PackageId, DataType.Phasor, XmcPhasorDataFile.FileVersion,
                XmcPhasorDataFile.RowSize, nameof(XmcPhasorDataFileDefinition),
                new[] { typeof (XmcMachinePhasorDataEntity) });
    }
}

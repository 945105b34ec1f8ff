/*
 * Registers the phasor file layout. It combines the standard header, the XMX phasor content
 * identifier, the Phasor data type, and the version and row size from XmxPhasorDataFile. The only
 * entity type it accepts is XmxPhasorDomainDataEntity.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public static class XmxPhasorDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition =
            new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                XmxDataRepositoryContentIdentifierProvider.XmxPhasorDataRepositoryContentIdentifier,
                GlobalProvider.PackageId, DataType.Phasor, XmxPhasorDataFile.FileVersion,
                XmxPhasorDataFile.RowSize, "XMX orbit data file definition.",
                new[] { typeof (XmxPhasorDomainDataEntity) });
    }
}

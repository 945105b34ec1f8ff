using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcVectorDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
				XmcDataRepositoryContentIdentifierProvider.XmcVectorDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.Vector, new Version(1, 0),
				XmcVectorDataFileRowWriter.RowSize, nameof(XmcVectorDataFileDefinition),
				new[] { typeof(XmcMachineVectorDataEntity) });
	}
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcCartesianPairDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
				XmcDataRepositoryContentIdentifierProvider.XmcCartesianPairDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.Cartesian, XmcCartesianPairDataFile.FileVersion,
				XmcCartesianPairDataFile.RowSize, nameof(XmcCartesianPairDataFileDefinition),
				new[] { typeof(XmcMachineCartesianPairDataEntity) });
	}
}

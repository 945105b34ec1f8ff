/*
 * Describes the vector data file to the repository: standard header, vector content identifier,
 * this package, vector data type and the vector entity type. The version and row size come from
 * the vector row reader, so the declared layout and the parser share one source.
 */
using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
public static class CsvGatewayVectorDataFileDefinition
{
	public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
		DataRepository.CsvGateway.CsvGatewayDataRepositoryContentIdentifierProvider.CsvGatewayVectorDataRepositoryContentIdentifier,
		CsvGatewayPackageGlobalProvider.PackageId,
		ch.AlraBex.Lantaria.Common.Configuration.DataType.Vector,
		CsvGatewayVectorDataFileRowReader.FileVersion,
		CsvGatewayVectorDataFileRowReader.RowSize,
		"CsvGatewayVectorData",
		new Type[] { typeof(CsvGatewayVectorDataEntity) }
		);
}

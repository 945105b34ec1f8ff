/*
 * Describes the scalar data file to the repository: standard header, scalar content identifier,
 * this package, scalar data type and the scalar entity type. The version and row size come from
 * the scalar row reader, so the declared layout and the parser share one source.
 */
using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
public static class CsvGatewayScalarDataFileDefinition
{
	public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
		DataRepository.CsvGateway.CsvGatewayDataRepositoryContentIdentifierProvider.CsvGatewayScalarDataRepositoryContentIdentifier,
		CsvGatewayPackageGlobalProvider.PackageId,
		ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar,
		CsvGatewayScalarDataFileRowReader.FileVersion,
		CsvGatewayScalarDataFileRowReader.RowSize,
		"CsvGatewayStaticData",
		new Type[] { typeof(CsvGatewayScalarDataEntity) }
		);
}

/*
 * Writes one scalar row: the shared prefix, then the amplitude float. It returns the RowSize
 * constant, 19, rather than a counted byte total, so these writes must stay in step with that
 * constant.
 */
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
public static class CsvGatewayScalarDataFileRowWriter
{
	public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, byte flags, float amplitude, byte severityLevel)
	{
		CsvGatewayStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
		binaryWriter.Write(amplitude);

		return CsvGatewayScalarDataFileRowReader.RowSize;
	}
}

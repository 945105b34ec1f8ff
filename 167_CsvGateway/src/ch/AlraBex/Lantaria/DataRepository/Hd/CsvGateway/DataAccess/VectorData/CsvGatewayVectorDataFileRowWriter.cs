/*
 * Writes one vector row: the shared prefix, then amplitude and phase as floats. It returns the
 * RowSize constant, 23, not a counted total, so these writes must match that constant.
 */
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
public static class CsvGatewayVectorDataFileRowWriter
{
	public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, byte flags, float amplitude, float phase, byte severityLevel)
	{
		CsvGatewayStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

		binaryWriter.Write(amplitude);
		binaryWriter.Write(phase);

		return CsvGatewayVectorDataFileRowReader.RowSize;
	}
}

/*
 * Writes the shared row prefix in the order the static row reader expects: timestamp, has-speed
 * flag, speed, flags and severity level. Speed is written even when hasSpeed is false, so every
 * row keeps the same length.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;
public static class CsvGatewayStaticDataFileRowWriter
{
	public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, byte flags, byte severityLevel)
	{
		binaryWriter.SerializeDateTime(timeStamp);         // DateTime TimeStamp           // 0 ... 7
		binaryWriter.Write(hasSpeed);					   // bool    HasSpeed
		binaryWriter.Write(speed);                         // float   Speed
		binaryWriter.Write(flags);                         // byte    Flags
		binaryWriter.Write(severityLevel);                 // byte    SeverityLevel
	}
}

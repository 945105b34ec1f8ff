/*
 * Describes the frequency-line file format and writes its rows. The definition ties together the
 * standard header, the content identifier, DataType.FrequencyLine, and the version and row size
 * taken from the row reader. The serializer writes the shared Mpc4g2 static part and then two
 * floats, so the reader finds amplitude and frequency right after that part.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.DataRepository.Hd;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  public static class Mpc4g2FrequencyLineDataFileDefinition
  {
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard, Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2FrequencyLineDataRepositoryContentIdentifier, GlobalProvider.PackageId, DataType.FrequencyLine, Mpc4g2FrequencyLineDataFileRowReader.FileVersion, Mpc4g2FrequencyLineDataFileRowReader.RowSize, "FrequencyLine", typeof(ch.AlraBex.Lantaria.Configuration.Mpc4g2.IMpc4g2FrequencyLineDataEntity));
  }
  public static class Mpc4g2FrequencyLineDataFileRowWriter
  {
    public static int Serialize(System.IO.BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float frequency, byte severityLevel)
    {
      // The static part has to come first: the reader looks for amplitude at
      // Mpc4g2StaticDataRow.RowSize - 8 in the bytes without the timestamp, and for frequency 4
      // bytes later.
      Mpc4g2StaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
      binaryWriter.Write(amplitude);
      binaryWriter.Write(frequency);
      // The size is not counted from the stream but taken from the reader's constant, the static
      // row plus two 4-byte floats. Any change to the fields written here must keep that constant
      // in step.
      return Mpc4g2FrequencyLineDataFileRowReader.RowSize;
    }
  }
}

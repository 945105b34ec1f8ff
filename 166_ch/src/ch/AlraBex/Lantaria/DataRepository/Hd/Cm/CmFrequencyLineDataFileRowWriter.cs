using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  public static class CmFrequencyLineDataFileRowWriter
  {
    public static readonly int RowSize = CmStaticDataFileRowReader.RowSize + 4 + 4 + 1;

    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float frequency, float amplitude, byte sidebandNumber)
    {
      CmStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, 0);
      binaryWriter.Write(frequency);
      binaryWriter.Write(amplitude);
      binaryWriter.Write(sidebandNumber);
      return RowSize;
    }
  }
}

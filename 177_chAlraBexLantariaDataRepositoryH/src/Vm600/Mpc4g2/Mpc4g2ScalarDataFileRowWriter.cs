/*
 * Writes one scalar row: the static part through the shared static writer, then the amplitude as a
 * 4-byte float.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

public static class Mpc4g2ScalarDataFileRowWriter
{
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, byte severityLevel)
    {
        Mpc4g2StaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

        // Write amplitude
        binaryWriter.Write(amplitude);

        // The byte count is the reader's RowSize, not a measurement of the stream, so the writer
        // and reader layouts must stay in step.
        return Mpc4g2ScalarDataFileRowReader.RowSize;
    }
}

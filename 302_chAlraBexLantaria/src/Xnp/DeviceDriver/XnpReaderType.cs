/*
 * Names the five kinds of Xnp reader, as reported by each reader's ReaderType.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public enum XnpReaderType
    {
        DataReader,
        VoltagesAndTemperatures,
        StatusReader,
        EventsReader,
        DirectDataReader
    }
}

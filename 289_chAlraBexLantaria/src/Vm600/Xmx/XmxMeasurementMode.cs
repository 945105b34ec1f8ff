/*
 * Byte-sized measurement modes; 0 is Unknown, so an unset value reads as Unknown.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx
{
    public enum XmxMeasurementMode : byte
    {
        Unknown = 0,
        Principal = 1,
        Auxiliary = 2,
        Direct = 3,
    }
}

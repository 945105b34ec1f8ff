using ch.AlraBex.Lantaria.Configuration.Xmc;
using DeviceReference = ch.AlraBex.Lantaria.Configuration.Xmc.V2.DeviceReference;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class DeviceReferenceExtension
    {
        public static uint GetReferenceOnDevice(this IXmcSpectrumDataEntity entity)
        {
            return DeviceReference.GetReferenceOnDevice(entity);
        }

        public static uint GetReferenceOnDevice(this XmcWaveformDataEntity entity)
        {
            return DeviceReference.GetReferenceOnDevice(entity);
        }
    }
}

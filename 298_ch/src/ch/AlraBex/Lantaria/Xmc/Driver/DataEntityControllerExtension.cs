using System;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class DataEntityControllerExtension
    {
        public static TimeSpan GetDriverSupportedUpdateRate(this IDataEntityController controller)
        {
            return XnpDeviceDriver.GetDriverSupportedUpdateRate(controller);
        }
    }
}

using System;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
	public abstract partial class XnpDeviceDriver
	{

		public static readonly TimeSpan MinimalUpdateRate = TimeSpan.FromMilliseconds(100d);

		public static TimeSpan GetDriverSupportedUpdateRate(IDataEntityController controller)
		{
			return controller.RequiredUpdateRate < MinimalUpdateRate
				? MinimalUpdateRate
				: controller.RequiredUpdateRate;
		}
	}
}

/*
 * A device that additionally exposes its monitoring update rate as a TimeSpan.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface IDeviceWithMonitoring: IDevice
   {
      TimeSpan MonitoringUpdateRate { get; }
   }
}

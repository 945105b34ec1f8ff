/*
 * Describes an input channel as a configuration node: its settable sensor chain and sensor
 * orientation, its DC input range, physical quantity, coupling, input name, and the device and
 * channel it refers to.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Units;
using PhysicalValueRange = ch.AlraBex.Lantaria.PhysicalValueRange;

namespace ch.AlraBex.Lantaria.Common.Configuration.InputChannels
{
   public interface IInputChannel: IConfigurationNode
   {
      ISensorChain SensorChain { get; set; }
      PhysicalValue DcInputRange { get; }
      PhysicalQuantity PhysicalQuantity { get; }
      /// <summary>
      /// Engineering and electrical DC ranges are exposed separately, each as a PhysicalValueRange.
      /// </summary>
      PhysicalValueRange EngineeringDcMeasurementRange { get; }
      PhysicalValueRange ElectricalDcMeasurementRange { get; }
      SignalCoupling Coupling { get; }
      IDevice Device { get; }
      IChannel Channel { get; }
      string InputName { get; }

      SensorOrientationValue SensorOrientation { get; set; }
   }
}

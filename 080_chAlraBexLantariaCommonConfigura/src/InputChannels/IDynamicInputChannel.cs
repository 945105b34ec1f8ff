/*
 * An input channel with AC measurement settings added: a settable AC input range, the list of AC
 * input ranges, engineering and electrical AC measurement ranges, and a high-pass analog filter
 * with a flag telling whether one is present.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using PhysicalValueRange = ch.AlraBex.Lantaria.PhysicalValueRange;

namespace ch.AlraBex.Lantaria.Common.Configuration.InputChannels
{
   public interface IDynamicInputChannel: IInputChannel
   {
      PhysicalValue AcInputRange { get; set; }
      IEnumerable<PhysicalValue> AcInputRanges { get; }
      PhysicalValueRange EngineeringAcMeasurementRange { get; }
      PhysicalValueRange ElectricalAcMeasurementRange { get; }
      PhysicalValue HighPassAnalogFilter { get; }
      bool HasHighPassAnalogFilter { get; }
   }
}

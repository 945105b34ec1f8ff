/*
 * Read-only lower and upper limits, each a PhysicalValue, for a monitoring span's high-pass cutoff
 * frequency and its bandwidth.
 */
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
   public interface IMonitoringFrequencySpanParametersValidationValues
   {
      PhysicalValue HighPassCutoffFrequencyLowerLimit { get; }
      PhysicalValue HighPassCutoffFrequencyUpperLimit { get; }
      PhysicalValue FrequencySpanBandwidthLowerLimit { get; }
      PhysicalValue FrequencySpanBandwidthUpperLimit { get; }
   }
}

/*
 * Read-only validation bounds for protection frequency span settings: lower and upper limits for
 * the high-pass and low-pass cutoff frequencies and the transition bandwidth slope, plus a trigger
 * ratio and three float ratios.
 */
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
   public interface IProtectionFrequencySpanParametersValidationValues
   {
      PhysicalValue FrequencySpanHighPassCutoffFrequencyLowerLimit { get; }
      PhysicalValue FrequencySpanHighPassCutoffFrequencyUpperLimit { get; }
      PhysicalValue FrequencySpanLowPassCutoffFrequencyLowerLimit { get; }
      PhysicalValue FrequencySpanLowPassCutoffFrequencyUpperLimit { get; }
      PhysicalValue FrequencySpanTransitionBandwidthSlopeLowerLimit { get; }
      PhysicalValue FrequencySpanTransitionBandwidthSlopeUpperLimit { get; }

      /// <summary>
      /// Typed as PhysicalValue, whereas the three ratios below are plain floats.
      /// </summary>
      PhysicalValue FrequencySpanHighPassCutOffFrequencyTriggerRatio { get; }

      float FrequencySpanSimpleIntegrationRatio { get; }
      float FrequencySpanLowerThanThreeHzRatio { get; }
      float FrequencySpanDoubleIntegrationRatio { get; }
   }
}

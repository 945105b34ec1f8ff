/*
 * Declares what an owner of monitoring frequency span parameters exposes: the parameters
 * themselves, shown under a localized display name, and the limit values used to validate them.
 */
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
   public interface IMonitoringFrequencySpanParametersOwner
   {
      [LocalizedDisplayName( typeof( Base ), "FrequencySpan_Name" )]
      MonitoringFrequencySpanParameters FrequencySpanParameters { get; }

      IMonitoringFrequencySpanParametersValidationValues FrequencySpanParametersValidationValues { get; }
   }
}

/*
 * Declares what an owner of protection frequency span parameters exposes: the parameters, their
 * validation limits, a maximum integration count and three flags telling which span options are
 * available.
 */
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
   public interface IProtectionFrequencySpanParametersOwner
   {
      [LocalizedDisplayName( typeof( Base ), "FrequencySpan_Name" )]
      FrequencySpanParameters FrequencySpanParameters { get; }

      int MaxIntegrationCount { get; }

      IProtectionFrequencySpanParametersValidationValues FrequencySpanParametersValidationValues { get; }

      bool FrequencySpanIso2954CompatibleAvailable { get; }
      bool FrequencySpanNotchFilterAvailable { get; }
      bool FrequencySpanHighPassAvailable { get; }
   }
}

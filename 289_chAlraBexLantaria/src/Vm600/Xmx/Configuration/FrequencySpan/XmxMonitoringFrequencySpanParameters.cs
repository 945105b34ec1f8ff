/*
 * Defines the Xmx form of the monitoring frequency span parameters and the validation rules for
 * them. The static constructor builds one persistence definition, which adds no properties of its
 * own to the base one, and ElementDefinition returns that shared instance. The rules read the
 * values through FrequencySpanParameters, so any type that is both an Xmx section and a
 * span-parameter owner can use them.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.FrequencySpan
{
	public class XmxMonitoringFrequencySpanParameters : MonitoringFrequencySpanParameters
	{
		public static readonly PersistedElementDefinition<XmxMonitoringFrequencySpanParameters> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public XmxMonitoringFrequencySpanParameters(PhysicalValue highPassCutOffFrequency, PhysicalValue bandwidth)
			: base(highPassCutOffFrequency, bandwidth)
		{
		}

		/// <summary>
		/// The persistence definition uses this parameterless constructor as its factory.
		/// </summary>
		protected XmxMonitoringFrequencySpanParameters()
		{
		}

		static XmxMonitoringFrequencySpanParameters()
		{
			// The empty property array adds nothing, so the persisted content comes from the base
			// definition passed here.
			PersistanceDefinition = new PersistedElementDefinition<XmxMonitoringFrequencySpanParameters>("", new IPropertyDefinition<XmxMonitoringFrequencySpanParameters>[0], () => new XmxMonitoringFrequencySpanParameters(), MonitoringFrequencySpanParameters.PersistanceDefinition, null);
		}

		public static IEnumerable<IValidationRule> GetValidationRules<T>() where T : XmxConfigurationSection, IMonitoringFrequencySpanParametersOwner
		{
			// All five rules are at ActivationError level. Both values must be non-null, and the
			// bandwidth must stay within the Xmx low-pass cutoff limits. The cutoff must be one of
			// the available high-pass values and must be less than the bandwidth. That comparison
			// is also passed HighPassEnabled, so a cutoff of 10 with a bandwidth of 5 fails it.
			return new IValidationRule[5]
			{
				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, (T p) => p.FrequencySpanParameters.HighPassCutOffFrequency, null, null, null),
				new RangeValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, (T p) => p.FrequencySpanParameters.Bandwidth, XmxBandFiltering.MinInclusiveLowPassCutOffFrequency, XmxBandFiltering.MaxInclusiveLowPassCutOffFrequency, true, true, null, null, null),
				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, (T p) => p.FrequencySpanParameters.Bandwidth, null, null, null),
				new ValueComparisonValidationRule<T>(ValidationResultLevel.ActivationError, (T p) => p.FrequencySpanParameters.HighPassCutOffFrequency, (T p) => p.FrequencySpanParameters.Bandwidth, ValueComparisonType.Less, null, (T p) => p.FrequencySpanParameters.HighPassEnabled, null),
				new AllowedValuesValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, (T p) => p.FrequencySpanParameters.HighPassCutOffFrequency, (T _) => XmxBandFiltering.MonitoringHighPassCutoffFrequencyAvailableValues, null, null, null)
			};
		}
	}
}

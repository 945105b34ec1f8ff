using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2AdaptiveMonitoringLimit : ConfigurationNodeChild, IAdaptiveMonitoringLimit, ICloneable
	{
		public const decimal COEFFICIENT_MIN_VALUE = 0m;

		public const decimal COEFFICIENT_MAX_VALUE = 10m;

		public static readonly PersistedElementDefinition<Mpc4g2AdaptiveMonitoringLimit> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AdaptiveMonitoringLimit>(nameof(Mpc4g2AdaptiveMonitoringLimit), new IPropertyDefinition<Mpc4g2AdaptiveMonitoringLimit>[]
		{
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringLimit, PhysicalValue>(nameof(LowerLimit), l => l.LowerLimit, (l, v) => l.LowerLimit = v, true),
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringLimit, PhysicalValue>(nameof(UpperLimit), l => l.UpperLimit, (l, v) => l.UpperLimit = v, true),
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringLimit, decimal>(nameof(Coefficient), l => l.Coefficient, (l, v) => l.Coefficient = v, true)
		}, () => new Mpc4g2AdaptiveMonitoringLimit(), null);

		public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty("Parent")]
		public Mpc4g2FixedLimitsAlarm Alarm => GetValue<Mpc4g2FixedLimitsAlarm>(nameof(Alarm));

		IAdaptiveMonitoringFixedLimitAlarm IAdaptiveMonitoringLimit.Alarm => Alarm;

		public PhysicalValue LowerLimit
		{
			get => GetValue<PhysicalValue>(nameof(LowerLimit));
			set => SetValue(value, nameof(LowerLimit));
		}

		public PhysicalValue UpperLimit
		{
			get => GetValue<PhysicalValue>(nameof(UpperLimit));
			set => SetValue(value, nameof(UpperLimit));
		}

		public decimal Coefficient
		{
			get => GetValue<decimal>(nameof(Coefficient));
			set => SetValue(value, nameof(Coefficient));
		}

		public decimal CoefficientMinValue => COEFFICIENT_MIN_VALUE;

		public decimal CoefficientMaxValue => COEFFICIENT_MAX_VALUE;

		public string Name => throw new NotSupportedException();

		public string SerializationDisplayedIdentifier => throw new NotSupportedException();

		public Mpc4g2AdaptiveMonitoringLimit()
		{
			Coefficient = 1m;
		}

		public object Clone()
		{
			return new Mpc4g2AdaptiveMonitoringLimit
			{
				LowerLimit = LowerLimit,
				UpperLimit = UpperLimit,
				Coefficient = Coefficient
			};
		}
	}
}

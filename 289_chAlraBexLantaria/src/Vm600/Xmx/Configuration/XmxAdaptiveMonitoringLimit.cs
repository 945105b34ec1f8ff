using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public class XmxAdaptiveMonitoringLimit : ConfigurationNodeChild, IAdaptiveMonitoringLimit, ICloneable
	{
		public const decimal COEFFICIENT_MIN_VALUE = 0m;

		public const decimal COEFFICIENT_MAX_VALUE = 10m;

		public static readonly PersistedElementDefinition<XmxAdaptiveMonitoringLimit> PersistanceDefinition = new PersistedElementDefinition<XmxAdaptiveMonitoringLimit>(nameof(XmxAdaptiveMonitoringLimit), new IPropertyDefinition<XmxAdaptiveMonitoringLimit>[]
		{
			new ObjectDefinition<XmxAdaptiveMonitoringLimit, PhysicalValue>(nameof(LowerLimit), l => l.LowerLimit, (l, v) => l.LowerLimit = v, true),
			new ObjectDefinition<XmxAdaptiveMonitoringLimit, PhysicalValue>(nameof(UpperLimit), l => l.UpperLimit, (l, v) => l.UpperLimit = v, true),
			new ObjectDefinition<XmxAdaptiveMonitoringLimit, decimal>(nameof(Coefficient), l => l.Coefficient, (l, v) => l.Coefficient = v, true)
		}, () => new XmxAdaptiveMonitoringLimit(), null);

		public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty("Parent")]
		public XmxFixedLimitsAlarm Alarm => GetValue<XmxFixedLimitsAlarm>(nameof(Alarm));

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

		public XmxAdaptiveMonitoringLimit()
		{
			Coefficient = 1m;
		}

		public object Clone()
		{
			return new XmxAdaptiveMonitoringLimit
			{
				LowerLimit = LowerLimit,
				UpperLimit = UpperLimit,
				Coefficient = Coefficient
			};
		}
	}
}

using ch.AlraBex.Lantaria.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract partial class Mpc4g2StaticDataEntity : Mpc4g2DataEntity, IMpc4g2StaticDataEntity
	{
		public static readonly PersistedElementDefinition<Mpc4g2StaticDataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StaticDataEntity>(nameof(Mpc4g2StaticDataEntity), new IPropertyDefinition<Mpc4g2StaticDataEntity>[]
		{
			new ObjectDefinition<Mpc4g2StaticDataEntity, DataAndOutputType>(nameof(OutputType), dataEntity => dataEntity.OutputType, (dataEntity, outputType) => dataEntity.OutputType = outputType, true),
			new ObjectDefinition<Mpc4g2StaticDataEntity, ushort>(nameof(MeasurementOutputNumber), dataEntity => dataEntity.MeasurementOutputNumber, (dataEntity, measurementOutputNumber) => dataEntity.MeasurementOutputNumber = measurementOutputNumber, true),
			new ObjectDefinition<Mpc4g2StaticDataEntity, Mpc4g2ScalarComponent>(nameof(AmplitudeScalarComponent), dataEntity => dataEntity.AmplitudeScalarComponent, (dataEntity, scalarComponent) => dataEntity.AmplitudeScalarComponent = scalarComponent, true),
			new ObjectDefinition<Mpc4g2StaticDataEntity, Mpc4g2AmplitudeFixedLimitsAlarm>(nameof(AmplitudeFixedLimitsAlarm), dataEntity => dataEntity.AmplitudeFixedLimitsAlarm, (dataEntity, alarm) => dataEntity.AmplitudeFixedLimitsAlarm = alarm, true),
			new ObjectDefinition<Mpc4g2StaticDataEntity, bool>(nameof(UseCustomFullDisplayValues), dataEntity => dataEntity.UseCustomFullDisplayValues, (dataEntity, useCustomFullDisplayValues) => dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues, true),
			new ObjectDefinition<Mpc4g2StaticDataEntity, PhysicalValue>(nameof(CustomMinFullDisplayValue), dataEntity => dataEntity.CustomMinFullDisplayValue, (dataEntity, value) => dataEntity.CustomMinFullDisplayValue = value, true),
			new ObjectDefinition<Mpc4g2StaticDataEntity, PhysicalValue>(nameof(CustomMaxFullDisplayValue), dataEntity => dataEntity.CustomMaxFullDisplayValue, (dataEntity, value) => dataEntity.CustomMaxFullDisplayValue = value, true),
			new CollectionDefinition<Mpc4g2StaticDataEntity, Mpc4g2MeasurementInputBooleanEntity>(nameof(BooleanEntities), dataEntity => dataEntity.BooleanEntities, (dataEntity, entity) => dataEntity.BooleanEntities.Add(entity), (dataEntity, entity) => dataEntity.BooleanEntities.Remove(entity))
		}, Mpc4g2DataEntity.PersistanceDefinition);

		protected Mpc4g2StaticDataEntity()
		{
			BooleanEntities = new LantariaObservableCollection<Mpc4g2MeasurementInputBooleanEntity>();
		}

		protected Mpc4g2StaticDataEntity(Guid id)
			: base(id)
		{
			BooleanEntities = new LantariaObservableCollection<Mpc4g2MeasurementInputBooleanEntity>();
		}

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StaticDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected virtual ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

		public virtual DataAndOutputType OutputType
		{
			get => GetValue<DataAndOutputType>();
			set => SetValue(value);
		}

		public override Rectifier MeasuredDataRectifier { get; }

		[DependsOnProperty("Parent")]
		public IMpc4g2StaticDataEntityOwner EntityOwner => Parent as IMpc4g2StaticDataEntityOwner;

		public ushort MeasurementOutputNumber
		{
			get => GetValue<ushort>();
			set => SetValue(value);
		}

		public Mpc4g2ScalarComponent AmplitudeScalarComponent
		{
			get => GetValue<Mpc4g2ScalarComponent>();
			set => SetValue(value);
		}

		public Mpc4g2AmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm
		{
			get => GetValue<Mpc4g2AmplitudeFixedLimitsAlarm>();
			set => SetValue(value);
		}

		IAmplitudeFixedLimitsAlarm IAlarmStaticDataEntity.AmplitudeFixedLimitsAlarm
		{
			get => AmplitudeFixedLimitsAlarm;
			set => AmplitudeFixedLimitsAlarm = (Mpc4g2AmplitudeFixedLimitsAlarm)value;
		}

		public abstract IEnumerable<Mpc4g2ScalarComponent> ScalarComponents { get; }

		IEnumerable<IScalarComponent> IStaticDataEntity.ScalarComponents => ScalarComponents;

		public IEnumerable<ScalarComponentDimension> AvailableScalarComponentDimensions => ScalarComponents.Select(c => c.Dimension).Distinct();

		public override IEnumerable<IAlarm> SpecificAlarms
		{
			get
			{
				if (AmplitudeFixedLimitsAlarm != null)
				{
					yield return AmplitudeFixedLimitsAlarm;
				}
			}
		}

		public bool UseCustomFullDisplayValues
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		public PhysicalValue CustomMinFullDisplayValue
		{
			get => GetValue<PhysicalValue>();
			set => SetValue(value);
		}

		public PhysicalValue CustomMaxFullDisplayValue
		{
			get => GetValue<PhysicalValue>();
			set => SetValue(value);
		}

		public abstract PhysicalValue DefaultMinFullDisplayValue { get; }

		public abstract PhysicalValue DefaultMaxFullDisplayValue { get; }

		[DependsOnProperty(nameof(DefaultMinFullDisplayValue))]
		[DependsOnProperty(nameof(CustomMinFullDisplayValue))]
		public PhysicalValue MinFullDisplayValue => UseCustomFullDisplayValues && CustomMinFullDisplayValue != null ? CustomMinFullDisplayValue : DefaultMinFullDisplayValue;

		[DependsOnProperty(nameof(DefaultMaxFullDisplayValue))]
		[DependsOnProperty(nameof(CustomMaxFullDisplayValue))]
		public PhysicalValue MaxFullDisplayValue => UseCustomFullDisplayValues && CustomMaxFullDisplayValue != null ? CustomMaxFullDisplayValue : DefaultMaxFullDisplayValue;

		public override Rectifier PreferredRectifier => MeasuredDataRectifier;

		public PhysicalQuantity GetDefaultPhysicalQuantity()
		{
			return EntityOwner?.GetDefaultPhysicalQuantity(PrimaryScalarComponentDimension, this);
		}

		public virtual PhysicalQuantity GetPhysicalQuantity(ScalarComponentDimension dimension)
		{
			return EntityOwner?.GetDefaultPhysicalQuantity(dimension, this);
		}

		public bool TryGetScalarComponent(ScalarComponentDimension dimension, out Mpc4g2ScalarComponent scalarComponent)
		{
			scalarComponent = ScalarComponents.FirstOrDefault(c => c.Dimension == dimension);
			return scalarComponent != null;
		}

		public virtual bool TryGetAlarm(ScalarComponentDimension dimension, out Mpc4g2FixedLimitsAlarm alarm)
		{
			alarm = dimension == PrimaryScalarComponentDimension ? AmplitudeFixedLimitsAlarm : null;
			return alarm != null;
		}

		public virtual PhysicalValue GetDefaultMaxFullDisplayValue(Mpc4g2ScalarComponent scalarComponent)
		{
			return MaxFullDisplayValue;
		}

		public virtual PhysicalValue GetDefaultMinFullDisplayValue(Mpc4g2ScalarComponent scalarComponent)
		{
			return MinFullDisplayValue;
		}

		protected void UpdateFullDisplayRange()
		{
			if (PhysicalQuantity != null)
			{
				CustomMinFullDisplayValue = GetMatchingPhysicalValue(CustomMinFullDisplayValue, PhysicalQuantity, _ => DefaultMinFullDisplayValue);
				CustomMaxFullDisplayValue = GetMatchingPhysicalValue(CustomMaxFullDisplayValue, PhysicalQuantity, _ => DefaultMaxFullDisplayValue);
			}
		}

		internal Rectifier GetPreferredDataRectifier(ScalarComponentDimension dimension)
		{
			return GetMeasuredDataRectifier(dimension);
		}

		internal virtual Rectifier GetMeasuredDataRectifier(ScalarComponentDimension dimension)
		{
			return null;
		}

		public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
		{
			return new List<ILantariaEntity> { this };
		}

		public IEnumerable<IAlarm> GetSourceAlarms()
		{
			return Alarms;
		}

		public override void HandleParentChainChanged()
		{
			base.HandleParentChainChanged();
			RaisePropertyChanged(nameof(MinFullDisplayValue));
			RaisePropertyChanged(nameof(MaxFullDisplayValue));
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.AddRange(ScalarComponents);
			children.AddRange(SpecificAlarms);
			children.AddRange(BooleanEntities);
		}
	}
}

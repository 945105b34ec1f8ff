/*
 * An abstract base for configuration data entities that carry no time dimension. It declares which
 * properties are persisted and chains them to the parent entity's definition. It works out an
 * effective full-display range, taking the custom minimum and maximum when the custom flag is set
 * and the value exists, and the subclass default otherwise. It finds its owner through the parent
 * chain and hands physical-quantity lookup, same-node linking and processing-block lookup to that
 * owner. It adds validation rules for the custom range and exposes its scalar components and
 * specific alarms as child configuration nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	/// <summary>
	///     Base definition for all static entities. i.e. timeless dataentities
	/// </summary>
	public abstract class XmxStaticDataEntity : XmxDataEntity, IXmxStaticDataEntity
	{
		/// <summary>
		/// Each entry pairs a getter and a setter lambda for one persisted property. Passing
		/// XmxDataEntity.PersistanceDefinition as the parent definition leaves the inherited
		/// properties to the base level, so only the properties added here are listed.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxStaticDataEntity>
			PersistanceDefinition = new PersistedElementDefinition<XmxStaticDataEntity>(
				nameof(XmxStaticDataEntity),
				new IPropertyDefinition<XmxStaticDataEntity>[]
				{
					new ObjectDefinition<XmxStaticDataEntity, DataAndOutputType>(nameof(OutputType),
						scalarDataEntity => scalarDataEntity.OutputType,
						(scalarDataEntity, outputType) => scalarDataEntity.OutputType = outputType, true),
					new ObjectDefinition<XmxStaticDataEntity, ushort>(nameof(MeasurementOutputNumber),
						scalarDataEntity => scalarDataEntity.MeasurementOutputNumber,
						(scalarDataEntity, measurementOutputNumber) =>
							scalarDataEntity.MeasurementOutputNumber = measurementOutputNumber, true),
					new ObjectDefinition<XmxStaticDataEntity, bool>(nameof(UseCustomFullDisplayValues),
						dataEntity => dataEntity.UseCustomFullDisplayValues,
						(dataEntity, useCustomFullDisplayValues) =>
							dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues, true),
					new ObjectDefinition<XmxStaticDataEntity, bool>(nameof(UseCustomFullDisplayValues),
						dataEntity => dataEntity.UseCustomFullDisplayValues,
						(dataEntity, useCustomFullDisplayValues) =>
							dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues, true),
					new ObjectDefinition<XmxStaticDataEntity, PhysicalValue>(
						nameof(CustomMinFullDisplayValue), dataEntity => dataEntity.CustomMinFullDisplayValue,
						(dataEntity, customMinFullDisplayValue) =>
							dataEntity.CustomMinFullDisplayValue = customMinFullDisplayValue,
						true),
					new ObjectDefinition<XmxStaticDataEntity, PhysicalValue>(
						nameof(CustomMaxFullDisplayValue), dataEntity => dataEntity.CustomMaxFullDisplayValue,
						(dataEntity, customMaxFullDisplayValue) =>
							dataEntity.CustomMaxFullDisplayValue = customMaxFullDisplayValue,
						true)
				},
				XmxDataEntity.PersistanceDefinition,
				null);

		protected XmxStaticDataEntity()
		{
		}

		protected XmxStaticDataEntity(Guid id)
			: base(id)
		{
		}

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxStaticDataEntity;

		/// <summary>
		/// Subclasses name the dimension that GetDefaultPhysicalQuantity asks the owner about.
		/// </summary>
		protected abstract ScalarComponentDimension PrimaryScalarComponentDimension { get; }

		public virtual DataAndOutputType OutputType
		{
			get => GetValue<DataAndOutputType>();
			set => SetValue(value);
		}

		public ushort MeasurementOutputNumber
		{
			get => GetValue<ushort>();
			set => SetValue(value);
		}

		/// <summary>
		/// This is re-evaluated when Parent changes. When there is no owner it is null, and every
		/// owner-based method below then returns null or adds nothing.
		/// </summary>
		[DependsOnProperty(nameof(Parent))]
		public IXmxStaticDataEntityOwner EntityOwner => GetValue<IXmxStaticDataEntityOwner>();

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override Rectifier PreferredRectifier => MeasuredDataRectifier;

		public override Rectifier MeasuredDataRectifier { get; }

		IEnumerable<IScalarComponent> IStaticDataEntity.ScalarComponents => ScalarComponents;

		public abstract IEnumerable<XmxScalarComponent> ScalarComponents { get; }

		public abstract int DeviceOutputCount { get; }

		public override XmxMeasurementMode MeasurementMode => XmxMeasurementMode.Principal;

		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities.UseCustomFullDisplayRange))]
		public bool UseCustomFullDisplayValues
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		[DependsOnProperty(nameof(DefaultMaxFullDisplayValue))]
		[DependsOnProperty(nameof(CustomMaxFullDisplayValue))]
		public PhysicalValue MaxFullDisplayValue
		{
			// With the flag true and the custom maximum null, the default is still returned. With
			// the flag false, a stored custom value is ignored here but stays stored.
			get
			{
				if (UseCustomFullDisplayValues && CustomMaxFullDisplayValue != null)
				{
					return CustomMaxFullDisplayValue;
				}

				return DefaultMaxFullDisplayValue;
			}
		}

		[DependsOnProperty(nameof(DefaultMinFullDisplayValue))]
		[DependsOnProperty(nameof(CustomMinFullDisplayValue))]
		public PhysicalValue MinFullDisplayValue
		{
			// Uses the same selection rule as MaxFullDisplayValue, applied to the minimum values.
			get
			{
				if (UseCustomFullDisplayValues && CustomMinFullDisplayValue != null)
				{
					return CustomMinFullDisplayValue;
				}

				return DefaultMinFullDisplayValue;
			}
		}

		public abstract PhysicalValue DefaultMinFullDisplayValue { get; }
		public abstract PhysicalValue DefaultMaxFullDisplayValue { get; }

		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities.CustomMinimumFullDisplayRangeValue))]
		public PhysicalValue CustomMinFullDisplayValue
		{
			get => GetValue<PhysicalValue>();
			set => SetValue(value);
		}

		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities.CustomMaximumFullDisplayRangeValue))]
		public PhysicalValue CustomMaxFullDisplayValue
		{
			get => GetValue<PhysicalValue>();
			set => SetValue(value);
		}

		public PhysicalQuantity GetDefaultPhysicalQuantity()
		{
			// The null-conditional call gives null instead of throwing when the entity has no
			// owner yet.
			return EntityOwner?.GetDefaultPhysicalQuantity(PrimaryScalarComponentDimension, this);
		}

		public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
		{
			// The entity itself is the only alarm source it reports.
			return new List<ILantariaEntity> { this };
		}

		public IEnumerable<IAlarm> GetSourceAlarms()
		{
			return Alarms;
		}

		public virtual PhysicalQuantity GetPhysicalQuantity(ScalarComponentDimension dimension)
		{
			return EntityOwner?.GetDefaultPhysicalQuantity(dimension, this);
		}

		public bool TryGetScalarComponent(ScalarComponentDimension dimension, out XmxScalarComponent scalarComponent)
		{
			// If several components share a dimension, the first one wins. When none matches, the
			// method returns false and the out value is null.
			scalarComponent = ScalarComponents.FirstOrDefault(c => c.Dimension == dimension);
			return scalarComponent != null;
		}

		public virtual PhysicalValue GetDefaultMaxFullDisplayValue(XmxScalarComponent scalarComponent)
		{
			// The component argument is not used at this level, so every component gets the
			// entity-wide range unless a subclass overrides this.
			return MaxFullDisplayValue;
		}

		public virtual PhysicalValue GetDefaultMinFullDisplayValue(XmxScalarComponent scalarComponent)
		{
			return MinFullDisplayValue;
		}

		public override void HandleParentChainChanged()
		{
			// The base runs first so the new parent chain, and with it the owner, is in place
			// before the custom values are recomputed against the current physical quantity.
			base.HandleParentChainChanged();
			UpdateFullDisplayRange();
			// The effective values are read-only computed properties with no setter to raise these
			// notifications, so they are raised here after the range update.
			RaisePropertyChanged(nameof(MinFullDisplayValue));
			RaisePropertyChanged(nameof(MaxFullDisplayValue));
		}

		public override ValidationRuleSet GetValidationRules()
		{
			// The base rules are merged below into one set keyed by the runtime type, so
			// subclasses inherit both levels.
			var baseRules = base.GetValidationRules();
			var myRules = new List<IValidationRule>
			{
				/*
				 * Rule:    All phyiscal values must have same physical unit
				 *			=>	customMinFullDisplayValue != null &&
				 *				customMaxFullDisplayValue != null 
				 *				=>	customMinFullDisplayValue.unit == customMaxFullDisplayValue.unit
				 */
				new ValueComparisonValidationRule<XmxStaticDataEntity>(ValidationResultLevel.ActivationError,
					de => de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit),
					_ => true,
					ValueComparisonType.Equals,
					_ => Localization.Packages.Common.DataEntities.CustomFullDisplayRangeValuesShouldHaveTheSameUnit,
					de =>
						de.CustomMinFullDisplayValue != null &&
						de.CustomMaxFullDisplayValue != null),

				/*
				 * Rule:    if custom range is set then custum min should be less than custom max
				 *			=>	customMinFullDisplayValue != null &&
				 *				customMaxFullDisplayValue != null &&
				 *				customMinFullDisplayValue.unit == customMaxFullDisplayValue.unit
				 *				=>	customMinFullDisplayValue < customMaxFullDisplayValue
				 */
				new ValueComparisonValidationRule<XmxStaticDataEntity>(ValidationResultLevel.ActivationError,
					de => de.CustomMinFullDisplayValue,
					de => de.CustomMaxFullDisplayValue,
					ValueComparisonType.Less,
					_ => Localization.Packages.Common.DataEntities
						.CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue,
					de =>
						de.CustomMinFullDisplayValue != null && de.CustomMaxFullDisplayValue != null &&
						de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit))
			};

			return new ValidationRuleSet(GetType(), myRules, baseRules);
		}

		internal Rectifier GetPreferredDataRectifier(ScalarComponentDimension dimension)
		{
			// The preferred rectifier for a dimension is always the measured one.
			return GetMeasuredDataRectifier(dimension);
		}

		/// <summary>
		/// This level returns null for every dimension.
		/// </summary>
		internal virtual Rectifier GetMeasuredDataRectifier(ScalarComponentDimension dimension)
		{
			//Note:
			//As default no rectifier defined. Should be overridden by all sub classes
			return null;
		}

		protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
		{
			// Same-node links are resolved by the owner into a list of IDataEntity, then narrowed
			// to T and to the optional filter; a null filter accepts all. Other link kinds go to
			// the base.
			if (link == DataEntityLink.SameNode)
			{
				var res = new List<IDataEntity>();
				EntityOwner?.GetLinkedDataEntities(link, res);
				entities.AddRange(res.OfType<T>().Where(e => filter == null || filter(e)));
			}
			else
			{
				base.GetLinkedDataEntities(link, filter, entities);
			}
		}

		protected override T GetProcessingBlock<T>()
		{
			// The explicit cast throws if the owner does not implement IXmxDataEntityOwner. A null
			// owner gives null, and so does a processing block that is not a T.
			return ((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock as T;
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// The full tree lists base children first, then scalar components, then alarms.
			base.GetChildren(children);
			children.AddRange(ScalarComponents);
			children.AddRange(SpecificAlarms);
		}

		protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
		{
			// Only the hardware view gets children here, alarms before components. The base is not
			// called, so every other view adds nothing at this level.
			if (Equals(view, ConfigurationView.Hardware))
			{
				children.AddRange(SpecificAlarms);
				children.AddRange(ScalarComponents);
			}
		}

		protected void UpdateFullDisplayRange()
		{
			// Without a physical quantity the custom values are left as they are. Otherwise each
			// one is passed, with a fallback that ignores its argument and returns the matching
			// default.
			if (PhysicalQuantity != null)
			{
				CustomMinFullDisplayValue = GetMatchingPhysicalValue(CustomMinFullDisplayValue,
					PhysicalQuantity, _ => DefaultMinFullDisplayValue);
				CustomMaxFullDisplayValue = GetMatchingPhysicalValue(CustomMaxFullDisplayValue,
					PhysicalQuantity, _ => DefaultMaxFullDisplayValue);
			}
		}

		/// <summary>
		///     Reset custom display ranges to default values
		/// </summary>
		private void ResetFullDisplayRange()
		{
			// Unlike UpdateFullDisplayRange, this passes null in place of the current custom value
			// and does not check PhysicalQuantity for null first.
			CustomMinFullDisplayValue = GetMatchingPhysicalValue(null,
				PhysicalQuantity, _ => DefaultMinFullDisplayValue);
			CustomMaxFullDisplayValue = GetMatchingPhysicalValue(null,
				PhysicalQuantity, _ => DefaultMaxFullDisplayValue);
		}
	}
}

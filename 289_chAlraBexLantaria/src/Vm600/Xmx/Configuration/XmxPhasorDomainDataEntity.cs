/*
 * Describes a phasor measurement entity built from three scalar components: amplitude from the
 * base class, plus phase and frequency created here. It therefore reports three device outputs and
 * a fixed XY output type. An entity built from domain parameters creates the phase and frequency
 * components itself. One built from a Guid is left for the persistence definition to fill through
 * the private setters. Both axis display ranges are derived from the amplitude maximum, and the
 * phase rectifier also serves the phase and peak amplitude dimensions.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.PhasorDataEntity_Name))]
	public class XmxPhasorDomainDataEntity : XmxStaticDomainDataEntity, IXmxPhasorDataEntity
	{
		/// <summary>
		/// Built once in the static constructor, it chains this type's two component properties
		/// onto the base static domain definition.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxPhasorDomainDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxPhasorDataEntity;

		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

        /// <summary>
        /// One output for each scalar component: amplitude, phase and frequency.
        /// </summary>
        public override int DeviceOutputCount => 3;

        public XmxScalarComponent PhaseScalarComponent
		{
			get { return GetValue<XmxScalarComponent>(nameof(PhaseScalarComponent)); }
			private set { SetValue(value, nameof(PhaseScalarComponent)); }
		}

		public XmxScalarComponent FrequencyScalarComponent
		{
			get { return GetValue<XmxScalarComponent>(nameof(FrequencyScalarComponent)); }
			private set { SetValue(value, nameof(FrequencyScalarComponent)); }
		}

		public override DataType DataType => DataType.Phasor;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override IEnumerable<IAlarm> SpecificAlarms
		{
			get
			{
				// Copies the base alarms into a new list so the base sequence is left unchanged,
				// then hands the amplitude fixed-limits alarm to DoIfNotNull with the list's Add.
				var enumerable = new List<IAlarm>(base.SpecificAlarms);
				AmplitudeFixedLimitsAlarm.DoIfNotNull(enumerable.Add);

				return enumerable;
			}
		}

		/// <summary>
		/// Null when the entity has no owner; otherwise the owner picks the default quantity for
		/// the phase dimension.
		/// </summary>
		public PhysicalQuantity PhasePhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Phase, this);

		public Rectifier PhasePreferredRectifier => PhaseMeasuredDataRectifier;

		public PhysicalValue PhaseMaxFullDisplayValue => GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Phase);

		public PhysicalValue PhaseMinFullDisplayValue => GetDefaultMinFullDisplayValue(ScalarComponentDimension.Phase);

		public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

		/// <summary>
		/// Symmetric around zero, so a maximum of 10 gives a minimum of -10; it stays null when no
		/// maximum is set.
		/// </summary>
		public PhysicalValue XMinFullDisplayValue => MaxFullDisplayValue != null ? MaxFullDisplayValue * -1 : null;

		public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

		public PhysicalValue YMinFullDisplayValue => MaxFullDisplayValue != null ? MaxFullDisplayValue * -1 : null;

		public PhysicalQuantity FrequencyPhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Frequency, this);

		public PhysicalValue FrequencyMaxFullDisplayValue => GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Frequency);

		public PhysicalValue FrequencyMinFullDisplayValue => GetDefaultMinFullDisplayValue(ScalarComponentDimension.Frequency);

		/// <summary>
		/// Builds a new array on every call, ordered amplitude, phase, frequency.
		/// </summary>
		public override IEnumerable<XmxScalarComponent> ScalarComponents => new[]
			{AmplitudeScalarComponent, PhaseScalarComponent, FrequencyScalarComponent};

		/// <summary>
		/// Always XY, and the empty setter ignores any assigned value.
		/// </summary>
		public override DataAndOutputType OutputType { get => DataAndOutputType.Xy; set { } }

		/// <summary>
		/// Set once per instance and never replaced; PhasePreferredRectifier and
		/// GetMeasuredDataRectifier both return it.
		/// </summary>
		public Rectifier PhaseMeasuredDataRectifier { get; } = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

		/// <summary>
		/// Used by the persistence factory and creates no components, because loading assigns them
		/// through the property definitions.
		/// </summary>
		internal XmxPhasorDomainDataEntity(Guid id)
			: base(id)
		{
		}

		public XmxPhasorDomainDataEntity(IDomainParameters domainParameters)
			: base(domainParameters)
		{
			// Only this constructor creates the phase and frequency components, with indices 1 and
			// 2.
			InitializeScalarComponents();
		}

		internal override Rectifier GetMeasuredDataRectifier(ScalarComponentDimension dimension)
        {
			// Phase and AmplitudeWithPeakAndBug both use the phase rectifier, while every other
			// dimension, plain Amplitude included, falls back to the base choice.
			return dimension is ScalarComponentDimension.AmplitudeWithPeakAndBug or ScalarComponentDimension.Phase
				? PhaseMeasuredDataRectifier
                : base.GetMeasuredDataRectifier(dimension);
		}

		private void InitializeScalarComponents()
		{
			PhaseScalarComponent = new XmxScalarComponent(1, ScalarComponentDimension.Phase );
			FrequencyScalarComponent = new XmxScalarComponent(2, ScalarComponentDimension.Frequency);
		}

        static XmxPhasorDomainDataEntity()
		{
			const string persistanceDefinitionName = nameof(XmxPhasorDomainDataEntity);

			// Both component properties are stored by name and written back through the private
			// setters when an entity is loaded.
			IPropertyDefinition<XmxPhasorDomainDataEntity>[] properties = {
				new ObjectDefinition<XmxPhasorDomainDataEntity, XmxScalarComponent>(
					nameof(FrequencyScalarComponent),
					entity => entity.FrequencyScalarComponent,
					(entity, scalarComponent) => entity.FrequencyScalarComponent = scalarComponent,
					true),
				new ObjectDefinition<XmxPhasorDomainDataEntity, XmxScalarComponent>(
					nameof(PhaseScalarComponent),
					entity => entity.PhaseScalarComponent,
					(entity, scalarComponent) => entity.PhaseScalarComponent = scalarComponent,
					true)
			};

			// The factory lambda uses the Guid constructor, and the last argument links in the
			// base definition's properties.
			PersistanceDefinition = new PersistedElementDefinition<XmxPhasorDomainDataEntity>(
				persistanceDefinitionName,
				properties,
				id => new XmxPhasorDomainDataEntity(id),
				XmxStaticDomainDataEntity.PersistanceDefinition
			);
		}

	}

}

/*
 * Vector data entity for the domain-based path. Next to the primary amplitude component it owns a
 * phase component, persisted as a contained child under "PhaseScalarComponentId", and it reports
 * two device outputs. It appends the amplitude fixed-limits alarm to the inherited alarms. Phase
 * quantity and display limits come from owner or base defaults for the Phase dimension. X and Y
 * ranges are mirrored around zero from MaxFullDisplayValue. The phase component is created only by
 * the domain-parameters constructor; the internal constructors leave it to persistence or later
 * setup.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	using System;
	using System.Collections.Generic;
	using Common.Configuration;
	using Common.Configuration.Alarms;
	using Common.Configuration.DataEntities;
	using Common.Configuration.ValidationFramework.Rules;
	using DataTypes;
	using Model;
	using Persistance.Definitions;
	using Lantaria;
	using Localization.Packages.Vm600;
	using ObjectDefinition.PropertyDefinition;

	[LocalizedDisplayName(typeof(DataEntities), nameof(DataEntities.VectorDataEntity_Name))]
	public class XmxVectorDomainDataEntity : XmxStaticDomainDataEntity, IXmxVectorDataEntity, IXmxPhaseExtractedDataOwnerDataEntity
	{
		public static readonly PersistedElementDefinition<XmxVectorDomainDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxVectorDomainDataEntity>(
			nameof(XmxVectorDomainDataEntity),
			new IPropertyDefinition<XmxVectorDomainDataEntity>[]
			{
				new ObjectDefinition<XmxVectorDomainDataEntity, XmxScalarComponent>(
					"PhaseScalarComponentId",
					entity => entity.PhaseScalarComponent,
					(entity, scalarComponent) => { entity.PhaseScalarComponent = scalarComponent; },true //Contained by parent
				),
			},
			(id) => new XmxVectorDomainDataEntity(id),
			XmxStaticDomainDataEntity.PersistanceDefinition
		);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxVectorDataEntity;

		/// <summary>
		/// Tells the base class that amplitude, not phase, is the main component of this entity.
		/// </summary>
		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

		public override int DeviceOutputCount => 2;

		public XmxScalarComponent PhaseScalarComponent
		{
			get => GetValue<XmxScalarComponent>();
			private set => SetValue(value);
		}

		public override DataType DataType => DataType.Vector;

		#region IVectorDataEntity Members

		public override IEnumerable<IAlarm> SpecificAlarms
		{
			get
			{
				// The base alarms are copied into a new list so that adding the amplitude alarm
				// builds a fresh sequence on each read.
				var alarms = new List<IAlarm>( base.SpecificAlarms );
				AmplitudeFixedLimitsAlarm.DoIfNotNull( alarms.Add );
				return alarms;
			}
		}

		/// <summary>
		/// Returns null when the entity has no owner yet, so callers must handle a missing
		/// quantity.
		/// </summary>
		public PhysicalQuantity PhasePhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity( ScalarComponentDimension.Phase, this );

		/// <summary>
		/// The preferred phase rectifier is the same object as the measured one, so both always
		/// agree.
		/// </summary>
		public Rectifier PhasePreferredRectifier => PhaseMeasuredDataRectifier;

		/// <summary>
		/// Set once per instance and shared with GetMeasuredDataRectifier for the Phase and Phase1X
		/// dimensions.
		/// </summary>
		public Rectifier PhaseMeasuredDataRectifier { get; } = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

		public PhysicalValue PhaseMaxFullDisplayValue => GetDefaultMaxFullDisplayValue( ScalarComponentDimension.Phase );

		public PhysicalValue PhaseMinFullDisplayValue => GetDefaultMinFullDisplayValue( ScalarComponentDimension.Phase );

		public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

		/// <summary>
		/// The minimum mirrors the maximum, so a maximum of 10 in display units gives an X range of
		/// -10 to 10; null is passed through when no maximum exists.
		/// </summary>
		public PhysicalValue XMinFullDisplayValue => ( MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1 );

		public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

		public PhysicalValue YMinFullDisplayValue => ( MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1 );

		#endregion //IVectorDataEntity Members
		#region IScalarComponentOwner Members

		public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent, PhaseScalarComponent };

		#endregion //IScalarComponentOwner Members
		#region IDefinedObject

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		internal XmxVectorDomainDataEntity()
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="XmxVectorDomainDataEntity" /> class.
		/// </summary>
		/// <param name="domainParameters">Domain parameters.</param>
		public XmxVectorDomainDataEntity( IDomainParameters domainParameters ) : base( domainParameters )
		{
			InitializeScalarComponents();
		}

		internal XmxVectorDomainDataEntity( Guid id ) : base( id )
		{
		}

		/// <summary>
		/// The getter always returns VectorUnfiltered, and the empty setter discards any value
		/// assigned, so this entity cannot change its output type.
		/// </summary>
		public override DataAndOutputType OutputType {
			get {
				return DataAndOutputType.VectorUnfiltered;
			}
			set { }
		}

		/// <summary>
		/// Both Phase and Phase1X map to the phase rectifier; amplitude and any other dimension
		/// fall through to the base class.
		/// </summary>
		internal override Rectifier GetMeasuredDataRectifier( ScalarComponentDimension dimension )
		{
			if( dimension == ScalarComponentDimension.Phase || dimension == ScalarComponentDimension.Phase1X )
			{
				return PhaseMeasuredDataRectifier;
			}
			return base.GetMeasuredDataRectifier( dimension );
		}

		private void InitializeScalarComponents()
		{
			// Index 1 with the Phase dimension; this fills the second slot of ScalarComponents,
			// after amplitude.
			PhaseScalarComponent = new XmxScalarComponent( 1, ScalarComponentDimension.Phase );
		}
	}
}

/*
 * Vector form of the VMax entity. Besides the amplitude component it owns an orientation scalar
 * component, persisted as a child contained by this entity, which gives two components and two
 * device outputs. The phase-related members are fixed: an angle quantity, no rectifiers, and a 0
 * to 360 degree display range converted to the angle default unit. Only the parameterless
 * constructor creates the orientation component. The Guid constructor, used by the persistence
 * factory, relies on the loader setting it through the private setter.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	using System;
	using System.Collections.Generic;

	using Common.Configuration;
	using Common.Configuration.DataEntities;

	using Model;
	using ObjectDefinition.PropertyDefinition;
	using Persistance;
	using Persistance.Definitions;
	using Localization.Packages.Vm600;

	public class XmxVMaxVectorDataEntity : XmxVMaxStaticDataEntity, IXmxVectorDataEntity
	{
		/// <summary>
		/// The ObjectDefinition setter is the only outside route to the private
		/// OrientationScalarComponent setter, and loading uses it to restore the component.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxVMaxVectorDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxVMaxVectorDataEntity>(
			nameof( XmxVMaxVectorDataEntity ),
			new IPropertyDefinition<XmxVMaxVectorDataEntity>[]
			{
				new ObjectDefinition<XmxVMaxVectorDataEntity, XmxScalarComponent>(
					nameof(OrientationScalarComponent),
					( entity ) => entity.OrientationScalarComponent,
					( entity, scalarComponent ) => { entity.OrientationScalarComponent = scalarComponent; },true //Contained by parent
				),
			},
			( id ) => new XmxVMaxVectorDataEntity( id ),
			XmxVMaxStaticDataEntity.PersistanceDefinition
		);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxVMaxVectorDataEntity;

		#region IDefinedObject

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		#region IVectorDataEntity Members
		/// <summary>
		///     DataType
		/// </summary>
		public override DataType DataType => DataType.Vector;
		#endregion //IVectorDataEntity Members
		#region IScalarComponentOwner Members

		/// <summary>
		/// Amplitude comes first and orientation second, matching DeviceOutputCount of 2.
		/// </summary>
		public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent, OrientationScalarComponent };

		public XmxScalarComponent OrientationScalarComponent
		{
			get => this.GetValue<XmxScalarComponent>( );
			private set => this.SetValue( value );
		}

		#endregion //IScalarComponentOwner Members

		public PhysicalQuantity OrientationPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

		public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

		/// <summary>
		/// Phase has no rectifier here, unlike the domain vector entity, which uses a phase
		/// rectifier.
		/// </summary>
		public Rectifier PhasePreferredRectifier => null;

		public Rectifier PhaseMeasuredDataRectifier => null;

		/// <summary>
		/// Evaluated once per instance at construction: 360 degrees is converted into whatever unit
		/// the angle quantity uses by default, and the minimum below does the same for 0.
		/// </summary>
		public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue( 360, SystemUnitsProvider.Units.Degree, true ).ConvertTo( SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit );

		public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue( 0, SystemUnitsProvider.Units.Degree, true ).ConvertTo( SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit );

		public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.TimeDomain.TruePeak.Peak;

		public override int DeviceOutputCount => 2;

		public XmxVMaxVectorDataEntity() : base()
		{
			InitializeScalarComponents( );
		}

		public XmxVMaxVectorDataEntity( Guid id ) : base( id )
		{
		}

		private void InitializeScalarComponents()
		{
			// Created with index 1 and the Orientation dimension; without this call a newly built
			// entity would report a null orientation component.
			OrientationScalarComponent = new XmxScalarComponent(1,ScalarComponentDimension.Orientation);
		}
	}
}

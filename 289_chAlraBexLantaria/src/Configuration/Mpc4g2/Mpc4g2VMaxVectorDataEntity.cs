using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration;
#if !CROSS_NET
#else
using ch.AlraBex.Lantaria.Geometry;
#endif

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), "VMaxVectorDataEntity_Name")]
	public class Mpc4g2VMaxVectorDataEntity : Mpc4g2VMaxStaticDataEntity, IMpc4g2VectorDataEntity, IMpc4g2OrientationExtractedDataOwnerDataEntity
	{
		/// <summary>
		/// The persisted element definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2VMaxVectorDataEntity> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2VMaxVectorDataEntity>(
				"897c6e29-2417-41f6-bedb-0c4d73ec8f22",
				new IPropertyDefinition<Mpc4g2VMaxVectorDataEntity>[]
				{
					new ObjectDefinition<Mpc4g2VMaxVectorDataEntity, Mpc4g2ScalarComponent>(
						"f2bb829f-78db-4fe9-9d1d-c07a6c9ea1be",
						entity => entity.OrientationScalarComponent,
						(entity, scalarComponent) => entity.OrientationScalarComponent = scalarComponent,
						true)
				},
				(id => new Mpc4g2VMaxVectorDataEntity(id)),
				Mpc4g2VMaxStaticDataEntity.PersistanceDefinition);

		#region Access

		public Mpc4g2ScalarComponent OrientationScalarComponent
		{
			get => GetValue<Mpc4g2ScalarComponent>(); private set => SetValue(value);
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2VMaxVectorDataEntity"/> class.
		/// </summary>
		public Mpc4g2VMaxVectorDataEntity()
		{
			InitializeScalarComponents();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2VMaxVectorDataEntity"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2VMaxVectorDataEntity(Guid id)
			: base(id)
		{ }

		/// <summary>
		/// Initialize scalar components.
		/// </summary>
		private void InitializeScalarComponents()
		{ 
			OrientationScalarComponent = new Mpc4g2ScalarComponent(1, ScalarComponentDimension.Orientation);
		}

		#endregion

		#region Overrides of Mpc4g2VMaxStaticDataEntity

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent, OrientationScalarComponent };

		public PhysicalQuantity OrientationPhysicalQuantity { get { return SystemUnitsProvider.PhysicalQuantities.Angle; } }

		public Rectifier OrientationPreferredRectifier { get { return null; } }

		public PhysicalQuantity PhasePhysicalQuantity
		{
			get { return SystemUnitsProvider.PhysicalQuantities.Angle; }
		}

		public Rectifier PhasePreferredRectifier
		{
			get { return null; }
		}

		public Rectifier PhaseMeasuredDataRectifier
		{
			get { return null; }
		}

		public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit);

		public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit);

		public override DataType DataType
		{
			get { return DataType.Vector; }
		}
		
		public override Rectifier MeasuredDataRectifier
		{
			get { return SystemRectifierProvider.TimeDomain.TruePeak.Peak; }
		}
		
		#endregion

		#region Overrides of Mpc4g2StaticDataEntity

		protected override T GetProcessingBlock<T>()
		{
			return ((IMpc4g2DataEntityOwner)EntityOwner)?.ProcessingBlock as T;
		}
		#endregion

		#region Implementation of IPersistedObject

		/// <summary>
		/// Gets the element definition.
		/// </summary>
		/// <value>
		/// The element definition.
		/// </value>
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion
		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2VMaxVectorDataEntity;
	}
}

/*
 * Defines an MPC vector data entity that adds an orientation scalar component to the SMax static
 * entity it derives from. It reports Angle as the physical quantity for orientation and phase,
 * fixes the phase display range at 0 to 360 degrees converted to the angle default unit, and uses
 * the time-domain true-peak rectifier for measured data. A static constructor builds the
 * persistence definition, which chains to the base definition and recreates instances through the
 * Guid constructor.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    using System;
    using Common.Configuration;
    using Common.Configuration.DataEntities;
    using Common.Configuration.Serialization.Xml;
    using LocalizedDisplayNameAttribute = global::ch.AlraBex.Lantaria.LocalizedDisplayNameAttribute;

    /// <summary>
    /// Orientation and Amplitude StaticDataEntity for MPC.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.SMaxVectorDataEntity_Name))]
    public class Mpc4g2SMaxVectorDataEntity : Mpc4g2SMaxStaticDataEntity, IMpc4g2VectorDataEntity, IMpc4g2OrientationExtractedDataOwnerDataEntity
    {
        /// <summary>
        /// The Persistance definition for this object
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SMaxVectorDataEntity> PersistanceDefinition;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SMaxVectorDataEntity"/> class.
        /// </summary>
        public Mpc4g2SMaxVectorDataEntity()
        {
            // Only the parameterless constructor creates the orientation component. The Guid
            // constructor used by the persistence factory leaves it unset, so it stays unset
            // unless the persistence setter or other code assigns it.
            InitializeScalarComponents();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SMaxVectorDataEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public Mpc4g2SMaxVectorDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Initializes the scalar components.
        /// </summary>
        private void InitializeScalarComponents()
        {
            // The orientation dimension is what separates this component from the inherited
            // amplitude one. ScalarComponents returns both, amplitude first.
            OrientationScalarComponent = new Mpc4g2ScalarComponent(1, ScalarComponentDimension.Orientation);
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SMaxVectorDataEntity;

        /// <summary>
        /// Gets the orientation scalar component.
        /// </summary>
        /// <value>The orientation scalar component.</value>
        public Mpc4g2ScalarComponent OrientationScalarComponent
        {
            // The value comes from the base class's property store rather than a backing field.
            get => GetValue<Mpc4g2ScalarComponent>();
            // The setter is private, so the only writers are the initializer above and the
            // persistence setter lambda declared inside this class.
            private set => SetValue(value);
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent, OrientationScalarComponent };

        /// <inheritdoc />
        public PhysicalQuantity OrientationPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

        /// <inheritdoc />
        public Rectifier OrientationPreferredRectifier => null;

        /// <inheritdoc />
        public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

        /// <inheritdoc />
        public Rectifier PhasePreferredRectifier => null;

        /// <inheritdoc />
        public Rectifier PhaseMeasuredDataRectifier => null;

        /// <inheritdoc />
        public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit);

        /// <inheritdoc />
        public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit);

        /// <inheritdoc />
        public override DataType DataType => DataType.Vector;

        /// <inheritdoc />
        public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.TimeDomain.TruePeak.Peak;

        /// <inheritdoc />
        protected override T GetProcessingBlock<T>()
        {
            // A null owner gives null through the conditional access. A non-null owner that does
            // not implement IMpc4g2DataEntityOwner makes the direct cast throw. A processing block
            // that is not a T gives null through the as cast.
            return ((IMpc4g2DataEntityOwner)EntityOwner)?.ProcessingBlock as T;
        }

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        /// <summary>
        /// The static constructor runs once, before first use of the type, so PersistanceDefinition
        /// is ready before any instance or caller reads it.
        /// </summary>
        static Mpc4g2SMaxVectorDataEntity()
        {
            var name = "Mpc4g2VectorDataConfigurationNode";
            // Only the orientation component is listed here. The inherited properties come from
            // the base definition passed in below.
            var propertyDefinitions = new[]
            {
                new ObjectDefinition<Mpc4g2SMaxVectorDataEntity, Mpc4g2ScalarComponent>(
                    nameof(OrientationScalarComponent),
                    entity => entity.OrientationScalarComponent,
                    (entity, scalarComponent) => entity.OrientationScalarComponent = scalarComponent),
            };

            // Passing the base PersistanceDefinition as the last argument chains the two
            // definitions. Reading it here also forces the base class's static initialization to
            // run first.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SMaxVectorDataEntity>(
                name,
                propertyDefinitions,
                id => new Mpc4g2SMaxVectorDataEntity(id),
                Mpc4g2SMaxStaticDataEntity.PersistanceDefinition);
        }
    }
}

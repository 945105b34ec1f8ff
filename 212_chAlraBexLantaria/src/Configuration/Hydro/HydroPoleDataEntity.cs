/*
 * Static scalar hydro entity for one pole, exposing exactly one scalar component. Its automatic
 * user id is a resource family name, followed by a two-digit position when the processing block
 * holds several poles. Both constructors call Initialize, so the component exists on either
 * creation path, including the persistence factory.
 */
using System;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroPoleDataEntity : HydroStaticDataEntity, IHydroPoleDataEntity
    {
        private HydroScalarComponent _scalarComponent;

        public static readonly PersistedElementDefinition<HydroPoleDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<HydroPoleDataEntity>(nameof(HydroPoleDataEntity),
                                                                                         new IPropertyDefinition<HydroPoleDataEntity>[0],
                                                                                         id => new HydroPoleDataEntity(id),
                                                                                         HydroStaticDataEntity.PersistanceDefinition);



        /// <summary>
        /// A new one-element array on each read, holding the component created in Initialize.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<IScalarComponent> ScalarComponents => new[] { _scalarComponent };

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Scalar;

        private static string FamilyName => Properties.Resources.PoleDataEntityName;

        /// <summary>
        /// With three pole entities in the processing block, the second yields FamilyName + "_02".
        /// With one pole, or no processing block, only FamilyName and the underscore remain.
        /// </summary>
        public override string AutoUserId
        {
            get
            {
                var builder = new StringBuilder($"{FamilyName}_");

                var poles = ProcessingBlock?.GetEntities<HydroPoleDataEntity>().Values
                                           .ToList();

                if (poles?.Count > 1)
                {
                    // IndexOf is zero-based, hence the +1. An entity absent from the list gets -1
                    // + 1, giving "00".
                    builder.Append((poles.IndexOf(this) + 1).ToString("00"));
                }

                return builder.ToString();
            }
        }

        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.PoleDataEntity;

        public HydroPoleDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
           
            Initialize();
        }

        public HydroPoleDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// The component is created with this entity as its owner.
        /// </summary>
        private void Initialize()
        {
            _scalarComponent = new HydroScalarComponent(this);
        }
    }
}

/*
 * Persistable Hydro scalar data entity that owns exactly one HydroScalarComponent and derives a
 * display id from its position among the processing block's scalar entities. Both constructors
 * call Initialize, so the component exists whether the entity is created from a measurement type
 * or rebuilt from a persisted id by the factory in PersistanceDefinition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroScalarDataEntity : HydroStaticDataEntity, IScalarDataEntity
    {
        public static readonly PersistedElementDefinition<HydroScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<HydroScalarDataEntity>(
                typeof(HydroScalarDataEntity).Name,
                new IPropertyDefinition<HydroScalarDataEntity>[] { },
                id => new HydroScalarDataEntity(id),
                HydroStaticDataEntity.PersistanceDefinition
            );

        private HydroScalarComponent _scalarComponent;

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ScalarDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Returns a new one-element array on each call, always wrapping the same component
        /// instance.
        /// </summary>
        public override IEnumerable<IScalarComponent> ScalarComponents => new[] { _scalarComponent };

        public override DataType DataType => DataType.Scalar;

        public override string AutoUserId
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder("Scalar");

                // The order of this list decides the suffix. With no processing block the list is
                // null and the id stays plain.
                var scalarEntities = ProcessingBlock?.GetEntities<HydroScalarDataEntity>().Values.ToList();

                if (scalarEntities?.Count > 1)
                {
                    // A suffix is added only when there are several entities. For example, with
                    // three entities and this one second, the result is "Scalar02"; a single
                    // entity yields just "Scalar".
                    stringBuilder.Append((scalarEntities.IndexOf(this) + 1).ToString("00"));
                }

                return stringBuilder.ToString();
            }
        }

        public HydroScalarDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
            Initialize();
        }

        public HydroScalarDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        private void Initialize()
        {
            _scalarComponent = new HydroScalarComponent(this);
        }
    }
}

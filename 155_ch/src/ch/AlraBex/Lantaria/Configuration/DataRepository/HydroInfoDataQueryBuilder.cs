/*
 * Six query builders, each of which hands its row parser and one table definition singleton to the
 * DatabaseDataQueryBuilder constructor. The layer and probe rotor builders both accept
 * HydroRotorDataEntity and tell apart by the entity's parent, so one rotor entity matches at most
 * one of them. The other four builders add nothing beyond their table choice.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.DataRepository
{
    internal class HydroLayerRotorDataQueryBuilder : DatabaseDataQueryBuilder
    {
        public HydroLayerRotorDataQueryBuilder(IRowParser parser)
            : base(parser, HydroLayerRotorDataTableDefinition.Instance)
        {
        }

        /// <summary>
        /// Ignores the entity, so every entity this builder handles counts as light data.
        /// </summary>
        protected override bool IsLightData(Common.Configuration.DataEntities.IDataEntity entity)
        {
            return true;
        }

        public override bool IsSupported(Common.Configuration.Items.ILantariaEntity dataEntity)
        {
            // The as-cast gives null for any other entity type, which the null check turns into
            // false.
            var entity = dataEntity as HydroRotorDataEntity;
            // A rotor whose parent is not a HydroLayer is left to the probe builder or rejected.
            return entity != null && entity.Parent is HydroLayer;
        }
    }

    internal class HydroPoleDataQueryBuilder : DatabaseDataQueryBuilder
    {
        public HydroPoleDataQueryBuilder(IRowParser parser)
            : base(parser, HydroPoleDataTableDefinition.Instance)
        {
        }
    }

    internal class HydroProbeRotorDataQueryBuilder : DatabaseDataQueryBuilder
    {
        /// <summary>
        /// Reads rotor rows from HydroRotorDataTableDefinition, whereas layer rotors use
        /// HydroLayerRotorDataTableDefinition.
        /// </summary>
        public HydroProbeRotorDataQueryBuilder(IRowParser parser)
            : base(parser, HydroRotorDataTableDefinition.Instance)
        {
        }

        protected override bool IsLightData(Common.Configuration.DataEntities.IDataEntity entity)
        {
            return true;
        }

        public override bool IsSupported(Common.Configuration.Items.ILantariaEntity dataEntity)
        {
            var entity = dataEntity as HydroRotorDataEntity;
            return entity != null && entity.Parent is HydroProbe;
        }
    }

    internal class HydroScalarDataQueryBuilder : DatabaseDataQueryBuilder
    {
        public HydroScalarDataQueryBuilder(IRowParser parser)
            : base(parser, HydroScalarDataTableDefinition.Instance)
        {
        }
    }

    internal class HydroStatorShapeWaveformDataQueryBuilder : DatabaseDataQueryBuilder
    {
        public HydroStatorShapeWaveformDataQueryBuilder(IRowParser parser)
            : base(parser, HydroStatorShapeWaveformDataTableDefinition.Instance)
        {
        }
    }

    internal class HydroVectorDataQueryBuilder : DatabaseDataQueryBuilder
    {
        public HydroVectorDataQueryBuilder(IRowParser parser)
            : base(parser, HydroVectorDataTableDefinition.Instance)
        {
        }
    }
}

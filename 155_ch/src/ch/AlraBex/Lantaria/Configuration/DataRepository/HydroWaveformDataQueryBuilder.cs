using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.DataRepository
{
    internal class HydroWaveformDataQueryBuilder : DatabaseDataQueryBuilder
    {
        public HydroWaveformDataQueryBuilder(IRowParser parser)
            : base(parser, HydroWaveformDataTableDefinition.Instance)
        {
        }

        protected override bool IsLightData(Common.Configuration.DataEntities.IDataEntity entity)
        {
            return true;
        }

        public override bool IsSupported(Common.Configuration.Items.ILantariaEntity dataEntity)
        {
            var entity = dataEntity as HydroWaveformDataEntity;
            return entity != null && !(entity.Parent is HydroLayer);
        }
    }
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.HistoricalData
{
    public partial class HistoricalDataService
    {
        private bool TryGetEntityCategory(ILantariaDataEntityIdentifier identifier, out DataCategory category)
        {
            var dataEntity = _dataEntityCache.GetEntity(identifier.Id, identifier.ConfigurationRevision);
            if (dataEntity == null)
            {
                category = DataCategory.Unknow;
                return false;
            }

            category = dataEntity.DataType.GetCategory();
            return true;
        }
    }
}

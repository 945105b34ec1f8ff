using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
	public interface ICustomFullDisplayRangeDataEntityOwner : IConfigurationNode
	{
		ObservableCollectionsAggregation<IDataEntity> DataEntities { get; }
	}
}

using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.DataEntityFactory;

public class DataEntityFactoryService : IDataEntityFactoryService
{
    private readonly List<IDataEntityFactory> _factories = new List<IDataEntityFactory>();

    public void RegisterFactory(IDataEntityFactory factory)
    {
        _factories.Add(factory ?? throw new ArgumentNullException(nameof(factory)));
    }

    public IDataEntityFactory GetFactory(DataAndOutputType dataAndOutputType, IDataEntityOwner dataEntityOwner)
    {
        return _factories.Where(f => f.IsApplicable(dataAndOutputType, dataEntityOwner)).OrderByDescending(f => f.Priority).FirstOrDefault();
    }

    public IEnumerable<IDataEntityFactory> GetFactories()
    {
        return _factories;
    }
}

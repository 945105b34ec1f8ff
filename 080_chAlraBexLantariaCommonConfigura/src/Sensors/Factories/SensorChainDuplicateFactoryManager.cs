/*
 * A static registry of duplicate factories. The static constructor registers the two built-in
 * factories, and RegisterFactory can add more. GetFactory returns the highest-priority factory
 * that accepts a given chain.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Factories;

public static class SensorChainDuplicateFactoryManager
{
    #region Private Fields

    private static readonly List<ISensorChainDuplicateFactory> _factories;

    #endregion Private Fields

    #region Public Constructors

    static SensorChainDuplicateFactoryManager()
    {
        _factories = [];

        RegisterFactory(new GenericTransducerSensorChainDuplicateFactory());
        RegisterFactory(new ComposedSensorChainDuplicateFactory());
    }

    #endregion Public Constructors

    #region Public Methods

    public static void RegisterFactory(ISensorChainDuplicateFactory sensorChainDuplicateFactory)
    {
        if (sensorChainDuplicateFactory is null)
        {
            throw new ArgumentNullException(nameof(sensorChainDuplicateFactory));
        }

        _factories.Add(sensorChainDuplicateFactory);
    }

    public static ISensorChainDuplicateFactory GetFactory(SensorChain originSensorChain)
    {
        // OrderByDescending is stable, so equal priorities are tried in registration order. Both
        // built-ins have 1024, so the generic transducer factory is asked first. Returns null when
        // no factory applies.
        return _factories.OrderByDescending(f => f.Priority).FirstOrDefault(f => f.IsApplicable(originSensorChain));
    }

    #endregion Public Methods
}

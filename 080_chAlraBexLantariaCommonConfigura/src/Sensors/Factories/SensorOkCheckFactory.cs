/*
 * Chooses the sensor OK check for a chain. The first registered predicate that matches wins, in
 * registration order with no priority. When none matches, a GenericSensorOkCheck is returned.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Factories;

public static class SensorOkCheckFactory
{
    #region Private Fields

    private static readonly List<KeyValuePair<Predicate<ISensorChain>, Func<ISensorChain, ISensorOkCheck>>> _creators =
    [];

    #endregion Private Fields

    #region Public Methods

    /// <summary>
    /// Arguments are stored unchecked. A null predicate or creator throws only later, when
    /// InstantiateSensorOkCheck invokes it.
    /// </summary>
    public static void Register(Predicate<ISensorChain> creationPredicate, Func<ISensorChain, ISensorOkCheck> creator)
    {
        _creators.Add(new KeyValuePair<Predicate<ISensorChain>, Func<ISensorChain, ISensorOkCheck>>(creationPredicate,
            creator));
    }

    public static ISensorOkCheck InstantiateSensorOkCheck(ISensorChain sensorChain)
    {
        foreach (var creator in _creators)
        {
            if (creator.Key(sensorChain))
            {
                return creator.Value(sensorChain);
            }
        }

        return new GenericSensorOkCheck(sensorChain);
    }

    #endregion Public Methods
}

/*
 * Duplicates any GenericTransducerSensorChain as a new CustomGenericTransducerSensorChain built
 * with a fresh Guid and filled through CopyFrom. SensorChainDuplicateFactoryManager uses its
 * priority of 1024 to choose among applicable factories.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Factories;

public class GenericTransducerSensorChainDuplicateFactory : ISensorChainDuplicateFactory
{
    #region Public Properties

    public int Priority => 1024;

    #endregion Public Properties

    #region Public Methods

    public bool IsApplicable(SensorChain originSensorChain)
    {
        return originSensorChain is GenericTransducerSensorChain;
    }

    public SensorChain DuplicateSensorChain(SensorChain originSensorChain)
    {
        var result = new CustomGenericTransducerSensorChain(Guid.NewGuid());
        result.CopyFrom(originSensorChain);

        return result;
    }

    #endregion Public Methods
}

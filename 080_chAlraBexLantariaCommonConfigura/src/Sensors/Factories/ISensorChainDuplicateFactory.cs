/*
 * Factory that duplicates a sensor chain it applies to, and exposes an integer Priority alongside
 * its applicability test.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Factories
{
    public interface ISensorChainDuplicateFactory
    {
        int Priority { get; }

        bool IsApplicable(SensorChain originSensorChain);

        SensorChain DuplicateSensorChain(SensorChain originSensorChain);
    }
}

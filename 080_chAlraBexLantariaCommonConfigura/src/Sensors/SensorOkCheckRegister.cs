/*
 * Registers a test and a builder with SensorOkCheckFactory, so a ComposedSensorChain whose
 * conditioner is Ipc707Sil gets an Ipc707SilSensorOkCheck bound to it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Factories;
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class SensorOkCheckRegister.
/// </summary>
public static class SensorOkCheckRegister
{
    /// <summary>
    /// Registers this instance.
    /// </summary>
    public static void Register()
    {
        SensorOkCheckFactory.Register(
            (s) =>
            {
                if (s is ComposedSensorChain composedSensorChain)
                {
                    // A null conditioner configuration makes this false, and every other kind of
                    // chain yields false as well.
                    if (Conditioners.Ipc707Sil.Equals(composedSensorChain.ConditionerConfiguration?.Conditioner))
                    {
                        return true;
                    }
                }

                return false;
            },
            (s) => new Ipc707SilSensorOkCheck(s)
        );
    }
}

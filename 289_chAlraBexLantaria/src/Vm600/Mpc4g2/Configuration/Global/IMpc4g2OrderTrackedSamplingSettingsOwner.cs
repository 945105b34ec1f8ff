/*
 * Extends order-tracked sampling owners with a speed limit range and a physical quantity for that
 * limit.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global
{
    public interface IMpc4g2OrderTrackedSamplingSettingsOwner : IOrderTrackedSamplingSettingsOwner, ISamplingSettingsOwner
    {
        PhysicalValueRange SpeedLimit { get; }

        PhysicalQuantity SpeedLimitPhysicalQuantity { get; }
    }
}

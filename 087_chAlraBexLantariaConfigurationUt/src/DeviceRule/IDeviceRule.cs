using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using JetBrains.Annotations;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule
{
    /// <summary>
    /// Checks if a device with the required type can be hosted by a slot whose host rule is defined by a object implementing this interface.
    /// </summary>
    [PublicAPI]
    public interface IDeviceRule
    {
        /// <summary>Required type of device that has to be hosted by a slot.</summary>
        ConfigurationNodeType DeviceType { get; }

        /// <summary>Assess if the device with the required type could be hosted by the specified slot.</summary>
        /// <param name="slot">Specified slot</param>
        /// <returns>True if the device if compatible with the required type and could be hosted in the specified slot.</returns>
        bool IsTargetAllowed(ISlot slot);
    }
}

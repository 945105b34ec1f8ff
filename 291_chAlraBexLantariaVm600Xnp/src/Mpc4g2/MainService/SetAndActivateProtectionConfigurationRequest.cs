/*
 * Builds the set-and-activate request from a split configuration through the
 * Mpc4g2ConfigurationResponse base, passing true and the command id. It adds no members of its
 * own.
 */
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Xnp.Command.Responses;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class SetAndActivateProtectionConfigurationRequest : Mpc4g2ConfigurationResponse
    {
        public SetAndActivateProtectionConfigurationRequest(DeviceSplitConfigurationInfo deviceConfigurationInfo)
            : base(deviceConfigurationInfo, true, CommandId.SetAndActivateProtectionConfiguration)
        {
        }
    }
}

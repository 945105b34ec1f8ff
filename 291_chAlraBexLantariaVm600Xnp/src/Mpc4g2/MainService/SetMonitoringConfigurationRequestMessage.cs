/*
 * Builds the monitoring-configuration request by passing the configuration, false and the
 * SetMonitoringConfiguration command ID to the Mpc4g2ConfigurationResponse base constructor; this
 * class adds nothing of its own.
 */
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Xnp.Command.Responses;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class SetMonitoringConfigurationRequestMessage : Mpc4g2ConfigurationResponse
   {
      public SetMonitoringConfigurationRequestMessage(DeviceSplitConfigurationInfo deviceConfigurationInfo)
        : base(deviceConfigurationInfo, false, Mpc4g2.CommandId.SetMonitoringConfiguration)
      {

      }
   }
}

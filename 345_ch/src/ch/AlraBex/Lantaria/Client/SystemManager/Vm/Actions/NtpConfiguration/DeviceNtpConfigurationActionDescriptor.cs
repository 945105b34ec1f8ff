/*
 * Passes "VS Services" to the base descriptor and hands the given nodes, copied into an array with
 * ToArray, to one DeviceNtpConfigurationAction.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   internal class DeviceNtpConfigurationActionDescriptor : NtpConfigurationActionDescriptor
   {
      public DeviceNtpConfigurationActionDescriptor() : base("VS Services")
      {
      }

      protected override NtpConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
      {
         return new DeviceNtpConfigurationAction(nodes.ToArray());
      }
   }
}

using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   /// <summary>
   /// NTP entry for XstatModuleNode nodes; the nodes are copied into an array.
   /// </summary>
   internal class DeviceNtpConfigurationActionDescriptor2 : NtpConfigurationActionDescriptor
   {
      public DeviceNtpConfigurationActionDescriptor2() : base("DAU Services")
      {
      }

      protected override NtpConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
      {
         return new DeviceNtpConfigurationAction2(nodes.ToArray());
      }
   }
}

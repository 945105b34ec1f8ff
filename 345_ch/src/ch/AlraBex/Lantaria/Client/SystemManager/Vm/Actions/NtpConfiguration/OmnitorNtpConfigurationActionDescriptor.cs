using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   /// <summary>
   /// NTP entry for RedboxModuleNode nodes; the nodes are copied into an array.
   /// </summary>
   internal class OmnitorNtpConfigurationActionDescriptor : NtpConfigurationActionDescriptor
   {
      public OmnitorNtpConfigurationActionDescriptor() : base("Omnitor")
      {
      }

      protected override NtpConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
      {
         return new OmnitorNtpConfigurationAction(nodes.ToArray());
      }
   }
}

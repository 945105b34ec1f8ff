using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   /// <summary>
   /// NTP entry for XmsiModuleNode nodes; the nodes are copied into an array.
   /// </summary>
   internal class MainUnitNtpConfigurationActionDescriptor : NtpConfigurationActionDescriptor
   {
      public MainUnitNtpConfigurationActionDescriptor() : base("CPU Services")
      {
      }

      protected override NtpConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
      {
         return new MainUnitNtpConfigurationAction(nodes.ToArray());
      }
   }
}

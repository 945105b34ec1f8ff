/*
 * Passes "VSs DAU" to the base descriptor; CreateAction builds a DeviceIpConfigurationAction2, and
 * its cast to XstatModuleNode throws InvalidCastException for any other node type.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   /// <summary>
   /// IP configuration entry for XstatModuleNode nodes.
   /// </summary>
   internal class DeviceIpConfigurationActionDescriptor2 : IpConfigurationActionDescriptor
   {
      public DeviceIpConfigurationActionDescriptor2() : base("VSs DAU")
      {
      }

      protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
      {
         return new DeviceIpConfigurationAction2((XstatModuleNode)node);
      }
   }
}

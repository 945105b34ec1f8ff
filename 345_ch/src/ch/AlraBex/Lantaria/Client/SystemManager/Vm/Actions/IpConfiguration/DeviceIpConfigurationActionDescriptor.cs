/*
 * Passes "VSs Device" to the base descriptor and creates a DeviceIpConfigurationAction for each
 * node; the cast to XtranModuleNode throws InvalidCastException for any other node type.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   internal class DeviceIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
   {
      public DeviceIpConfigurationActionDescriptor() : base("VSs Device")
      {
      }

      protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
      {
         return new DeviceIpConfigurationAction((XtranModuleNode)node);
      }
   }
}

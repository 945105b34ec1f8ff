/*
 * Passes "VSi Device" to the base descriptor; the node is cast to XmsiModuleNode, so any other
 * node type makes CreateAction throw InvalidCastException.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   /// <summary>
   /// IP configuration entry for XmsiModuleNode nodes.
   /// </summary>
   internal class MainUnitIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
   {
      public MainUnitIpConfigurationActionDescriptor() : base("VSi Device")
      {
      }

      protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
      {
         return new MainUnitIpConfigurationAction((XmsiModuleNode)node);
      }
   }
}

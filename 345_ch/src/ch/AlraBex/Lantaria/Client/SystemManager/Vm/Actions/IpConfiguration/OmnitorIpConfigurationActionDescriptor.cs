/*
 * Passes "VSe Device" to the base descriptor; CreateAction casts the node to RedboxModuleNode,
 * throwing InvalidCastException for other types, and wraps it in an OmnitorIpConfigurationAction.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   /// <summary>
   /// IP configuration entry for RedboxModuleNode nodes.
   /// </summary>
   internal class OmnitorIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
   {
      public OmnitorIpConfigurationActionDescriptor() : base("VSe Device")
      {
      }

      protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
      {
         return new OmnitorIpConfigurationAction((RedboxModuleNode)node);
      }
   }
}

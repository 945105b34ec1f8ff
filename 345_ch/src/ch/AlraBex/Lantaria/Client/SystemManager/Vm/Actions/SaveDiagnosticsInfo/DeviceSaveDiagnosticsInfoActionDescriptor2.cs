/*
 * Builds the "Save Additional Diagnostics Info" entry for XstatModuleNode nodes and saves with a
 * .xnb extension. The filter string uses the description|pattern form, and other node types make
 * CreateAction's cast throw InvalidCastException.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   internal class DeviceSaveDiagnosticsInfoActionDescriptor2 : SaveDiagnosticsInfoActionDescriptor
   {
      public DeviceSaveDiagnosticsInfoActionDescriptor2() : base("Save Additional Diagnostics Info")
      {
      }

      protected override string FileExtension => ".xnb";

      protected override string FileFilter => "XMSi memory dump|*.xnb";

      /// <summary>
      /// Here the node is cast to XstatModuleNode, not Device.
      /// </summary>
      protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
      {
         return new DeviceSaveDiagnosticsInfoAction2((XstatModuleNode)node);
      }
   }
}

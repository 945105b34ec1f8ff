/*
 * Builds the "Save Diagnostics Info" entry for XtranModuleNode nodes, with a .dbg file extension
 * and a matching file dialog filter; other node types make CreateAction throw
 * InvalidCastException.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   internal class DeviceSaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
   {
      public DeviceSaveDiagnosticsInfoActionDescriptor() : base("Save Diagnostics Info")
      {
      }

      protected override string FileExtension => ".dbg";

      protected override string FileFilter => "XMSi whole memory dump|*.dbg";

      protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
      {
         return new DeviceSaveDiagnosticsInfoAction((XtranModuleNode)node);
      }
   }
}

/*
 * Builds a "Save Diagnostics Info" entry for RedboxModuleNode nodes. The descriptor supplies the
 * extension and the description|pattern file filter, and CreateAction throws InvalidCastException
 * for other node types.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   /// <summary>
   /// RedboxModuleNode diagnostics are saved as a .zip file.
   /// </summary>
   internal class OmnitorSaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
   {
      public OmnitorSaveDiagnosticsInfoActionDescriptor() : base("Save Diagnostics Info")
      {
      }

      protected override string FileExtension => ".zip";

      protected override string FileFilter => "Omnitor DIAG files|*.zip";

      protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
      {
         return new OmnitorSaveDiagnosticsInfoAction((RedboxModuleNode)node);
      }
   }
}

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   /// <summary>
   /// CPU dump entry for XmsiModuleNode nodes; the file gets the .cpu extension.
   /// </summary>
   internal class MainUnitSaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
   {
      public MainUnitSaveDiagnosticsInfoActionDescriptor() : base("Save Diagnostics Info")
      {
      }

      protected override string FileExtension => ".cpu";

      protected override string FileFilter => "XMSi whole cpu memory dump|*.cpu";

      /// <summary>
      /// The node must be a MainUnit.
      /// </summary>
      protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
      {
         return new MainUnitSaveDiagnosticsInfoAction((XmsiModuleNode)node);
      }
   }
}

/*
 * Provides a tree node action that writes a CSV data template for one CSV gateway to a file the
 * user picks. Execute asks for a path in a save dialog, with a name proposed from the node's name.
 * It then passes the path to ExportDataTemplateFile, which runs an exporter set up with the
 * gateway's encoding and separator. Success ends in an information box; a failure is logged and
 * shown in an error box.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Properties;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  using Resources = CsvGateway.Properties.Resources;

  internal class CsvGatewayExportDataTemplateTreeNodeAction : BaseConfiguratorTreeNodeAction
  {
    /// <summary>
    /// The gateway whose template is exported; either constructor sets it, and every export reads
    /// it.
    /// </summary>
    private readonly Lantaria.CsvGateway.Configuration.CsvGateway _csvGateway = null;

    public override string Text
    {
      get { return Resources.CsvGatewayExportDataTemplateFile; }
    }

    /// <summary>
    /// Both constructors pass false as the base's second argument and differ only in the type of
    /// the identifier.
    /// </summary>
    public CsvGatewayExportDataTemplateTreeNodeAction(Guid identifier, Lantaria.CsvGateway.Configuration.CsvGateway csvGateway)
      : base(identifier, false)
    {
      _csvGateway = csvGateway;
    }

    public CsvGatewayExportDataTemplateTreeNodeAction(string identifier, Lantaria.CsvGateway.Configuration.CsvGateway csvGateway)
      : base(identifier, false)
    {
      _csvGateway = csvGateway;
    }

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
      // Fetched once, so the save dialog and the message box that follows share the same parent
      // window.
      IWin32Window activeWindow = LantariaMessageBox.GetActiveWindow();

      // The node name is put into the file name format resource and then passed through
      // PathEx.SanitizeFileName before the dialog opens.
      SaveFileDialog saveFileDialog = new SaveFileDialog
      {
        Filter = Common.Properties.Resources.FileFilter_CSV,
        FileName = PathEx.SanitizeFileName(string.Format(Resources.CsvDataTemplateFileName, node.Name)),
        Title = Resources.CsvGatewayExportDataTemplateFile_Title
      };

      // Cancelling or closing the dialog ends the action with no file written and no message
      // shown.
      if (saveFileDialog.ShowDialog(activeWindow) != System.Windows.Forms.DialogResult.OK)
        return;

      // Any exception from the export is caught here, so it never leaves Execute and the user sees
      // the error box instead.
      try
      {
        ExportDataTemplateFile(saveFileDialog.FileName);
        LantariaMessageBox.ShowInformation(activeWindow, Resources.CsvGatewayExportDataTemplateFile_Title, string.Format(Resources.CsvDataTemplateFileExportConfirmation_Msg, saveFileDialog.FileName));
      }
      catch (Exception exception)
      {
        _logger.Error(exception, Resources.Error_Exporting_Msg);
        LantariaMessageBox.ShowError(activeWindow, Resources.Error_Exporting_Title, Resources.Error_Exporting_Msg);
      }
    }

    private void ExportDataTemplateFile(string fileName)
    {
      // The using block disposes the exporter even if Run throws; the separator char becomes a
      // string through the invariant culture.
      using (CsvGatewayDataTemplateFileCsvExporter csvGatewayDataTemplateFileCsvExporter = 
        new CsvGatewayDataTemplateFileCsvExporter(fileName, 
          _csvGateway.Encoding,
          _csvGateway.CsvSeparator.ToString(CultureInfo.InvariantCulture)))
      {
        csvGatewayDataTemplateFileCsvExporter.Run(_csvGateway);
      }
    }

    #region Fields

    /// <summary>
    /// Static, so one logger serves every instance of this action.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(ResourceStrings.Get(24422));

    #endregion
  }
}

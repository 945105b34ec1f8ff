using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using MiniExcelLibs;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.Export;

public class ExcelConfigurationExporter : IConfigurationExporter
{
    private const int MAX_SHEET_NAME_LENGTH = 31;

    private readonly string _fileName;

    private readonly HardwareDevice _hardwareDevice;

    public ExcelConfigurationExporter(string fileName, HardwareDevice hardwareDevice)
    {
        _fileName = fileName;
        _hardwareDevice = hardwareDevice;
    }

    public string ConfirmationMessage => string.Format(Configurator.ExportFileConfirmationMessage, _fileName);

    public Task ExportAsync()
    {
        return Task.Run(() =>
        {
            var configurationExportService = PrismServiceProvider.Instance.GetService<IConfigurationExportService>();
            if (!configurationExportService.TryExport(_hardwareDevice, out var exportedNode))
            {
                throw new InvalidOperationException($"No exporter found for {_hardwareDevice.Name}");
            }

            var rootNodes = ExportedNode.GetAllRootNodes(new[] { exportedNode }).Cast<ExportedNode>().ToList();
            if (!rootNodes.Any())
            {
                rootNodes.Add(exportedNode);
            }

            var sheets = new Dictionary<string, object>();
            foreach (var rootNode in rootNodes)
            {
                var rows = new List<Dictionary<string, object>>();
                AddRows(rootNode, string.Empty, rows);
                var sheetName = new string((rootNode is ExportedRootNode exportedRootNode && !string.IsNullOrEmpty(exportedRootNode.Header) ? exportedRootNode.Header : rootNode.Name).Where(c => "[]:*?/\\".IndexOf(c) < 0).Take(MAX_SHEET_NAME_LENGTH).ToArray());
                var uniqueSheetName = sheetName;
                for (var index = 2; sheets.ContainsKey(uniqueSheetName); index++)
                {
                    uniqueSheetName = sheetName.Substring(0, Math.Min(sheetName.Length, MAX_SHEET_NAME_LENGTH - 4)) + " (" + index + ")";
                }

                sheets.Add(uniqueSheetName, rows);
            }

            MiniExcel.SaveAs(_fileName, sheets, printHeader: false, overwriteFile: true);
        });
    }

    private static void AddRows(ExportedNode exportedNode, string path, List<Dictionary<string, object>> rows)
    {
        var nodePath = exportedNode.UseTitle ? path + (string.IsNullOrEmpty(path) ? string.Empty : " / ") + (exportedNode.Title ?? exportedNode.Name) : path;
        AddRows(exportedNode, nodePath, string.Empty, rows);
        foreach (var section in exportedNode.Sections)
        {
            AddRows(section, nodePath, section.Name, rows);
        }
    }

    private static void AddRows(ExportedNodePropertiesOwner propertiesOwner, string path, string sectionName, List<Dictionary<string, object>> rows)
    {
        foreach (var property in propertiesOwner.Properties)
        {
            rows.Add(new Dictionary<string, object> { { "A", path }, { "B", sectionName }, { "C", property.DisplayName }, { "D", property.Value } });
        }

        foreach (var subNode in propertiesOwner.SubNodes.Values.SelectMany(subNodesEntry => subNodesEntry.Items).Where(subNode => subNode is not ExportedRootNode))
        {
            AddRows(subNode, path, rows);
        }
    }
}

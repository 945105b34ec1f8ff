using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;

/// <summary>
/// Service that provides the exported node of persisted defined objects.
/// </summary>
public interface IConfigurationExportService
{
    /// <summary>
    /// Tries to export a defined object.
    /// </summary>
    /// <param name="definedObject">The defined object to export.</param>
    /// <param name="exportedNode">The exported node if an exporter exists, null otherwise.</param>
    /// <returns>True if an exporter could be found, false otherwise.</returns>
    bool TryExport(IDefinedObject definedObject, out ExportedNode exportedNode);
}

using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;

/// <summary>
/// Exports one kind of defined object. Sub-objects are delegated back to the export service, so
/// exports can recurse.
/// </summary>
public interface IObjectExporter
{
    /// <summary>
    /// Gets a value indicating the priority of the object exporter. An exporter with a higher priority will be preferred over a exporter with a lower.
    /// </summary>
    int Priority { get; }

    /// <summary>
    /// Indicates if the exporter is applicable for the given persisted defined object.
    /// </summary>
    /// <param name="definedObject">The persisted defined object to export.</param>
    /// <returns>True if the exporter is applicable for the given object, false otherwise.</returns>
    bool IsApplicable(IDefinedObject definedObject);

    /// <summary>
    /// Export the defined object in an ExportedNode which is a cached version of the defined object translated to a new format.
    /// </summary>
    /// <param name="definedObject">The defined object to export.</param>
    /// <param name="configurationExportService">The configuration export service used to export sub object of the defined object.</param>
    /// <returns>The exported node.</returns>
    ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService);
}

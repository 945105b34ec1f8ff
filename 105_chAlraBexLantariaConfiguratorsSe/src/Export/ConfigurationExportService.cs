/*
 * Turns a defined object into an exported node by choosing one of the injected exporters and
 * delegating to it, passing itself along so that the exporter can call back into TryExport for
 * other objects.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.Export;

public class ConfigurationExportService : IConfigurationExportService
{
    private readonly IObjectExporter[] _objectExporters;

    public ConfigurationExportService(IObjectExporter[] objectExporters)
    {
        _objectExporters = objectExporters;
    }

    public bool TryExport(IDefinedObject definedObject, out ExportedNode exportedNode)
    {
        if (!TryGetConfigurationExporter(definedObject, out IObjectExporter objectExporter))
        {
            exportedNode = null;
            return false;
        }

        exportedNode = objectExporter.Export(definedObject, this);
        return true;
    }

    private bool TryGetConfigurationExporter(IDefinedObject definedObject, out IObjectExporter objectExporter)
    {
        // The applicable exporter with the highest Priority wins, so 5 beats 1. The stable sort
        // keeps array order on ties, and when nothing applies the result is null.
        objectExporter = _objectExporters.Where(e => e.IsApplicable(definedObject)).OrderByDescending(e => e.Priority).FirstOrDefault();
        return objectExporter != null;
    }
}

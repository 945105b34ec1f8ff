using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Export = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Export;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    public class Vm600Rack1UObjectExporter : ObjectExporter
    {
        public override int Priority => 100;

        public Vm600Rack1UObjectExporter()
        {
            base.AddSectionDescriptor(Vm600Export.SystemProperties, new List<string> { nameof(Vm600Rack.Name) });
            base.AddSectionDescriptor(Vm600Export.SystemLayout, new List<string> { nameof(Vm600Rack.Cards) });
        }

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Vm600Rack1U;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            Vm600Rack1U rack = (Vm600Rack1U)definedObject;
            var exportedNode = new ExportedRootNode(rack.Name, rack.Type.Name) { UseTitle = false };
            exportedNode.AddSection(Vm600Export.SystemProperties);
            exportedNode.AddSection(Vm600Export.SystemLayout);
            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);
            return exportedNode;
        }
    }
}

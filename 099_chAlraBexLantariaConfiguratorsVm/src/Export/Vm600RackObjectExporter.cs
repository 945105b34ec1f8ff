using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Export = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Export;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Export
{
    public class Vm600RackObjectExporter<TRack> : ObjectExporter where TRack : Vm600Rack
    {
        public override int Priority => 100;

        public Vm600RackObjectExporter()
        {
            base.AddSectionDescriptor(Vm600Export.SystemProperties, new List<string> { nameof(Vm600Rack.Name) });
            base.AddSectionDescriptor(Vm600Export.SystemLayout, new List<string> { nameof(Vm600Rack.Cards) });
        }

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is TRack;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            TRack rack = (TRack)definedObject;
            var exportedNode = new ExportedRootNode(rack.Name, rack.Type.Name) { UseTitle = false };
            exportedNode.AddSection(Vm600Export.SystemProperties);
            exportedNode.AddSection(Vm600Export.SystemLayout);
            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);
            return exportedNode;
        }
    }
}

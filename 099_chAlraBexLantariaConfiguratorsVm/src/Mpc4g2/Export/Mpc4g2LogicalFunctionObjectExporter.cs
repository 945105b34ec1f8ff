using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Export
{
    public class Mpc4g2LogicalFunctionObjectExporter : ObjectExporter
    {
        public override int Priority => 100;

        public Mpc4g2LogicalFunctionObjectExporter()
        {
            InitializePropertiesToIgnore();
        }

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Mpc4g2LogicalFunction;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            var logicalFunction = (Mpc4g2LogicalFunction)definedObject;
            var exportedNode = new ExportedNode(logicalFunction.Name) { UseTitle = false };

            exportedNode.AddProperty(
                                Localization.Packages.Vm600.Export.LogicalFunctionLogic,
                                Localization.Packages.Vm600.Export.LogicalFunctionLogic,
                                logicalFunction.GetExpression()
                                );

            ExportFromDefinitions(definedObject, configurationExportService, exportedNode);

            return exportedNode;
        }

        private void InitializePropertiesToIgnore()
        {
            AddPropertyToIgnore("Gates");
            AddPropertyToIgnore("Connectors");
            AddPropertyToIgnore(nameof(Mpc4g2LogicalFunction.OutputBooleanEntity));
        }
    }
}

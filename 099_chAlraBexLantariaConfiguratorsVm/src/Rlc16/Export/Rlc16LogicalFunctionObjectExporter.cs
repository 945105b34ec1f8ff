/*
 * Builds the export node for an Rlc16LogicalFunction. The node is named after the function and
 * gets the logic text from GetExpression as one property. The base ObjectExporter then adds the
 * object's remaining properties from its definitions. The constructor fills the ignore list once,
 * so every later Export call leaves the gate, input, output and connector properties to that logic
 * text.
 */
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Export
{
    public class Rlc16LogicalFunctionObjectExporter : ObjectExporter
    {
        public override int Priority => 100;

        public Rlc16LogicalFunctionObjectExporter()
        {
            this.InitializePropertiesToIgnore();
        }

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            // The as-cast yields null both for null input and for any other type, so this returns
            // false in either case.
            return (definedObject as Rlc16LogicalFunction != null);
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            // The direct cast throws InvalidCastException for any other type, so pass only objects
            // for which IsApplicable returned true.
            Rlc16LogicalFunction function = (Rlc16LogicalFunction)definedObject;
            var exportedNode = new ExportedNode(function.Name) { UseTitle = false };

            exportedNode.AddProperty(
                                Localization.Packages.Vm600.Export.LogicalFunctionLogic,
                                Localization.Packages.Vm600.Export.LogicalFunctionLogic,
                                function.GetExpression()
                                );

            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);

            return exportedNode;
        }

        private void InitializePropertiesToIgnore()
        {
            // These four are left out of the generic export. The node shows the text from
            // GetExpression in their place.
            base.AddPropertyToIgnore(nameof(Rlc16LogicalFunction.Gates));
            base.AddPropertyToIgnore(nameof(Rlc16LogicalFunction.InputBooleanEntities));
            base.AddPropertyToIgnore(nameof(Rlc16LogicalFunction.OutputBooleanEntity));
            base.AddPropertyToIgnore(nameof(Rlc16LogicalFunction.Connectors));
        }
    }
}

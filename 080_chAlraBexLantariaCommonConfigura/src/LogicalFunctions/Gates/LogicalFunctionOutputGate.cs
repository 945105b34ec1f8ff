/*
 * Output gate of a logical function with no properties of its own. Its persistence definition,
 * built once in the static constructor, lists an empty property array under element name
 * OutputGate and recreates gates from a Guid through the public id constructor. Both constructors
 * set the localized default name through Initialize.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    public class LogicalFunctionOutputGate : LogicalFunctionGate
    {
        public static readonly ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<LogicalFunctionOutputGate> PersistanceDefinition;

        public override string ShapeName => "OutputSymbol";

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get => PersistanceDefinition;
        }

        public LogicalFunctionOutputGate() => this.Initialize();

        public LogicalFunctionOutputGate(Guid id)
          : base(id)
        {
            this.Initialize();
        }

        private void Initialize() => this.Name = Localization.Clients.Configurators.LogicalFunction.OutputGate_Name;

        static LogicalFunctionOutputGate()
        {
            LogicalFunctionOutputGate.PersistanceDefinition = new ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<LogicalFunctionOutputGate>("OutputGate", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<LogicalFunctionOutputGate>[0], id => new LogicalFunctionOutputGate(id), LogicalFunctionGate.PersistanceDefinition);
        }
    }
}

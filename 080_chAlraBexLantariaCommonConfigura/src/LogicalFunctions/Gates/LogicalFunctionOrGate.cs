/*
 * Or gate of a logical function that can be inverted, with its Inverted flag kept in the base
 * class's keyed value store. The static constructor builds the persistence definition once, with
 * element name OrGate, one persisted property for Inverted, a factory that rebuilds a gate from
 * its Guid through the private constructor, and the base gate definition as parent. Both
 * constructors call Initialize, so a new gate and one restored by id both start with the localized
 * default name.
 */
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    public class LogicalFunctionOrGate : LogicalFunctionGate, IInvertibleLogicalFunctionGate, ILogicalFunctionOperationGate
    {
        public static readonly ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<LogicalFunctionOrGate> PersistanceDefinition;

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.Inverted))]
        public bool Inverted
        {
            get => this.GetValue<bool>("Inverted");
            set => this.SetValue<bool>(value, "Inverted");
        }

        public override string ShapeName => "OrGateSymbol";

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            // Every instance returns the same static definition, which is built before the first
            // instance exists.
            get => PersistanceDefinition;
        }

        public LogicalFunctionOrGate() => this.Initialize();

        private LogicalFunctionOrGate(Guid id)
          : base(id)
        {
            this.Initialize();
        }

        private void Initialize() => this.Name = ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.OrGate_Name;

        static LogicalFunctionOrGate()
        {
            string elementName = "OrGate";
            ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<LogicalFunctionOrGate>[] propertyDefinitions = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<LogicalFunctionOrGate>[1];
            // The getter and setter lambdas route persisted values through the Inverted property,
            // so loaded values reach SetValue the same way edits do.
            propertyDefinitions[0] = new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<LogicalFunctionOrGate, bool>("Inverted", gate => gate.Inverted, (gate, inverted) => gate.Inverted = inverted, true);
            LogicalFunctionOrGate.PersistanceDefinition = new ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<LogicalFunctionOrGate>(elementName, propertyDefinitions, id => new LogicalFunctionOrGate(id), LogicalFunctionGate.PersistanceDefinition);
        }
    }
}

/*
 * Describes a link from one logical function gate to another, with a connection point index for
 * each side, and declares how such a link is persisted. Every property reads and writes through
 * the base node's GetValue and SetValue. The persistence definition maps all five properties and
 * rebuilds instances through the Guid constructor, so a stored Id survives loading.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions
{
    public class LogicalFunctionConnector : ConfigurationNodeChild, IIdentifiableDefinedObject, IRenewIdAble
    {
        /// <summary>
        /// Each entry pairs a getter and setter on this class. The factory receives the stored Id,
        /// so loading does not mint a new Guid the way the parameterless constructor would.
        /// </summary>
        public static readonly PersistedElementDefinition<LogicalFunctionConnector> PersistanceDefinition =
            new(ResourceStrings.Get(113110),
                new IPropertyDefinition<LogicalFunctionConnector>[]
                {
                    new ObjectDefinition<LogicalFunctionConnector, Guid>(ResourceStrings.Get(112718), l => l.Id, (l, id) => l.Id = id, true),
                    new ObjectDefinition<LogicalFunctionConnector, LogicalFunctionGate>(ResourceStrings.Get(112666), l => l.ConnectedFrom, (l, connectedFrom) => l.ConnectedFrom = connectedFrom, false),
                    new ObjectDefinition<LogicalFunctionConnector, LogicalFunctionGate>(ResourceStrings.Get(112839), l => l.ConnectedTo, (l, connectedTo) => l.ConnectedTo = connectedTo, false),
                    new ObjectDefinition<LogicalFunctionConnector, int>(ResourceStrings.Get(112859), l => l.ConnectionFromItemPointIndex, (l, connectionFromItemPointIndex) => l.ConnectionFromItemPointIndex = connectionFromItemPointIndex, true),
                    new ObjectDefinition<LogicalFunctionConnector, int>(ResourceStrings.Get(112793), l => l.ConnectionToItemPointIndex, (l, connectionToItemPointIndex) => l.ConnectionToItemPointIndex = connectionToItemPointIndex, true)
                },
                id => new LogicalFunctionConnector(id),
                null,
                null
            );

        /// <summary>
        /// Hands out the shared static definition, so every instance reports the same element
        /// definition.
        /// </summary>
        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public Guid Id
        {
            get => GetValue<Guid>(ResourceStrings.Get(110475));
            set => SetValue(value, ResourceStrings.Get(110125));
        }

        public LogicalFunctionGate ConnectedFrom
        {
            get => GetValue<LogicalFunctionGate>(ResourceStrings.Get(110122));
            set => SetValue(value, ResourceStrings.Get(108366));
        }

        public LogicalFunctionGate ConnectedTo
        {
            get => GetValue<LogicalFunctionGate>(ResourceStrings.Get(108352));
            set => SetValue(value, ResourceStrings.Get(108348));
        }

        /// <summary>
        /// Point index on the ConnectedFrom side; ConnectionToItemPointIndex plays the same role
        /// for ConnectedTo. Neither setter limits the range.
        /// </summary>
        public int ConnectionFromItemPointIndex
        {
            get => GetValue<int>(ResourceStrings.Get(108336));
            set => SetValue(value, ResourceStrings.Get(108262));
        }

        public int ConnectionToItemPointIndex
        {
            get => GetValue<int>(ResourceStrings.Get(113012));
            set => SetValue(value, ResourceStrings.Get(113123));
        }

        /// <summary>
        /// Gives a new connector a fresh Guid; the Guid overload keeps an existing one instead.
        /// </summary>
        public LogicalFunctionConnector()
        {
            Id = Guid.NewGuid();
        }

        public LogicalFunctionConnector(Guid id) 
        {
            Id = id;
        }

        /// <summary>
        /// Replaces only the Id and leaves both gate references and both indexes as they were, so
        /// the connector keeps its endpoints under a new identity.
        /// </summary>
        public void RenewIds()
        {
            Id = Guid.NewGuid();
        }
    }
}

/*
 * X-out-of-Y voting gate whose VotingNumber is kept in the base keyed value store and persisted as
 * its only gate-specific property under element name XOutOfYGate. The display name is built from
 * the voting number and the current number of inputs, with placeholder text for either one while
 * it is unset. The static constructor builds the persistence definition once, with a factory that
 * recreates gates from their Guid.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    public class LogicalFunctionVoteGate: LogicalFunctionGate, ILogicalFunctionOperationGate
    {
        public static readonly ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<LogicalFunctionVoteGate> PersistanceDefinition;
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.VotingNumber))]
        public int VotingNumber
        {
            get => this.GetValue<int>("VotingNumber");
            set => this.SetValue<int>(value, "VotingNumber");
        }

        public override string ShapeName => "VoteGateSymbol";

        /// <summary>
        /// A VotingNumber of 0 or an empty Inputs is replaced by placeholder strings; otherwise
        /// both numbers are formatted. Example: VotingNumber 2 with three inputs passes 2 and 3 to
        /// XooYGateName.
        /// </summary>
        public override string DisplayName => string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.XooYGateName, this.VotingNumber == 0 ? ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.VotingNumberReplacement : this.VotingNumber.ToString(), !this.Inputs.Any<LogicalFunctionGate>() ? ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.InputNumberReplacement : this.Inputs.Count<LogicalFunctionGate>().ToString());

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get => PersistanceDefinition;
        }

        /// <summary>
        /// This constructor sets neither Name nor VotingNumber, so a gate created through the
        /// persistence factory gets its voting number only from the stored property.
        /// </summary>
        private LogicalFunctionVoteGate(Guid id)
              : base(id)
        {
        }

        public LogicalFunctionVoteGate()
        {
            this.Name = Lantaria.Localization.Clients.Configurators.LogicalFunction.VoteGate_Name;
            // New gates start with a voting number of one.
            this.VotingNumber = 1;
        }

       
        static LogicalFunctionVoteGate()
        {
            string elementName = "XOutOfYGate";
            ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<LogicalFunctionVoteGate>[] propertyDefinitions = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<LogicalFunctionVoteGate>[1];
            propertyDefinitions[0] = new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<LogicalFunctionVoteGate, int>("VotingNumber", gate => gate.VotingNumber, (gate, votingNumber) => gate.VotingNumber = votingNumber, true);
            LogicalFunctionVoteGate.PersistanceDefinition = new ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<LogicalFunctionVoteGate>(elementName, propertyDefinitions, id => new LogicalFunctionVoteGate(id), LogicalFunctionGate.PersistanceDefinition);
        }
    }
}

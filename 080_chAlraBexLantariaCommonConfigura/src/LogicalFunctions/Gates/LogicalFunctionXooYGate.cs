/*
 * Defines a voting gate with a vote count and an inversion flag, both kept in the base gate's
 * GetValue/SetValue property store. The gate is serialized through its persistence definition and
 * also through protobuf-net. Its display name fills a localized template with the vote count and
 * the number of inputs, and uses placeholders where either one is absent.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    [ProtoContract(AsReferenceDefault = true)]
    public class LogicalFunctionXooYGate : LogicalFunctionGate, IInvertibleLogicalFunctionGate, ILogicalFunctionOperationGate
    {
        /// <summary>
        /// Adds Inverted and VotingNumber to the base gate's definition. The factory builds an
        /// empty gate, and its values are then filled in through the setter lambdas.
        /// </summary>
        public static readonly PersistedElementDefinition<LogicalFunctionXooYGate> PersistanceDefinition = new(
            nameof(LogicalFunctionXooYGate),
            new IPropertyDefinition<LogicalFunctionXooYGate>[]
		    {
                new ObjectDefinition<LogicalFunctionXooYGate, bool>("Inverted", l => l.Inverted, (l, inverted) => l.Inverted = inverted, true),
                new ObjectDefinition<LogicalFunctionXooYGate, int>("VotingNumber", l => l.VotingNumber, (l, votingNumber) => l.VotingNumber = votingNumber, true)
            },
            () => new LogicalFunctionXooYGate(),
            LogicalFunctionGate.PersistanceDefinition
        );

        /// <summary>
        /// Protobuf field numbers 1 and 2 must stay unchanged so that existing serialized data
        /// still loads.
        /// </summary>
        [ProtoMember(1)]
        public bool Inverted
        {
            get => GetValue<bool>(nameof(Inverted));
            set => SetValue(value, nameof(Inverted));
        }

        [ProtoMember(2)]
        public int VotingNumber
        {
            get => GetValue<int>(nameof(VotingNumber));
            set => SetValue(value, nameof(VotingNumber));
        }

        /// <summary>
        /// A vote count of zero counts as unset and shows the vote placeholder. For example,
        /// VotingNumber 2 with three inputs passes "2" and "3" to the template.
        /// </summary>
        public override string DisplayName => string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.XooYGateName,
                                                            VotingNumber == 0
                                                                ? ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.VotingNumberReplacement
                                                                : VotingNumber.ToString(),
                                                            !Inputs.Any()
                                                                ? ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.InputNumberReplacement
                                                                : Inputs.Count().ToString());

        public override string ShapeName => LogicalFunctionConstants.SHAPE_VOTE_NAME;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;
    }
}

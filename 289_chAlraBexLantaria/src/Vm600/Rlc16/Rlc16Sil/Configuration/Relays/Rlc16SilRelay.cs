using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using RelayTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Relays;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays
{
	/// <summary>
	/// Represents a RLC16 SIL relay. Is a <see cref="Rlc16Relay"/> that is SIL certified.
	/// </summary>
	[LocalizedDisplayName(typeof(RelayTexts), "Relay_Name")]
	public class Rlc16SilRelay : Rlc16Relay
	{
		/// <summary>
		/// Gets the node type of Relay 
		/// </summary>
		/// <value>
		/// The type of the node.
		/// </value>
		protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16SilRelay;

		/// <summary>
		/// Gets the persisted element definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Rlc16SilRelay> PersistanceDefinition =
			new PersistedElementDefinition<Rlc16SilRelay>(
				name: "Vm600Rlc16SilRelay",
				properties: new IPropertyDefinition<Rlc16SilRelay>[]
				{
					// Empty, since there is no additional properties on RLC16 SIL entities
				},
				constructorDelegate: id => new Rlc16SilRelay(id),
				baseDefinition: Rlc16Relay.PersistanceDefinition);

		/// <summary>
		/// Gets the element definition.
		/// </summary>
		/// <value>
		/// The element definition.
		/// </value>
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Initializes a new instance of the <see cref="Rlc16SilRelay"/> class.
		/// </summary>
		public Rlc16SilRelay()
		{
			// Certified relays start energized and latched, so a new relay already passes the mode
			// and latch rules below.
			RelayNormalMode = RelayNormalMode.EnergizeOnLevel;
			Latched = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Rlc16SilRelay"/> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		public Rlc16SilRelay(Guid id) : base(id)
		{
		}

		/// <inheritdoc />
		public override ValidationRuleSet GetValidationRules()
		{
			// Base rules are passed as the parent set, so the relay keeps every Rlc16Relay check
			// and adds the certified ones on top.
			var baseValidationRuleSet = base.GetValidationRules();

			List<IValidationRule> temp;
			// Each rule applies only to a relay whose Device is set or whose Input is set. An
			// unplaced or unwired relay reports none of these errors.
			var relayValidationRuleSet = new List<IValidationRule>()
			{
				new PredicateValidationRule<Rlc16SilRelay, RelayNormalMode>(
					ValidationResultLevel.ActivationError,
					item => item.RelayNormalMode,
					(r, m) => (int) m == 1,
					_ => Base.SilRelayMustBeNormallyEnergized,
					r => r.Device != null),

				new PredicateValidationRule<Rlc16SilRelay, bool>(
					ValidationResultLevel.ActivationError,
					item => item.Latched,
					(r, v) => v,
					_ => Base.SilRelayMustBeLatched,
					r => r.Device != null),

				new PredicateValidationRule<Rlc16SilRelay, IBooleanEntity>(
					ValidationResultLevel.ActivationError,
					item => item.Input,
					(r, input) => !ValidateRelayInput(r, input),
					_ => RelayTexts.Rlc16SilInputFromMpc4G2SilConnectedViaRawBus,
					r => r.Input != null && r.Input.Device != r.Device),

				// MPC SIL - Relay (CARE collector not available)
				new GenericRule<Rlc16SilRelay, IBooleanEntity>(
					ValidationResultLevel.ActivationError,
					_ => RelayTexts.Mpc4G2OutputsUsedAsRlc16SilRelayInput,
					item => item.Input,
					(_, i) => i.Device is Mpc4g2SilDevice,
					r => r.Input != null && !(r.Input is Rlc16LogicalFunctionBooleanEntity)),

				// MPC SIL - Relay logical front-panel functions (no support by SM)
				new GenericRule<Rlc16SilRelay, IBooleanEntity>(
					ValidationResultLevel.ActivationError,
					_ => RelayTexts.RLC16LogicalFunctionsIsNotSupportedBySafetyManual,
					item => item.Input,
					(r, i) => !(i is Rlc16LogicalFunctionBooleanEntity),
					r => r.Input != null)
			};

			temp = relayValidationRuleSet;
			return new ValidationRuleSet(GetType(), temp, baseValidationRuleSet);
		}

		/// <summary>
		/// Returns true only when a logical function's connection to this relay runs over a
		/// non-local bus. The input rule therefore raises its error for that case and passes every
		/// other input.
		/// </summary>
		private static bool ValidateRelayInput(Rlc16Relay relay, IBooleanEntity input)
		{
			// A null input, a non-card device or a node that is not a logical function all end in
			// false.
			if( input != null )
			{
				// The card's rack supplies the system bus usage that is searched for the relay
				// connection.
				if( input.Device is Vm600Card deviceCard )
				{
					if( input.ConfigurationNode is Mpc4g2LogicalFunction mpc4g2LogicalFunction &&
					    Vm600BusAgent.TryFindRlcRelayConnection(deviceCard.Rack.SystemBusUsage, relay, mpc4g2LogicalFunction, out var rlcRelayConnection) )
					{
						// Only ConnectionA is inspected. A local bus yields false, and any other
						// bus type yields true.
						return !Equals(rlcRelayConnection.ConnectionA.Connection.BusDescriptor.BusType, Common.Configuration.Bus.Descriptors.BusType.Local);
					}
				}
			}

			// False here means "no remote-bus link found", which the caller treats as a valid
			// input.
			return false;
		}
	}
}

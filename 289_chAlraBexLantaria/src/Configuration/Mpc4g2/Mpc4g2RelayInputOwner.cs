using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Abstract Base class for all relay implementation that own an inputs
	/// </summary>
	public abstract class Mpc4g2RelayInputOwner : Mpc4g2Relay, IMpc4g2RelayInputOwner
	{
		/// <summary>
		/// Persisted with the base relay definition as its parent, so the base properties are
		/// stored as well. Both entries are optional, so a stored relay without an input or
		/// inversion flag still loads.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2RelayInputOwner> PersistanceDefinition = new(EmbeddedStrings.GetString(56915),new IPropertyDefinition<Mpc4g2RelayInputOwner>[2]
			{
				new ObjectDefinition<Mpc4g2RelayInputOwner, Mpc4g2BooleanEntity>(EmbeddedStrings.GetString(56846), (Mpc4g2RelayInputOwner relay) => relay.Input, delegate(Mpc4g2RelayInputOwner relay, Mpc4g2BooleanEntity input)
				{
					// The setter goes through the Input property, so a loaded value passes through
					// SetValue like a user edit.
					relay.Input = input;
				}, isMandatory: false),
				new ObjectDefinition<Mpc4g2RelayInputOwner, bool>(EmbeddedStrings.GetString(56645), (Mpc4g2RelayInputOwner relay) => relay.IsInputInverted, delegate(Mpc4g2RelayInputOwner relay, bool isInputInverted)
				{
					relay.IsInputInverted = isInputInverted;
				}, isMandatory: false)
			}, Mpc4g2Relay.PersistanceDefinition);

		/// <summary>
		/// Gets the persistence definition
		/// </summary>
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Specifies whether the implementation can be removed or not.
		/// </summary>
		public override bool CanRemove => true;

		/// <summary>
		/// Input capable of returning a boolean value
		/// </summary>
		[LocalizedDisplayName(typeof(Relays), "Input")]
		public Mpc4g2BooleanEntity Input
		{
			get
			{
				// The getter and setter pass different arguments to DSJGNYIMDQ, so a change to one
				// key must be checked against the other.
				return GetValue<Mpc4g2BooleanEntity>(EmbeddedStrings.GetString(55089));
			}
			set
			{
				SetValue(value, EmbeddedStrings.GetString(55048));
			}
		}

		/// <summary>
		/// Flag to specify whether the input is inverted or not
		/// </summary>
		[LocalizedDisplayName(typeof(Relays), "InvertedInput")]
		public bool IsInputInverted
		{
			get
			{
				// As with Input, the get and set keys differ and must be kept in step on any
				// change.
				return GetValue<bool>(EmbeddedStrings.GetString(55046));
			}
			set
			{
				SetValue(value, EmbeddedStrings.GetString(54518));
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2RelayInputOwner" /> class.
		/// </summary>
		protected Mpc4g2RelayInputOwner()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2RelayInputOwner" /> class.
		/// </summary>
		/// <param name="id">The unique identity of the element.</param>
		protected Mpc4g2RelayInputOwner(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Gets a rule for relay group validation
		/// </summary>
		/// <returns>Returns the validation rule</returns>
		public override ValidationRuleSet GetValidationRules()
		{
			// The base relay rules are kept and chained as the parent set, so this set only adds
			// the input rules.
			ValidationRuleSet validationRules = base.GetValidationRules();
			// All three rules are warnings, so a relay with a missing or unsuitable input is still
			// accepted. The last two only run when Input is not null, so a missing input yields
			// just the null warning.
			List<IValidationRule> rules = new List<IValidationRule>
			{
				new IsNotNullValidationRule<Mpc4g2RelayInputOwner, IBooleanEntity>(ValidationResultLevel.Warning, (Mpc4g2RelayInputOwner relayInputOwner) => relayInputOwner.Input),
				new PredicateValidationRule<Mpc4g2RelayInputOwner, Mpc4g2BooleanEntity>(ValidationResultLevel.Warning, (Mpc4g2RelayInputOwner relayInputOwner) => relayInputOwner.Input, (Mpc4g2RelayInputOwner relay, Mpc4g2BooleanEntity entity) => entity.IsActive, (Mpc4g2RelayInputOwner _) => Base.InputActiveValidation, (Mpc4g2RelayInputOwner redundantRelay) => redundantRelay.Input != null),
				new PredicateValidationRule<Mpc4g2RelayInputOwner, Mpc4g2BooleanEntity>(ValidationResultLevel.Warning, (Mpc4g2RelayInputOwner relayInputOwner) => relayInputOwner.Input, (Mpc4g2RelayInputOwner r, Mpc4g2BooleanEntity input) => r.IsInputSupported(input), (Mpc4g2RelayInputOwner _) => Base.InputNotValid, (Mpc4g2RelayInputOwner r) => r.Input != null)
			};
			// GetType() keys the set to the concrete relay type rather than this abstract base.
			return new ValidationRuleSet(GetType(), rules, validationRules);
		}

		public override string GetDefaultName()
		{
			// RelayDefaultName is a format string whose first placeholder receives RelayId.
			return string.Format(Relays.RelayDefaultName, RelayId);
		}

		/// <summary>
		/// Derived relays decide which boolean entities they can switch on. A false result gives
		/// the InputNotValid warning.
		/// </summary>
		protected abstract bool IsInputSupported(Mpc4g2BooleanEntity booleanEntity);
	}
}

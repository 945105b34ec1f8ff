using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Points;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using LogicalFunctionTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction;
using Vm600BaseTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;
using Vm600RelaysTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Relays;

namespace ch.AlraBex.Lantaria.Configuration.Rlc16
{
	/// <summary>
	/// Class handling a logical function for RLC16 systems.</summary>
	[LocalizedDisplayName(typeof(Vm600BaseTexts), nameof(Vm600BaseTexts.LogicalFunction_Name))]
	public abstract class Rlc16LogicalFunction : LogicalFunction
	{
		/// <summary>
		/// Persistence definition of this type.</summary>
		public static new readonly PersistedElementDefinition<Rlc16LogicalFunction> PersistanceDefinition;

		#region Properties

		#region Public properties

		/// <summary>
		/// Gets the Boolean entity associated with the output gate.</summary>
		public Rlc16BooleanEntity OutputBooleanEntity
		{
			get => GetValue<Rlc16BooleanEntity>(nameof(OutputBooleanEntity));
			set => SetValue(value, nameof(OutputBooleanEntity));
		}

		/// <summary>
		/// Gets the Boolean entities associated with the input gates.</summary>
		public IEnumerable<Mpc4g2LogicalFunctionBooleanEntity> InputBooleanEntities =>
			InputGates?.Select(g => g.BooleanEntity).OfType<Mpc4g2LogicalFunctionBooleanEntity>();

		/// <summary>
		/// Gets the functionId of this LogicalFunction-channel (1-8)</summary>
		public int FunctionId => Slot?.Index + 1 ?? -1;

		/// <summary>
		/// Gets the device this instance is configured on.</summary>
		public Rlc16Device Device => Slot?.Parent as Rlc16Device;
		#endregion

		#region Overridden protected properties

		/// <summary>
		/// Gets the node type of this configuration node.</summary>
		protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16LogicalFunction;

		/// <inheritdoc/>
		public override Uri Image => new Uri("resources/NodalLogicIcon.png", UriKind.Relative);

		/// <inheritdoc />
		public override IElementDefinition ElementDefinition => PersistanceDefinition;
		#endregion

		#endregion

		#region Construction and Cleanup

		/// <summary>
		/// Initializes the persistence definition of the <see cref="Rlc16LogicalFunction"/> class.</summary>
		static Rlc16LogicalFunction()
		{
			PersistanceDefinition = new PersistedElementDefinition<Rlc16LogicalFunction>(
				nameof(Rlc16LogicalFunction),
				new IPropertyDefinition<Rlc16LogicalFunction>[]
				{
					new ObjectDefinition<Rlc16LogicalFunction, Rlc16BooleanEntity>(
						nameof(OutputBooleanEntity),
						logicalFunction => logicalFunction.OutputBooleanEntity,
						(logicalFunction, value) => logicalFunction.OutputBooleanEntity = value,
						true)
				},
				LogicalFunction.PersistanceDefinition,
				null);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Rlc16LogicalFunction"/> class.</summary>
		protected Rlc16LogicalFunction()
		{
			// Creates the output entity before the output gate. This constructor only runs for new
			// instances; the Guid constructor leaves both to persistence.
			AddBooleanEntities();
			AddOutputGate();
			// Turns on auto naming, so the default name follows the slot position.
			IsAutoNaming = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Rlc16LogicalFunction"/> class with the specified ID.</summary>
		/// <param name="id">Configuration ID of the new instance.</param>
		protected Rlc16LogicalFunction(Guid id) : base(id)
		{
		}



		#endregion

		#region Public methods
		/// <inheritdoc />
		public override string GetDefaultName()
		{
			// The name is built from FunctionId, so an unslotted function is formatted with -1.
			return string.Format(LogicalFunctionTexts.LogicalFunction_Name, FunctionId);
		}

		/// <inheritdoc/>
		public override bool IsInputSupported(IBooleanEntity booleanEntity)
		{
			if (!(booleanEntity is Mpc4g2LogicalFunctionBooleanEntity mpc4g2BooleanEntity))
				return false;

			// Any null link in the input's function, device or rack chain makes the input
			// unsupported.
			var rack = mpc4g2BooleanEntity.LogicalFunction?.Device?.Rack;

			// Inputs are accepted only from Mpc4g2 logic in the same rack as this card. If this
			// card has no device or rack, every input is rejected.
			return rack != null && rack.Equals(Device?.Rack);
		}

		/// <summary>
		/// Returns the validation rules for this instance.</summary>
		public override ValidationRuleSet GetValidationRules()
		{
			var rules = new List<IValidationRule>();

			rules.Add(new PredicateValidationRule<Rlc16LogicalFunction, IEnumerable<LogicalFunctionGate>>(
				ValidationResultLevel.Warning,
				lf => lf.Gates,
				(lf, gates) => gates.OfType<LogicalFunctionOrGate>().All(gate => gate.Inputs.Count() >= 2),
				_ => LogicalFunctionTexts.OrLogicalGateShouldHaveAtLeastTwoInputs));

			rules.Add(new EqualsConstantValidationRule<Rlc16LogicalFunction, bool>(
				ValidationResultLevel.Warning,
				lf => lf.CheckContainsOnlyOrGates(),
				true,
				_ => LogicalFunctionTexts.ANDGatesCannotBeUsedAsLogicalFunctionOnTheRLC16Card));

			rules.Add(new EnumerableCountValidationRule<Rlc16LogicalFunction, IEnumerable<Rlc16Relay>>(
				ValidationResultLevel.Warning,
				lf => lf.Device.Relays.OfType<Rlc16Relay>().Where(r => Equals(r.Input, lf.OutputBooleanEntity)),
				EnumerableCountValidationType.MaximumCount,
				1,
				_ => Vm600RelaysTexts.Rlc16LogicalFunctionCanOnlyBeUsedByOneRelay));

			// Adds these rules on top of the base class rules.
			return new ValidationRuleSet(GetType(), rules, base.GetValidationRules());
		}
		#endregion

		#region Public overridden methods
		/// <inheritdoc/>
		public override void HandleInputGateBooleanEntityChanged(LogicalFunctionInputGate inputGate,
			IBooleanEntity previousValue,
			IBooleanEntity newValue)
		{
			// Bus usage is updated only when an Mpc4g2 input is disconnected, meaning the new
			// value is null. Replacing one input with another does not reach this branch.
			if (previousValue is Mpc4g2LogicalFunctionBooleanEntity mpc4g2BooleanEntity && newValue == null)
			{
				BusUsageHelper.UpdateBusUsageAfterRlc16LogicalFunctionConnectedInputRemoved(this, inputGate, mpc4g2BooleanEntity);
			}
		}

		#endregion

		#region Protected overridden methods

		/// <inheritdoc/>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// Exposes only the output entity as a child node.
			children.Add(OutputBooleanEntity);
		}

		/// <summary>
		/// Handles property changes that must be done after setting the new value.</summary>
		/// <typeparam name="T">Type of the new value.</typeparam>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="previousValue">Value before the change.</param>
		/// <param name="newValue">Value after the change.</param>
		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			if (propertyName == nameof(Slot))
			{
				// Moves the subscription from the old slot to the new one, so only the current
				// slot's index changes reach this instance and the old slot does not keep a
				// handler to it.
				if (previousValue is ISlot previousSlot)
					previousSlot.PropertyChanged -= OnSlotPropertyChanged;
				if (newValue is ISlot newSlot)
					newSlot.PropertyChanged += OnSlotPropertyChanged;
			}
		}

		#endregion

		#region Private methods

		private bool CheckContainsOnlyOrGates()
		{
			// Scans every active RLC16 logic function in this rack that shares at least one Mpc4g2
			// input with this instance and requires every non-input, non-output gate among them to
			// be an OR gate. One AND gate in a function sharing an input fails the rule for all of
			// them. Device must be set, or this throws.
			return Device.FindClosestParentOfType<Vm600Rack>(ConfigurationView.Hardware)
						.Cards.ActiveElements
						.OfType<Rlc16Device>()
						.SelectMany(d => d.LogicalFunctions.ActiveElements)
						.Where(lf => lf.InputGates.Any(inputGate =>
							InputBooleanEntities.Any(be => be.Equals(inputGate.BooleanEntity))))
						.SelectMany(lf => lf.Gates)
						.Where(ig => !(ig is LogicalFunctionInputGate) && !(ig is LogicalFunctionOutputGate))
						.All(gate => gate is LogicalFunctionOrGate);
		}

	/// <summary>
	/// Adds the output gate if it doesn't already exist.</summary>
	private void AddOutputGate()
	{
		// Guards against adding a second output gate when Gates already holds one.
		if (!Gates.OfType<LogicalFunctionOutputGate>().Any())
		{
			// The output gate is given no position.
			Gates.Add(new LogicalFunctionOutputGate { Position = null });
		}
	}
	/// <summary>
	/// Adds an entity for the output gate on the front panel.</summary>
	private void AddBooleanEntities()
	{
		OutputBooleanEntity = new Rlc16LogicalFunctionBooleanEntity();
	}
	private void OnSlotPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(ISlot.Index))
		{
			// FunctionId is derived from Slot.Index, so listeners are told when the index changes.
			RaisePropertyChanged(nameof(FunctionId));

			if (IsAutoNaming)
			{
				// The auto name depends on FunctionId, so Alias is refreshed only while auto
				// naming is on.
				RaisePropertyChanged(nameof(Name));
			}
		}
	}

		#endregion
	}
}

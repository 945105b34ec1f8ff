using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using LogicalFunctionTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction;
using Vm600BaseTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[LocalizedDisplayName(typeof(Vm600BaseTexts), nameof(Vm600BaseTexts.LogicalFunction_Name))]
	public class Mpc4g2LogicalFunction : LogicalFunction
	{
		public static new readonly PersistedElementDefinition<Mpc4g2LogicalFunction> PersistanceDefinition;

		public Mpc4g2LogicalFunctionBooleanEntity OutputBooleanEntity
		{
			get => GetValue<Mpc4g2LogicalFunctionBooleanEntity>(nameof(OutputBooleanEntity));
			set => SetValue(value, nameof(OutputBooleanEntity));
		}

		public int FunctionId => Slot?.Index + 1 ?? -1;

		public Mpc4g2Device Device => Slot?.Parent as Mpc4g2Device;

		public IEnumerable<LogicalFunctionGate> FirstLevelLogicalFunction => Gates.Where(g => !(g is LogicalFunctionInputGate) && !(g is LogicalFunctionOutputGate) && g.InputGates.Any());

		public IEnumerable<LogicalFunctionGate> SecondLevelLogicalFunction => Gates.Where(g => !(g is LogicalFunctionInputGate) && !(g is LogicalFunctionOutputGate) && !g.InputGates.Any());

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2LogicalFunction;

		public override Uri Image => new Uri("resources/NodalLogicIcon.png", UriKind.Relative);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		static Mpc4g2LogicalFunction()
		{
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2LogicalFunction>(nameof(Mpc4g2LogicalFunction), new IPropertyDefinition<Mpc4g2LogicalFunction>[]
			{
				new ObjectDefinition<Mpc4g2LogicalFunction, Mpc4g2LogicalFunctionBooleanEntity>(nameof(OutputBooleanEntity), logicalFunction => logicalFunction.OutputBooleanEntity, (logicalFunction, value) => logicalFunction.OutputBooleanEntity = value, true)
			}, (Guid id) => new Mpc4g2LogicalFunction(id), LogicalFunction.PersistanceDefinition, null);
		}

		public Mpc4g2LogicalFunction()
		{
			OutputBooleanEntity = new Mpc4g2LogicalFunctionBooleanEntity();
			if (!Gates.OfType<LogicalFunctionOutputGate>().Any())
			{
				Gates.Add(new LogicalFunctionOutputGate { Position = null });
			}
			IsAutoNaming = true;
		}

		public Mpc4g2LogicalFunction(Guid id)
			: base(id)
		{
		}

		public override string GetDefaultName()
		{
			return string.Format(LogicalFunctionTexts.LogicalFunction_Name, FunctionId);
		}

		public override bool IsInputSupported(IBooleanEntity booleanEntity)
		{
			return booleanEntity is Mpc4g2BooleanEntity && booleanEntity is ILogicalFunctionInput && Device != null && Device.Equals(booleanEntity.Device);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (OutputBooleanEntity != null)
			{
				children.Add(OutputBooleanEntity);
			}
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			if (propertyName == nameof(Slot))
			{
				if (previousValue is ISlot previousSlot)
				{
					previousSlot.PropertyChanged -= OnSlotPropertyChanged;
				}
				if (newValue is ISlot newSlot)
				{
					newSlot.PropertyChanged += OnSlotPropertyChanged;
				}
			}
		}

		private void OnSlotPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ISlot.Index))
			{
				RaisePropertyChanged(nameof(FunctionId));
				if (IsAutoNaming)
				{
					RaisePropertyChanged(nameof(Name));
				}
			}
		}
	}
}

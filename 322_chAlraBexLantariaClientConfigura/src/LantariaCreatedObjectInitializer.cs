/*
 * Fills in defaults on configuration objects that have just been created. A VM600 card gets a free
 * slot, a rack gets a numbered default name, and machine states and transient groups get colors
 * that differ from those already used. A hardware self diagnostic gateway gets a hidden logging
 * group. Each method reads the object's parents (rack, configuration, states group), so the object
 * must already be attached. A card or rack without a parent is left unchanged, while a gateway
 * without a configuration root throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Colors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Lantaria created object initializer.
	/// </summary>
	public static class LantariaCreatedObjectInitializer
	{
		#region Public Methods

		/// <summary>
		/// Initializes a VM600 card.
		/// </summary>
		/// <param name="card">Card.</param>
		public static void InitializeVm600Card(Vm600RackCompatibleCard card)
		{
			if (card.Rack != null)
			{
				// Example: the card can use slots {1,2,3,4} and the rack's cards occupy 1 and 3,
				// which leaves {2,4}, so Min picks slot 2. If no slot is free, SlotNumber keeps
				// its current value.
				int [] usableSlotNumbers = card.GetUsableSlotNumbers();
				usableSlotNumbers = usableSlotNumbers.Except(card.Rack.Cards.Select(c => c.SlotNumber)).ToArray();
				if (usableSlotNumbers.Length > 0)
				{
					card.SlotNumber = usableSlotNumbers.Min();
				}
			}
		}

		/// <summary>
		/// Initializes a VM600 rack.
		/// </summary>
		/// <param name="rack">Rack.</param>
		public static void InitializeVm600Rack(Vm600Rack rack)
		{
			if (rack.Configuration != null)
			{
				// The number of racks now in the configuration's hardware devices is the argument
				// for the default name format.
				var vm600RackCount = rack.Configuration.HardwareDevices.OfType<Vm600Rack>().Count();

				rack.UserId = Properties.Resources.VM600_RackDefaultName.FormatSafe(vm600RackCount);
			}
		}

		/// <summary>
		/// Initializes a machine state.
		/// </summary>
		/// <param name="machineState">Machine state.</param>
		public static void InitializeMachineState(IMachineState machineState)
		{
			// Collects the colors of all machine states and transient states in the same group,
			// with duplicates removed. The standard severity colors are then added so the new
			// color also stands apart from them.
			var colorReferences = machineState.MachineTrain.MachineStatesGroup.MachineStates.Select(o => o.Color).Concat(
				machineState.MachineTrain.MachineStatesGroup.TransientMachineStatesGroups.SelectMany(tms => tms.GetAllTransientMachineStates().Select(t => t.Color))).Distinct().ToList();
			colorReferences.AddRange(SeverityLevel.StandardSeverities.Select(s => s.GetColor()));

			// A predefined color not yet in use is taken first. Only when none is left is a
			// maximally different color computed and its luminosity adjusted.
			if (!colorReferences.TryGetNextPredefinedColor(out var newColor))
			{
				newColor = colorReferences.GetNextMostDifferentColor(3.4, 210d).EnsureOptimalLuminosity(210);
			}

			machineState.Color = newColor;
		}

		/// <summary>
		/// Initializes a machine transient state.
		/// </summary>
		/// <param name="transientMachineStatesGroup">Transient machine states group.</param>
		public static void InitializeMachineTransientState(TransientMachineStatesGroup transientMachineStatesGroup)
		{
			// Builds the same reference set as for a machine state, but reaches the group through
			// the transient group; InitializeColors then uses it to assign the colors.
			var colorReferences = transientMachineStatesGroup.MachineStatesGroup.MachineStates.Select(o => o.Color).Concat(
				transientMachineStatesGroup.MachineStatesGroup.TransientMachineStatesGroups.SelectMany(tms => tms.GetAllTransientMachineStates().Select(t => t.Color))).Distinct().ToList();
			colorReferences.AddRange(SeverityLevel.StandardSeverities.Select(s => s.GetColor()));

			transientMachineStatesGroup.InitializeColors(colorReferences);
		}

		/// <summary>
		/// Initializes a hardware self diagnostic Gateway.
		/// </summary>
		/// <param name="hdaGateway">Gateway.</param>
		public static void InitializeHdaGateway(HdaGateway hdaGateway)
		{
			// The gateway must already belong to an LantariaConfiguration, because the hidden logging
			// group is added to it.
			var configuration = hdaGateway.Root as LantariaConfiguration;

			// A null root or a root of another type throws before the gateway or the configuration
			// is changed.
			if (configuration == null)
			{
				throw new InvalidOperationException("Hardware self diagnostic Gateway does not belong to a LANTARIA configuration.");
			}

			hdaGateway.Name = Properties.Resources.Tree_HdaGrouping_HiddenGatewayName;

			// The hidden group holds a single rule that logs all of this gateway's data. Storing
			// it in DataStorageGroup lets RemoveHdaGateway find the group and remove it again.
			var hiddenStorageGroup = new HiddenDataStorageGroup();
			hiddenStorageGroup.Rules.Add(new LogAllGatewayDataLoggingRule { Gateway = hdaGateway });

			configuration.DataLogging.HiddenDataGroups.Add(hiddenStorageGroup);
			hdaGateway.DataStorageGroup = hiddenStorageGroup;
		}
		#endregion
	}
}

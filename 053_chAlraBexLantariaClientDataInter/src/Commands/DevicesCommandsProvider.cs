/*
 * Sends a command item to each sub-system data interface that manages both the command's target
 * device and its command definition. Filtering happens in two stages, so the thrown error tells
 * which condition found no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Commands
{
	public class DevicesCommandsProvider : BaseProvider, ICommandsProvider
	{


		private readonly List<ISubSystemDevicesDataInterface> _subDataInterfaces;



		internal DevicesCommandsProvider(IDevicesDataInterface dataInterface, List<ISubSystemDevicesDataInterface> subDataInterfaces)
			: base(dataInterface)
		{
			if (subDataInterfaces == null)
			{
				throw new ArgumentNullException("subDataInterfaces");
			}

			_subDataInterfaces = subDataInterfaces;
		}



		public void Send(ICommandItem commandItem)
		{
			// A driver matches when its Device Id equals the command entity's configuration node
			// Id; a driver with no Device gives null and so matches no non-null Id.
			var subDataInterfaces = _subDataInterfaces.Where(i => i.ManagedDataInterfaceDrivers.Any(driver => Equals(driver.Device?.Id, commandItem.Entity.ConfigurationNode.Id))).ToList();

			if (!subDataInterfaces.Any())
			{
				throw new NotSupportedException("The Driver does not have any sub-systems that manages the given Device");
			}

			var subDataInterfacesByDefinitions = subDataInterfaces.Where(i => i.ManagedCommands.Contains(commandItem.Entity.Definition)).ToList();

			if (!subDataInterfacesByDefinitions.Any())
			{
				throw new NotSupportedException("The Driver does not have any sub-systems that manages the given Command Definition");
			}

			// Each match gets the same item in list order; an exception from one stops the
			// remaining sends.
			foreach (var subDataInterface in subDataInterfacesByDefinitions)
			{
				subDataInterface.SendCommand(commandItem);
			}
		}



		#region IDisposable Members


		/// <summary>
		/// Nothing is released here; the injected sub-system list is left as is.
		/// </summary>
		public override void Dispose()
		{
		}


		#endregion
	}
}

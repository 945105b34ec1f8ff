using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Lantaria removed object destructor.
	/// </summary>
	public static class LantariaRemovedObjectDestructor
	{
		#region Public Methods

		/// <summary>
		/// Removes a hardware self diagnostic Gateway.
		/// </summary>
		/// <param name="configurationRootNode">Configuration root node.</param>
		/// <param name="hdaGateway">Gateway.</param>
		public static void RemoveHdaGateway(IConfigurationRootNode configurationRootNode, HdaGateway hdaGateway)
		{
			var configuration = configurationRootNode as LantariaConfiguration;
			if (configuration == null)
			{
				throw new InvalidOperationException("Hardware self diagnostic Gateway does not reference a LANTARIA configuration.");
			}

			// Only the hidden group linked to the gateway is removed, and nothing else. A gateway
			// without a group is allowed and leaves the configuration unchanged.
			if (hdaGateway.DataStorageGroup != null)
			{
				configuration.DataLogging.HiddenDataGroups.Remove(hdaGateway.DataStorageGroup);
			}
		}
		#endregion
	}
}

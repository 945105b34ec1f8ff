/*
 * Runs Xmc driver calls for one connector configuration, choosing the target from the kind of
 * connector: a manual host name or IP address, or a discovered network node. It also builds the
 * Xmc device driver for a device, passing on the client name given at construction.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
	using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
	using ch.AlraBex.Lantaria.Common.Driver;
	using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
	using ch.AlraBex.Lantaria.Xmc.Driver;
	using System;

	using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
	using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
	using ch.AlraBex.Lantaria.Xnp;

	internal class XmcDeviceSubDataInterface
		:
			DeviceSubDataInterface
	{
		/// <summary>
		/// Kept only so CreateDeviceDriver can pass it on to each driver it builds.
		/// </summary>
		private readonly string m_clientName;

		public sealed override string Name
		{
			get
			{
				return EncodedStrings.Get(9726);
			}
		}

		internal XmcDeviceSubDataInterface(ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.IConnectorConfiguration connectorConfiguration, string clientName)
			:
				base(connectorConfiguration)
		{
			m_clientName = clientName;
		}

		/// <summary>
		/// Routes a socket function to XmcDeviceDriver.Execute. Cases are tried in order, so a
		/// configuration that implements both interfaces takes the manual path.
		/// </summary>
		public T Execute<T>(System.Func<ch.AlraBex.Lantaria.Xnp.IXnpSocket, T> function)
		{
			switch (base.ConnectorConfiguration)
			{
				case ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.IManualDataInterfaceConnectorConfiguration manualDataInterface:
					return ch.AlraBex.Lantaria.Xmc.Driver.XmcDeviceDriver.Execute(function, base.HostNameOrIpAddress);
				case ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.IDiscoveredDataInterfaceConnectorConfiguration discoveredDataInterface:
					// Uses the resolved NetworkNode when there is one and otherwise falls back to
					// NetworkNodeIdentifier.
					return base.NetworkNode != null
						?
						ch.AlraBex.Lantaria.Xmc.Driver.XmcDeviceDriver.Execute(function, base.NetworkNode)
						:
						ch.AlraBex.Lantaria.Xmc.Driver.XmcDeviceDriver.Execute(function, base.NetworkNodeIdentifier);

				// Reached for any other configuration type, and also for a null
				// ConnectorConfiguration, because type patterns never match null.
				default:
					throw new System.NotSupportedException(EncodedStrings.Get(9690));
			}
		}

		public override ch.AlraBex.Lantaria.CompatibilityResult GetCompatibilityResult()
		{
			// The driver method is passed as a Func over IXnpSocket, so it runs on whatever socket
			// Execute sets up for this connector.
			return Execute(ch.AlraBex.Lantaria.Xmc.Driver.XmcDeviceDriver.GetCompatibilityResult);
		}

		public override string GetStringConfiguration()
		{
			return Execute(ch.AlraBex.Lantaria.Xmc.Driver.XmcDeviceDriver.GetStringConfiguration);
		}

		protected override ch.AlraBex.Lantaria.Common.Driver.IDeviceDriver CreateDeviceDriver(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device)
		{
			// Each call builds a new driver on the shared AlarmEvaluatorFactoryService instance
			// together with this interface's client name.
			return new ch.AlraBex.Lantaria.Xmc.Driver.XmcDeviceDriver(device, ch.AlraBex.Lantaria.Configuration.Utils.Alarms.AlarmEvaluatorFactoryService.Instance, false, m_clientName, false, null);
		}
	}
}

/*
 * Describes three device types (Xmcc, Xmcv and Xmcvs card nodes) as DeviceTypeInformation entries
 * and adds them to DeviceRegistry. The entries differ only in their node provider identifier,
 * resource display text and provider class. All three share the package id and the helpers that
 * generate discovered and manual connector configurations.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
	using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
	using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
	using ch.AlraBex.Lantaria.Discovery.Xmc;

	internal class XmcDeviceTypes
	{
		/// <summary>
		/// Built once when the class is first used; the lambda makes a new
		/// XmccCardNetworkNodeProvider each time the registry calls it instead of holding one
		/// instance.
		/// </summary>
		private static readonly ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformation m_xmcType =
			new ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformation(ch.AlraBex.Lantaria.Discovery.Xmc.XmccCardNetworkNodeProvider.Identifier, ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties.Resources.XMC_NODE_PROVIDER_TYPE, ch.AlraBex.Lantaria.XmcGlobalProvider.PackageId, () => new ch.AlraBex.Lantaria.Discovery.Xmc.XmccCardNetworkNodeProvider(), ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesConfigurerHelper.GenerateDiscoveredConnectorConfigurations, ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesConfigurerHelper.GenerateManualConnectorConfigurations);

		/// <summary>
		/// Same shape as m_xmcType but based on XmcvCardNetworkNodeProvider and the
		/// XMV_NODE_PROVIDER_TYPE resource.
		/// </summary>
		private static readonly ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformation m_xmvType =
			new ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformation(ch.AlraBex.Lantaria.Discovery.Xmc.XmcvCardNetworkNodeProvider.Identifier, ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties.Resources.XMV_NODE_PROVIDER_TYPE, ch.AlraBex.Lantaria.XmcGlobalProvider.PackageId, () => new ch.AlraBex.Lantaria.Discovery.Xmc.XmcvCardNetworkNodeProvider(), ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesConfigurerHelper.GenerateDiscoveredConnectorConfigurations, ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesConfigurerHelper.GenerateManualConnectorConfigurations);

		/// <summary>
		/// Same shape again, based on XmcvsCardNetworkNodeProvider and the XMVS_NODE_PROVIDER_TYPE
		/// resource.
		/// </summary>
		private static readonly ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformation m_xmvsType =
			new ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceTypeInformation(ch.AlraBex.Lantaria.Discovery.Xmc.XmcvsCardNetworkNodeProvider.Identifier, ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties.Resources.XMVS_NODE_PROVIDER_TYPE, ch.AlraBex.Lantaria.XmcGlobalProvider.PackageId, () => new ch.AlraBex.Lantaria.Discovery.Xmc.XmcvsCardNetworkNodeProvider(), ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesConfigurerHelper.GenerateDiscoveredConnectorConfigurations, ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory.DevicesConfigurerHelper.GenerateManualConnectorConfigurations);

		/// <summary>
		/// Adds the three static descriptions to DeviceRegistry in the order Xmcc, Xmcv, Xmcvs. The
		/// method keeps no record of earlier calls, so calling it again passes the same objects to
		/// the registry again.
		/// </summary>
		public void RegisterDeviceTypes()
		{
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceRegistry.Register(m_xmcType);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceRegistry.Register(m_xmvType);
			ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceRegistry.Register(m_xmvsType);
		}
	}
}

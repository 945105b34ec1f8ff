/*
 * Base for MPC4 second-generation drivers that runs callbacks against pooled XnpTcpSocket
 * connections. One pool is keyed by network node identifier and another by host name or IP
 * address. ConstructMpc4g2DeviceDriver must run before any Execute call, because it creates both
 * pools and the static fields stay null until then. Each pool connects lazily through
 * DeviceConnector.Connect. Each Execute overload drops the pooled socket when anything fails, so
 * the next call reconnects. Because the fields are static members of a generic class, each closed
 * TDevice type has its own pair of pools.
 */
using System;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.LifetimeManager;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

public abstract class Mpc4g2DeviceDriver<TDevice> : Mpc4g2DeviceDriver where TDevice : Mpc4g2Device
{
	private static LifetimeManager<XnpTcpSocket, INetworkNodeIdentifier> _socketPerNetworkIdentifier;
	private static LifetimeManager<XnpTcpSocket, string> _socketPerAddress;

	/// <summary>
	/// Forwards every argument unchanged to the non-generic base.
	/// </summary>
	protected Mpc4g2DeviceDriver(TDevice module, string driverName,
			IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, bool useMinimumUpdateRate,
			int? protectionConfigurationIdentifier, int? monitoringConfigurationIdentifier,
			IDriverConnectionConfiguration driverConnectionConfiguration, bool useDeviceConfiguration,
			ISplitXnpDeviceConfiguration deviceConfiguration, ISplitXnpDeviceConfiguration deviceMonitoringConfiguration, NetworkNodeServiceType mainServiceType)
		: base(module, driverName, alarmEvaluatorFactoryService, useMinimumUpdateRate, protectionConfigurationIdentifier,
			monitoringConfigurationIdentifier, driverConnectionConfiguration, useDeviceConfiguration,
			deviceConfiguration, deviceMonitoringConfiguration, mainServiceType)
	{
	}

	/// <summary>
	/// A second call replaces both pools; the earlier instances stay registered with
	/// DisposerOnClosureManager.
	/// </summary>
	protected static void ConstructMpc4g2DeviceDriver(NetworkNodeServiceType mainServiceType, string driverName)
	{
		// Sockets here are opened by node identifier and service type.
		// Mpc4g2DeviceDriver.SocketTimeToLive is passed as the lifetime for pooled entries.
		_socketPerNetworkIdentifier = new LifetimeManager<XnpTcpSocket, INetworkNodeIdentifier>(
			Mpc4g2DeviceDriver.SocketTimeToLive,
			(networkNodeIdentifier, cancellationToken) =>
			{
				return DeviceConnector.Connect(networkNodeIdentifier, mainServiceType, Mpc4g2MessageFactory.ResponseFactory, driverName, cancellationToken);
			}
		);
		_socketPerAddress = new LifetimeManager<XnpTcpSocket, string>(
			Mpc4g2DeviceDriver.SocketTimeToLive,
			(hostNameOrIpAddress, cancellationToken) =>
			{
				// This pool connects by host name or IP on the fixed port 30740 instead of by node
				// identifier.
				return DeviceConnector.Connect(hostNameOrIpAddress, 30740, Mpc4g2MessageFactory.ResponseFactory, driverName, cancellationToken);
			}
		);
		// Both pools are registered for disposal with DisposerOnClosureManager.
		DisposerOnClosureManager.Instance.RegisterObjectToDispose(_socketPerNetworkIdentifier);
		DisposerOnClosureManager.Instance.RegisterObjectToDispose(_socketPerAddress);
	}
	/// <summary>
	/// Any exception, whether from obtaining the socket or from the callback, is logged. The cached
	/// entry for that address is then removed and the exception is rethrown with its original stack
	/// trace.
	/// </summary>
	public static T Execute<T>(Func<XnpTcpSocket, T> function, string hostNameOrIpAddress, CancellationToken cancellationToken)
	{
		try
		{
			var sock = _socketPerAddress.Get(hostNameOrIpAddress, cancellationToken);
			return function(sock);
		}
		catch (Exception e)
		{
			Mpc4g2DeviceDriver.Logger.Error(e, $"Fail to connect to device - Argument: hostNameOrIpAddress");
			_socketPerAddress.Remove(hostNameOrIpAddress);
			throw;
		}
	}

	/// <summary>
	/// Works like the address overload, but removes the entry keyed by network node identifier on
	/// failure.
	/// </summary>
	public static T Execute<T>(Func<XnpTcpSocket, T> function, INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
	{
		try
		{
			var sock = _socketPerNetworkIdentifier.Get(networkNodeIdentifier, cancellationToken);
			return function(sock);
		}
		catch (Exception e)
		{
			Mpc4g2DeviceDriver.Logger.Error(e, $"Fail to connect to device - Argument: networkNodeIdentifier");
			_socketPerNetworkIdentifier.Remove(networkNodeIdentifier);
			throw;
		}
	}

	public static T Execute<T>(Func<XnpTcpSocket, T> function, INetworkNode networkNode, CancellationToken cancellationToken)
	{
		// Delegates to the identifier overload, so a node shares its pooled socket with direct
		// callers that use networkNode.Identifier.
		return Execute(function, networkNode.Identifier, cancellationToken);
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms;

internal class SystemManagerDiscovery
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SystemManagerDiscovery));

	private readonly object m_lock = new object();

	private readonly List<INetworkNodeProvider> m_networkNodeProviders = new List<INetworkNodeProvider>();

	public static SystemManagerDiscovery Instance { get; } = new SystemManagerDiscovery();

	private SystemManagerDiscovery()
	{
	}

	public void Register(INetworkNodeProvider networkNodeProvider)
	{
		lock (m_lock)
		{
			if (!m_networkNodeProviders.Contains(networkNodeProvider))
			{
				m_networkNodeProviders.Add(networkNodeProvider);
			}
		}
	}

	public void Unregister(INetworkNodeProvider networkNodeProvider)
	{
		lock (m_lock)
		{
			m_networkNodeProviders.Remove(networkNodeProvider);
		}
	}

	public void ForceFullRefresh()
	{
		INetworkNodeProvider[] networkNodeProviders;
		lock (m_lock)
		{
			networkNodeProviders = m_networkNodeProviders.ToArray();
		}
		foreach (INetworkNodeProvider networkNodeProvider in networkNodeProviders)
		{
			SafeInvoke(networkNodeProvider.ForceFullRefresh);
		}
	}

	public void SafeInvoke(Action action)
	{
		try
		{
			action();
		}
		catch (Exception exception)
		{
			_logger.Error(exception, "System manager discovery action failed.");
		}
	}
}

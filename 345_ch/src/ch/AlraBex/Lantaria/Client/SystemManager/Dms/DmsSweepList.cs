using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms;

internal class DmsSweepList
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsSweepList));

	private readonly string m_applicationName;

	private readonly string m_applicationTitle;

	private readonly Action<string> m_progress;

	private readonly Action m_completed;

	public DmsSweepList(string applicationName, string applicationTitle, Action<string> progress, Action completed)
	{
		m_applicationName = applicationName;
		m_applicationTitle = applicationTitle;
		m_progress = progress;
		m_completed = completed;
	}

	public void Execute()
	{
		_logger.Information("{0} ({1}) sweeps the DMS modules list.", m_applicationName, m_applicationTitle);
		m_progress?.Invoke(m_applicationTitle);
		SystemManagerDiscovery.Instance.ForceFullRefresh();
		m_completed?.Invoke();
	}
}

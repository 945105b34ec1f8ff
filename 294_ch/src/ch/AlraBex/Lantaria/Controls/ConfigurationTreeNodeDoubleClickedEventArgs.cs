/*
 * Carries the configuration nodes of a tree double-click to event handlers. The constructor
 * rejects null and stores the sequence as passed, without enumerating or copying it, so a lazy
 * sequence is evaluated again by each reader.
 */
using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.Controls;

public class ConfigurationTreeNodeDoubleClickedEventArgs : EventArgs
{
	#region  Constructors

	public ConfigurationTreeNodeDoubleClickedEventArgs(
		IEnumerable<IConfigurationNode> configurationNodes )
	{
		switch (configurationNodes)
		{
			case null:
				throw new ArgumentNullException( nameof(configurationNodes) );
			default:
				m_configurationNodes = configurationNodes;
				break;
		}
	}

	#endregion

	#region  Properties

	public IEnumerable<IConfigurationNode> ConfigurationNodes
	{
		get => m_configurationNodes;
	}

	#endregion

	#region  Member Variables

	private readonly IEnumerable<IConfigurationNode> m_configurationNodes;

	#endregion
}

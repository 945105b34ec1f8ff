/*
 * An immutable bundle describing a drag-and-drop operation: which part it came from, the
 * configuration nodes being dragged, and the view involved. The constructor fixes all three
 * values, and they are exposed through read-only properties. Unlike the event argument classes
 * beside it, it does not derive from EventArgs.
 */
using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.Controls;

public class DragDropArgs
{
	#region Enums

	public enum DragDropSource
	{
		UpperPart,
		LowerPart
	}

	#endregion

	#region Constructor

	/// <exception cref="ArgumentNullException">
	///     configurationNode == null
	/// </exception>
	public DragDropArgs(
		DragDropSource source,
		IEnumerable<IConfigurationNode> configurationNodes,
		ConfigurationView configurationView )
	{
		if (configurationNodes == null) { throw new ArgumentNullException( nameof(configurationNodes) ); }

		if (null == configurationView) { throw new ArgumentNullException( nameof(configurationView) ); }

		// The source is stored unchecked, so an integer cast to DragDropSource outside UpperPart
		// and LowerPart is accepted as is.
		m_source = source;
		m_configurationNodes = configurationNodes;
		m_configurationView = configurationView;
	}

	#endregion

	#region Props

	public DragDropSource Source
	{
		get => m_source;
	}

	public ConfigurationView ConfigurationView
	{
		get => m_configurationView;
	}

	public IEnumerable<IConfigurationNode> ConfigurationNodes
	{
		get => m_configurationNodes;
	}

	#endregion

	#region Members

	private readonly DragDropSource m_source;
	private readonly ConfigurationView m_configurationView;
	private readonly IEnumerable<IConfigurationNode> m_configurationNodes;

	#endregion
}

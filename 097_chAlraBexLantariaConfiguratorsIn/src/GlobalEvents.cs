/*
 * Declares configuration events without payload, such as opened, saving, saved and closed, each as
 * a Prism PubSubEvent. Each class creates its own new EventAggregator once and caches the event it
 * returns in a static Instance. Publishers and subscribers meet only when both use that Instance.
 * An event of the same type taken from another aggregator is a different object.
 */
using Prism.Events;

namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{

	public class ConfigurationActivatedGlobalEvent : PubSubEvent
	{
		/// <summary>
		/// Publish here takes no arguments because the event carries no payload. Subscribers learn
		/// only that the event happened.
		/// </summary>
		public static ConfigurationActivatedGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationActivatedGlobalEvent>();
	}
	public class ConfigurationActivatingGlobalEvent : PubSubEvent
	{
		public static ConfigurationActivatingGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationActivatingGlobalEvent>();
	}
	public class ConfigurationClosedGlobalEvent : PubSubEvent
	{
		public static ConfigurationClosedGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationClosedGlobalEvent>();
	}
	public class ConfigurationCreatedGlobalEvent : PubSubEvent
	{
		public static ConfigurationCreatedGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationCreatedGlobalEvent>();
	}
	public class ConfigurationOpenedGlobalEvent : PubSubEvent
	{
		public static ConfigurationOpenedGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationOpenedGlobalEvent>();
	}
	public class ConfigurationSavedGlobalEvent : PubSubEvent
	{
		public static ConfigurationSavedGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationSavedGlobalEvent>();
	}
	public class ConfigurationSavingGlobalEvent : PubSubEvent
	{
		public static ConfigurationSavingGlobalEvent Instance { get; } = new EventAggregator().GetEvent<ConfigurationSavingGlobalEvent>();
	}
}

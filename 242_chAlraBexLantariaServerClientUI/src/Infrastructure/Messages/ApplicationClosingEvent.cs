using Prism.Events;

namespace ch.AlraBex.Lantaria.Server.Client.Infrastructure.Messages
{
	public class ApplicationClosingEvent : PubSubEvent
	{
	}
}

/*
 * Request carrying under tag 1 the EventFilter that selects events for a new reader; a null filter
 * is not rejected.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class OpenReaderRequest
	{
		[ProtoMember(1)]
		public EventFilter Filter { get; private set; }

		private OpenReaderRequest() { }

		public OpenReaderRequest(EventFilter filter)
		{
			this.Filter = filter;
		}

	}
}

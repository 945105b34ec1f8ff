/*
 * Request carrying an EventFilter under tag 1; the filter is not checked, so a null filter is sent
 * as an absent field.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class HasEventsRequest
	{
		[ProtoMember(1)]
		public EventFilter Filter { get; private set; }

		private HasEventsRequest() { }

		public HasEventsRequest(EventFilter filter)
		{
			this.Filter = filter;
		}
	}
}

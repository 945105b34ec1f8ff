/*
 * Reply carrying one Int32 count of live groups under tag 1; the constructor takes the value
 * unchecked.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class GetLiveGroupCountReply
	{
		[ProtoMember(1)]
		public Int32 LiveGroupCount { get; private set; }

		private GetLiveGroupCountReply() { }

		public GetLiveGroupCountReply(int liveGroupCount)
		{
			this.LiveGroupCount = liveGroupCount;
		}

	}
}

/*
 * Reply carrying one boolean under tag 1, GroupExist, reporting whether the live group named in
 * the request was found.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class RemoveLiveConstraintsReply
	{
		[ProtoMember(1)]
		public Boolean GroupExist { get; private set; }

		private RemoveLiveConstraintsReply() { }

		public RemoveLiveConstraintsReply(bool groupExist)
		{
			this.GroupExist = groupExist;
		}

	}
}

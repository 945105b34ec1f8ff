/*
 * Reply carrying one boolean validity result under protobuf tag 1, set through the private setter
 * after deserialization.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights
{
	[ProtoContract]
	public class IsAccessValidReply
	{
		[ProtoMember(1)]
		public Boolean IsValid { get; private set; }

		private IsAccessValidReply() { }

		public IsAccessValidReply(bool isValid)
		{
			this.IsValid = isValid;
		}
	}
}

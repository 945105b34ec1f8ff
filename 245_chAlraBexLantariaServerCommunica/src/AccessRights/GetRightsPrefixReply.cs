/*
 * Reply carrying a rights prefix string under tag 1; the constructor accepts null, and a null
 * string is not written.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights
{
	[ProtoContract]
	public class GetRightsPrefixReply
	{
		[ProtoMember(1)]
		public String Prefix { get; private set; }

		private GetRightsPrefixReply() { }

		public GetRightsPrefixReply(string prefix)
		{
			this.Prefix = prefix;
		}
	}
}

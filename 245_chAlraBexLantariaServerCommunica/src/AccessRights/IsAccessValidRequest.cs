/*
 * Request carrying an access token under tag 1; the public constructor rejects a null token, but
 * deserialization through the private constructor does not check.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights
{
	[ProtoContract]
	public class IsAccessValidRequest
	{
		[ProtoMember(1)]
		public String AccessToken { get; private set; }

		private IsAccessValidRequest() { }

		public IsAccessValidRequest(string accessToken)
		{
			this.AccessToken = accessToken ?? throw new ArgumentNullException(nameof(accessToken));
		}
	}
}

/*
 * Request carrying under tag 1 how many configuration ids are wanted; the int is not validated, so
 * zero or a negative count goes out unchanged.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetUnusedConfigurationIdsRequest
	{
		[ProtoMember(1)]
		public int NumberOfConfigurationIds { get; private set; }

		private GetUnusedConfigurationIdsRequest() { }

		public GetUnusedConfigurationIdsRequest(int numberOfConfigurationIds)
		{	
			this.NumberOfConfigurationIds = numberOfConfigurationIds;
		}

	}
}

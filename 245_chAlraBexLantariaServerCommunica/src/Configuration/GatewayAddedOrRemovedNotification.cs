/*
 * Notification carrying two sequences of configuration identifiers, those added under tag 1 and
 * those removed under tag 2. Neither argument is checked for null, and protobuf-net writes no
 * field for an empty or null sequence, so a receiver reading either property has to allow for
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GatewayAddedOrRemovedNotification
	{
		[ProtoMember(1)]
		public IEnumerable<LantariaConfigurationIdentifier> AddedConfigurations { get; private set; }

		[ProtoMember(2)]
		public IEnumerable<LantariaConfigurationIdentifier> RemovedConfigurations { get; private set; }

		private GatewayAddedOrRemovedNotification() { }

		public GatewayAddedOrRemovedNotification(IEnumerable<LantariaConfigurationIdentifier> addedConfigurations, IEnumerable<LantariaConfigurationIdentifier> removedConfigurations)
		{
			this.AddedConfigurations = addedConfigurations;
			this.RemovedConfigurations = removedConfigurations;
		}
	}
}

/*
 * Notification with an operation Guid (tag 1), configuration version info (tag 2) and a
 * configuration identifier named NewConfiguration (tag 3). Unlike
 * ConfigurationChangedNotification, the new configuration here is an identifier rather than
 * version info, which sits under Configuration instead; no argument is checked for null.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GatewayConfigurationChangedNotification
	{
		[ProtoMember(1)]
		public Guid OperationId { get; private set; }

		[ProtoMember(2)]
		public LantariaConfigurationVersionInfo Configuration { get; private set; }

		[ProtoMember(3)]
		public LantariaConfigurationIdentifier NewConfiguration { get; private set; }

		private GatewayConfigurationChangedNotification() { }

		public GatewayConfigurationChangedNotification(Guid operationId, LantariaConfigurationVersionInfo configuration, LantariaConfigurationIdentifier newConfiguration)
		{
			this.OperationId = operationId;
			this.Configuration = configuration;
			this.NewConfiguration = newConfiguration;
		}
	}
}

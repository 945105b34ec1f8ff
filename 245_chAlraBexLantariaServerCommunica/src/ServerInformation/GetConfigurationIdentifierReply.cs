using ch.AlraBex.Lantaria.Common.Configuration;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Represents a reply with the server configuration identifier.</summary>
	[ProtoContract]
	public class GetConfigurationIdentifierReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetConfigurationIdentifierReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetConfigurationIdentifierReply"/> class.</summary>
		/// <param name="configurationIdentifier">Specifies <see cref="ConfigurationIdentifier"/>.</param>
		public GetConfigurationIdentifierReply (LantariaConfigurationIdentifier configurationIdentifier)
		{
			// The identifier is stored as given, without a null check.
			ConfigurationIdentifier		=	configurationIdentifier;
		}
		#endregion


		#region properties

		/// <summary>Gets the server configuration identifier.</summary>
		[ProtoMember (1)]
		public LantariaConfigurationIdentifier ConfigurationIdentifier
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using ch.AlraBex.Lantaria.Server.Communication.Common.Data;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a reply about the status of the server.</summary>
	[ProtoContract]
	public class GetServerStatusReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetServerStatusReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetServerStatusReply"/> class.</summary>
		/// <param name="serverStatus">Specifies <see cref="ServerStatus"/>.</param>
		public GetServerStatusReply (ServerStatus serverStatus)
		{
			// The status is stored as given without any check.
			ServerStatus		=	serverStatus;
		}
		#endregion


		#region properties

		/// <summary>Gets the server status.</summary>
		[ProtoMember (1)]
		public ServerStatus ServerStatus
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

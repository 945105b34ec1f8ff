using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Defines a reply if the current client user is authorized or not to use the LANTARIA server and all its functions.</summary>
	[ProtoContract]
	public class IsAuthorizedClientReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private IsAuthorizedClientReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="IsAuthorizedClientReply"/> class.</summary>
		/// <param name="isAuthorized">Specifies <see cref="IsAuthorized"/>.</param>
		public IsAuthorizedClientReply (bool isAuthorized)
		{
			IsAuthorized		=	isAuthorized;
		}
		#endregion

		#region properties

		/// <summary>Gets if the username is authorized or not.</summary>
		[ProtoMember (1)]
		public bool IsAuthorized
		{
			// If the field is absent on the wire, the value reads as false, which means not
			// authorized.
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

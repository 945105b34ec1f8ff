using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Defines a request to check if the current <see cref="Username"/> is authorized.</summary>
	[ProtoContract]
	public class IsAuthorizedClientRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so received strings may be null.
		/// </summary>
		private IsAuthorizedClientRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="IsAuthorizedClientRequest"/> class.</summary>
		/// <param name="clientApplicationName">Specifies <see cref="ClientApplicationName"/>.</param>
		/// <param name="username">Specifies <see cref="Username"/>.</param>
		public IsAuthorizedClientRequest (string clientApplicationName, string username)
		{
			// The application name is checked first, so it throws before the username is examined.
			ClientApplicationName	=	clientApplicationName ??
												throw new ArgumentNullException (global::StringTable.Get(6016));
			// An empty username passes; only null is rejected.
			Username				=	username ??
												throw new ArgumentNullException (global::StringTable.Get(6055));
		}
		#endregion




		#region properties

		/// <summary>Gets the name of client application.</summary>
		[ProtoMember (1)]
		public string ClientApplicationName
		{
			get;
			private set;
		}

		/// <summary>Gets the username for the authorization.</summary>
		[ProtoMember (2)]
		public string Username
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a request to gets the state in a child component.</summary>
	[ProtoContract]
	public class GetComponentStateRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, which skips the null check.
		/// </summary>
		private GetComponentStateRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetComponentStateRequest"/> class.</summary>
		/// <param name="componentIdentifier">Specifies <see cref="ComponentIdentifier"/>.</param>
		public GetComponentStateRequest (ComponentIdentifier componentIdentifier)
		{
			// A null identifier throws when the request is built in code.
			ComponentIdentifier	=	componentIdentifier ?? throw new ArgumentNullException (global::StringTable.Get(5633));
		}
		#endregion



		#region properties

		/// <summary>Gets the server component id.</summary>
		[ProtoMember (1)]
		public ComponentIdentifier ComponentIdentifier
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a reply with the state of a component.</summary>
	[ProtoContract]
	public class GetComponentStateReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetComponentStateReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetComponentStateReply"/> class.</summary>
		/// <param name="componentState">Specifies <see cref="ComponentState"/>.</param>
		public GetComponentStateReply (ComponentState componentState)
		{
			// The state is stored as given without any check.
			ComponentState		=	componentState;
		}
		#endregion


		#region properties

		/// <summary>Gets the state of a component.</summary>
		[ProtoMember (1)]
		public ComponentState ComponentState
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about the success of reading a state item.</summary>
	[ProtoContract]
	public class TryReadStateItemReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes the reply.
		/// </summary>
		private TryReadStateItemReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="TryReadStateItemReply"/> class.</summary>
		/// <param name="hasState">Specifies <see cref="HasState"/>.</param>
		/// <param name="item">Specifies <see cref="Item"/>.</param>
		public TryReadStateItemReply (bool hasState, ILantariaStateItem item)
		{
			// When HasState is false, the reader has no state or has been closed.
			HasState	=	hasState;
			// Item is meaningful only when HasState is true, and it may be null otherwise.
			Item		=	item;
		}
		#endregion


		#region properties

		/// <summary>Gets if the reader has a state or has been closed.</summary>
		[ProtoMember (1)]
		public bool HasState
		{
			get;
			private set;
		}

		/// <summary>Gets the next state item of the reader.</summary>
		/// <remarks>This value is only available if <see cref="HasState"/> is <b>true</b>.</remarks>
		[ProtoMember (2)]
		public ILantariaStateItem Item
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

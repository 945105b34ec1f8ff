using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about the result of checking if <see cref="StatesFilter"/> has state items.</summary>
	[ProtoContract]
	public class HasStatesReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private HasStatesReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="HasStatesReply"/> class.</summary>
		/// <param name="hasStates">Specifies <see cref="HasStates"/>.</param>
		public HasStatesReply (bool hasStates)
		{
			HasStates	=	hasStates;
		}
		#endregion



		#region properties

		/// <summary>Gets if <see cref="StatesFilter"/> has state items.</summary>
		[ProtoMember (1)]
		public bool HasStates
		{
			// If the field is absent on the wire, the value reads as false after deserialization.
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

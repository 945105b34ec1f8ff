using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply of a LANTARIA state item request.</summary>
	[ProtoContract]
	public class GetStatesReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes, so it must not be removed.
		/// </summary>
		private GetStatesReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetStatesReply"/> class.</summary>
		/// <param name="states">Specifies <see cref="States"/>.</param>
		public GetStatesReply (IEnumerable<ILantariaStateItem> states)
		{
			// The states are not checked or copied, so null passes through unchanged.
			States		=	states;
		}
		#endregion


		#region properties

		/// <summary>Gets the state items.</summary>
		[ProtoMember (1)]
		public IEnumerable<ILantariaStateItem> States
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

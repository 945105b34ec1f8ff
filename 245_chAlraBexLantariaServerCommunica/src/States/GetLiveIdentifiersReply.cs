using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a reply about a collection of identifiers.</summary>
	[ProtoContract]
	public class GetLiveIdentifiersReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so it must not be removed.
		/// </summary>
		private GetLiveIdentifiersReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetLiveIdentifiersReply"/> class.</summary>
		/// <param name="identifiers">Defines a collection identifiers.</param>
		public GetLiveIdentifiersReply (IEnumerable<ILantariaStateEntityIdentifier> identifiers)
		{
			// Null is not rejected here, and protobuf-net may turn an empty list into a null
			// sequence on the receiving side.
			Identifiers	=	identifiers;
		}
		#endregion


		#region properties

		/// <summary>Gets a collection of identifiers.</summary>
		[ProtoMember (1)]
		public IEnumerable<ILantariaStateEntityIdentifier> Identifiers
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

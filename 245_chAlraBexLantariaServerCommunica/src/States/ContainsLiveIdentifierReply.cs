using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a reply if a live state group contains a defined identifier.</summary>
	[ProtoContract]
	public class ContainsLiveIdentifierReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net uses this constructor when it deserializes, so it must stay even though
		/// nothing else calls it.
		/// </summary>
		private ContainsLiveIdentifierReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ContainsLiveIdentifierReply"/> class.</summary>
		/// <param name="containsLiveIdentifier">Defines if the live group of a <b>LANTARIA Server</b> contains the defined identifier.</param>
		public ContainsLiveIdentifierReply (bool containsLiveIdentifier)
		{
			ContainsLiveIdentifier	=	containsLiveIdentifier;
		}
		#endregion


		#region properties

		/// <summary>Gets if the live group of a <b>LANTARIA Server</b> contains the defined identifier.</summary>
		[ProtoMember (1)]
		public bool ContainsLiveIdentifier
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

using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a reply if a live state group is contained in the current <b>LANTARIA Server</b>.</summary>
	[ProtoContract]
	public class ContainsLiveGroupReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net creates the reply through this constructor and then sets the properties.
		/// </summary>
		private ContainsLiveGroupReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ContainsLiveGroupReply"/> class.</summary>
		/// <param name="containsLiveGroup">Defines if the <b>LANTARIA Server</b> has the live group contained.</param>
		public ContainsLiveGroupReply (bool containsLiveGroup)
		{
			ContainsLiveGroup	=	containsLiveGroup;
		}
		#endregion


		#region properties

		/// <summary>Gets if the <b>LANTARIA Server</b> has the live group contained.</summary>
		[ProtoMember (1)]
		public bool ContainsLiveGroup
		{
			// If the field is absent from the message, the value reads as false after
			// deserialization.
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

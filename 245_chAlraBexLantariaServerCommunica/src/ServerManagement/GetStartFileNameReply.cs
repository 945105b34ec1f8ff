using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Gets the name of the LANTARIA server start file name.</summary>
	[ProtoContract]
	public class GetStartFileNameReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes, so it must stay.
		/// </summary>
		private GetStartFileNameReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetStartFileNameReply"/> class.</summary>
		/// <param name="startFileName">Specifies <see cref="StartFileName"/>.</param>
		public GetStartFileNameReply (string startFileName)
		{
			// The name is not checked, so null or empty strings pass through unchanged.
			StartFileName		=	startFileName;
		}
		#endregion


		#region properties

		/// <summary>Gets the LANTARIA server start file name.</summary>
		[ProtoMember (1)]
		public string StartFileName
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Defines a reply about the level of support of <b>live states</b>.</summary>
	[ProtoContract]
	public class GetLiveDataSupportReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetLiveDataSupportReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetLiveDataSupportReply"/> class.</summary>
		/// <param name="dataSupport">Specifies <see cref="DataSupport"/>.</param>
		public GetLiveDataSupportReply (DataSupport dataSupport)
		{
			// If the field is absent on the wire, the enum reads as its zero value.
			DataSupport		=	dataSupport;
		}
		#endregion


		#region properties

		/// <summary>Gets the level of the support.</summary>
		[ProtoMember (1)]
		public DataSupport DataSupport
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Defines a reply about the level of support of <b>dynamic states</b>.</summary>
	[ProtoContract]
	public class GetDynamicDataSupportReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetDynamicDataSupportReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetDynamicDataSupportReply"/> class.</summary>
		/// <param name="dataSupport">Specifies <see cref="DataSupport"/>.</param>
		public GetDynamicDataSupportReply (DataSupport dataSupport)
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

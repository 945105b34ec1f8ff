using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a request to open a reader with <see cref="Filter"/> to a <see cref="LantariaState"/> component.</summary>
	[ProtoContract]
	public class OpenReaderRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes, which bypasses the null check
		/// in the public constructor.
		/// </summary>
		private OpenReaderRequest ()
		{
		}
		#endregion



		/// <summary>Initializes a new instance of the <see cref="OpenReaderRequest"/> class.</summary>
		/// <param name="filter">Specifies <see cref="Filter"/>.</param>
		public OpenReaderRequest (StatesFilter filter)
		{
			// A null filter is rejected when the request is built in code.
			Filter		=	filter ?? throw new ArgumentNullException (global::StringTable.Get(5843));
		}


		#region properties

		/// <summary>Gets the filter to get the desired state items.</summary>
		[ProtoMember (1)]
		public StatesFilter Filter
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a request to gets LANTARIA state items.</summary>
	[ProtoContract]
	public class GetStatesRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, which skips the null check on the
		/// filter.
		/// </summary>
		private GetStatesRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetStatesRequest"/> class.</summary>
		/// <param name="filter">Specifies <see cref="Filter"/>.</param>
		public GetStatesRequest (StatesFilter filter)
		{
			// A null filter throws before the object is complete.
			Filter		=	filter ?? throw new ArgumentNullException (global::StringTable.Get(5836));
		}
		#endregion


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

using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a request to check if a component can be modify.</summary>
	[ProtoContract]
	public class CanModifyComponentStateRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so a received ComponentIdentifier
		/// may be null.
		/// </summary>
		private CanModifyComponentStateRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="CanModifyComponentStateRequest"/> class.</summary>
		/// <param name="componentIdentifier">Specifies <see cref="ComponentIdentifier"/>.</param>
		public CanModifyComponentStateRequest (ComponentIdentifier componentIdentifier)
		{
			// Null is rejected only when the request is built in code.
			ComponentIdentifier	=	componentIdentifier ?? throw new ArgumentNullException (global::StringTable.Get(5877));
		}
		#endregion


		#region properties

		/// <summary>Gets the server component id.</summary>
		[ProtoMember (1)]
		public ComponentIdentifier ComponentIdentifier
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a reply to check if a component can be modify.</summary>
	[ProtoContract]
	public class CanModifyComponentStateReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net creates the reply through this constructor, so it must not be removed.
		/// </summary>
		private CanModifyComponentStateReply()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="CanModifyComponentStateReply"/> class.</summary>
		/// <param name="canModify">Specifies <see cref="CanModify"/>.</param>
		public CanModifyComponentStateReply (bool canModify)
		{
			CanModify	=	canModify;
		}
		#endregion


		#region properties

		/// <summary>Gets if the component can be modify or not.</summary>
		[ProtoMember (1)]
		public bool CanModify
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

using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a notification that a component state has changed.</summary>
	[ProtoContract]
	public class ServerComponentStateChangeNotification
	{
		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the notification, so it must remain.
		/// </summary>
		private ServerComponentStateChangeNotification ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ServerComponentStateChangeNotification"/> class.</summary>
		/// <param name="componentIdentifier">Specifies <see cref="ComponentIdentifier"/>.</param>
		/// <param name="componentState">Specifies <see cref="ComponentState"/>.</param>
		public ServerComponentStateChangeNotification (
			ComponentIdentifier componentIdentifier,
			ComponentState componentState)
		{
			// Neither argument is checked, so a null identifier can reach the receiver.
			ComponentIdentifier		=	componentIdentifier;
			// The receiver uses the identifier to tell which component this state belongs to.
			ComponentState			=	componentState;
		}
		#endregion


		#region properties

		/// <summary>Gets the component id.</summary>
		[ProtoMember (1)]
		public ComponentIdentifier ComponentIdentifier
		{
			get;
			private set;
		}

		/// <summary>Gets the state of the component.</summary>
		[ProtoMember (2)]
		public ComponentState ComponentState
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

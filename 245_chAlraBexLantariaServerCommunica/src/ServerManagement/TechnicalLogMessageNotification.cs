using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a notification about a technical log message.</summary>
	[ProtoContract]
	public class TechnicalLogMessageNotification
	{
		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the notification, so it must remain.
		/// </summary>
		private TechnicalLogMessageNotification ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="TechnicalLogMessageNotification"/> class.</summary>
		/// <param name="timeStamp">Specifies <see cref="TimeStamp"/> of the log message.</param>
		/// <param name="loggerName">Specifies <see cref="LoggerName"/> of the log message.</param>
		/// <param name="message">Specifies <see cref="Message"/> of the log message.</param>
		public TechnicalLogMessageNotification (DateTime timeStamp, string loggerName, string message)
		{
			// The DateTime is passed on as given, so its Kind decides how the receiver reads the
			// time.
			TimeStamp		=	timeStamp;
			// Neither string is checked, so null or empty values pass through unchanged.
			LoggerName		=	loggerName;
			Message			=	message;
		}
		#endregion


		#region properties

		/// <summary>Gets the time when the log message was generated.</summary>
		[ProtoMember (1)]
		public DateTime TimeStamp
		{
			get;
			private set;
		}

		/// <summary>Gets the name of the sender of this message.</summary>
		[ProtoMember (2)]
		public string LoggerName
		{
			// Tags 1 to 3 form the wire contract, so their numbers must not change.
			get;
			private set;
		}

		/// <summary>Gets the log message itself.</summary>
		[ProtoMember (3)]
		public string Message
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}

using System;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary>Defines EventsArgs of the <see cref="MessageEventHandler"/> </summary>
    public class MessageEventArgs : EventArgs
    {
        #region Properties

        /// <summary>Gets the type of the message <see cref="MessageType"/></summary>
        /// <remarks> can be <see cref="MessageType.Info"/>, <see cref="MessageType.Warning"/> or <see cref="MessageType.Error"/></remarks>
        public MessageType MessageType { get; private set; }

        /// <summary>Gets the message.</summary>
        public string Message { get; private set; }

        /// <summary>Gets the TimeStamp.</summary>
        public DateTime TimeStamp { get; private set; }

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="MessageEventArgs"/> class.</summary>
        /// <param name="message">The message.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="messageType">Type of the message, <see cref="MessageType"/></param>
        public MessageEventArgs(string message, DateTime timeStamp, MessageType messageType)
        {
            // The message, time stamp and type are stored exactly as given; no null check is made
            // and the time stamp is not converted to UTC.
            Message = message;
            TimeStamp = timeStamp;
            // The setters are private, so the values cannot change once the event is raised.
            MessageType = messageType;
        }
        #endregion
    }
}

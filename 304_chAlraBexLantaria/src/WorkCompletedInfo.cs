using System.Runtime.Serialization;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Helper class to report the completion in a serializable way.
    /// </summary>
    [ProtoContract]
    [DataContract]
    public class WorkCompletedInfo
    {
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        [ProtoMember(1)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the work should have been cancelled and stopped.
        /// </summary>
        /// <value><c>true</c> if [cancelled]; otherwise, <c>false</c>.</value>
        [ProtoMember(2)]
        public bool Cancelled { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkCompletedInfo"/> class.
        /// </summary>
        public WorkCompletedInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkCompletedInfo"/> class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="cancelled">if set to <c>true</c> [cancelled].</param>
        public WorkCompletedInfo(string errorMessage, bool cancelled)
        {
            // Both values are stored as given, and a null message stays null. ProtoMember numbers
            // 1 and 2 define the serialized layout and must not be changed or reused.
            ErrorMessage = errorMessage;
            Cancelled = cancelled;
        }
    }
}

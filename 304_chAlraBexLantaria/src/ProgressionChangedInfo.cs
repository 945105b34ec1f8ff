using System.Runtime.Serialization;
using ch.AlraBex.Lantaria.Threading;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Helper class to report the progression in a serializable way.
    /// </summary>
    [ProtoContract]
    [DataContract]
    public class ProgressionChangedInfo
    {
        /// <summary>
        /// Gets or sets the progress percentage.
        /// </summary>
        /// <value>The progress percentage.</value>
        [ProtoMember(1)]
        public int ProgressPercentage { get; set; }
        /// <summary>
        /// Gets or sets the subtask.
        /// </summary>
        /// <value>The subtask.</value>
        [ProtoMember(2)]
        public string SubTask { get; set; }
        /// <summary>
        /// Gets or sets the verbose message.
        /// </summary>
        /// <value>The verbose message.</value>
        [ProtoMember(3)]
        public string VerboseMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it's an update of the verbose message.
        /// </summary>
        /// <value><c>true</c> if it's an update the verbos message; otherwise, <c>false</c>.</value>
        [ProtoMember(4)]
        public bool IsVerboseMessageUpdate { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressionChangedInfo"/> class.
        /// </summary>
        public ProgressionChangedInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressionChangedInfo"/> class.
        /// </summary>
        /// <param name="progressPercentage">The current progress percentage.</param>
        /// <param name="subTask">The sub task.</param>
        /// <param name="verboseMessage">The verbose message.</param>
        /// <param name="isVerboseMessageUpdate">if set to <c>true</c> [is verbose message update].</param>
        public ProgressionChangedInfo(int progressPercentage, string subTask, string verboseMessage, bool isVerboseMessageUpdate = false)
        {
            // Values are stored unchecked: the percentage is not range-checked and null texts are
            // kept. ProtoMember numbers 1 to 4 are the serialized layout, so a field must keep its
            // number and a removed number must not be reused.
            ProgressPercentage = progressPercentage;
            SubTask = subTask;
            VerboseMessage = verboseMessage;
            // Defaults to false when omitted, so the message is not marked as an update of the
            // previous verbose text.
            IsVerboseMessageUpdate = isVerboseMessageUpdate;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressionChangedInfo"/> class.
        /// </summary>
        /// <param name="progressPercentage">The update information of a <see cref="VerboseProgressChangedEventArgs"/>.</param>
        public ProgressionChangedInfo(VerboseProgressChangedEventArgs progressPercentage)
            : this(progressPercentage.ProgressPercentage, progressPercentage.SubTask, progressPercentage.VerboseMessage, progressPercentage.IsVerboseMessageUpdate)
        {
        }
    }
}

/*
 * Exception reporting that a submitted date/time is older than a reference date/time, keeping both
 * values for the handler.
 */
using System;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria
{
    [Serializable]
    public class OutOfDateException : ApplicationException
    {
        /// <summary>
        /// Reference date/time
        /// </summary>
        public DateTime ReferenceDateTime { get; private set; }


        /// <summary>
        /// User-submitted date/time
        /// </summary>
        public DateTime SubmitedDateTime { get; private set; }


        /// <summary>
        /// Used only for deserialization; it hands the data to the base class.
        /// </summary>
        private OutOfDateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        public OutOfDateException(DateTime referenceDateTime, DateTime submitedDateTime, string message)
            : base(message)
        {
            ReferenceDateTime = referenceDateTime;
            SubmitedDateTime = submitedDateTime;
        }


        /// <summary>
        /// Builds the message from a resource format string, with the submitted value as {0} and
        /// the reference value as {1}, formatted with the current culture.
        /// </summary>
        public OutOfDateException(DateTime referenceDateTime, DateTime submitedDateTime)
            : this(referenceDateTime, submitedDateTime, string.Format(Properties.Resources.DateTimeShouldNotBeOlderThanReferenceDateTime, submitedDateTime, referenceDateTime))
        { }
    }
}

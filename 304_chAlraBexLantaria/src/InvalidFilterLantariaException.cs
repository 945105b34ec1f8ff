using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Exception class for invalid filter,
    /// occurs when the value, the operator or the criterion is invalid.
    /// </summary>
    [Serializable]
    public class InvalidFilterLantariaException : LantariaException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:InvalidFilterLantariaException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public InvalidFilterLantariaException(string message)
            : base(message)
        {
        }
    }
}

using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// The exception that is thrown when a Configuration is not valid.
    /// </summary>
    public class InvalidConfigurationFormatException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationFormatException"/> class.
        /// </summary>
        public InvalidConfigurationFormatException()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationFormatException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message.</param>
        public InvalidConfigurationFormatException(String message)
            : base(message)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationFormatException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">The inner.</param>
        /// <param name="message">The message.</param>
        public InvalidConfigurationFormatException(Exception innerException, String message)
            : base(message, innerException)
        { }
    }
}

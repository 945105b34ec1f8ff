using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// The exception that is thrown when a Configuration is incorrect.
    /// </summary>
    public class InvalidConfigurationException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationException"/> class.
        /// </summary>
        public InvalidConfigurationException()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationException"/> class.
        /// </summary>
        /// <param name="message">The message of the Exception.</param>
        public InvalidConfigurationException(String message)
            : base(message)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationException"/> class.
        /// </summary>
        /// <param name="innerException">The inner.</param>
        /// <param name="message">The message.</param>
        public InvalidConfigurationException(Exception innerException, String message)
            : base(message, innerException)
        { }
    }
}

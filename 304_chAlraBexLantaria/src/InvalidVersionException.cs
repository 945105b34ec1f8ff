using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// The exception that is thrown when a XML Version number is different than the expected one.
    /// </summary>
    public class InvalidVersionException : ApplicationException
    {
        /// <summary>
        /// Gets the result of the compatibility comparison.
        /// </summary>
        /// <value>The result of the compatibility comparison.</value>
        public CompatibilityResult CompatibilityResult { get; }


        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The exception message.</value>
        public override string Message { get; }

        /// <summary>
        /// Message is overridden with its own backing value, so the base message is never used. The
        /// parameterless constructor sets it to an empty string.
        /// </summary>
        public InvalidVersionException()
        {
            Message = String.Empty;
        }


        public InvalidVersionException(String message)
            : base(message)
        {
            Message = message;
        }


        public InvalidVersionException(Exception innerException, String message)
            : base(message, innerException)
        {
            Message = message;
        }


        /// <summary>
        /// CompatibilityResult keeps its default value unless one of these overloads supplies it.
        /// </summary>
        public InvalidVersionException(String message, CompatibilityResult compatibilityResult)
            : base(message)
        {
            CompatibilityResult = compatibilityResult;
            Message = message;
        }


        public InvalidVersionException(Exception innerException, String message, CompatibilityResult compatibilityResult)
            : base(message, innerException)
        {
            CompatibilityResult = compatibilityResult;
            Message = message;
        }
    }
}

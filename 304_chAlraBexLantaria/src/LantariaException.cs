using System;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Base for application exceptions. Messages are always passed through String.Format, so
    /// literal braces must be doubled even when args is empty.
    /// </summary>
    [Serializable]
    public abstract class LantariaException : ApplicationException
    {
        /// <summary>
        /// Constructor that construct a message with formatting.
        /// </summary>
        /// <param name="message">The message to create.</param>
        /// <param name="args">The arguments used to format the message.</param>
        protected LantariaException(string message, params object[] args)
            : base(string.Format(message, args))
        { }


        protected LantariaException(Exception innerException, string message, params object[] args)
            : base(string.Format(message, args), innerException)
        { }


        /// <summary>
        /// Subclasses override this to mark an error that should be treated as a warning.
        /// </summary>
        public virtual bool IsOnlyWarning => false;

        protected LantariaException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}

/*
 * Base data-access exception that pairs a message with a LantariaDataAccessLayerErrorCode, so
 * callers can branch on the code instead of the text.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    public class LantariaDataAccessLayerException : ApplicationException
    {
        /// <summary>
        /// Constructors without a code default it to Unknown.
        /// </summary>
        public LantariaDataAccessLayerException(string message)
            : this(LantariaDataAccessLayerErrorCode.Unknown, message)
        {
        }


        public LantariaDataAccessLayerException(LantariaDataAccessLayerErrorCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }


        public LantariaDataAccessLayerException(LantariaDataAccessLayerErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }


        public LantariaDataAccessLayerException(string message, Exception innerException)
            : this(LantariaDataAccessLayerErrorCode.Unknown, message, innerException)
        {
        }


        /// <summary>
        /// Set only by the constructors, since the setter is private.
        /// </summary>
        public LantariaDataAccessLayerErrorCode ErrorCode { get; private set; }
    }
}

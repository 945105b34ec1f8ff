/*
 * ArgumentException that can carry any extra object next to its message. AdditionalInfo is set
 * only by the two constructors that take it and stays null otherwise, since the private setter
 * keeps later code from assigning it.
 */
using System;

namespace ch.AlraBex.Lantaria.Exceptions
{
    public class AdditionalInfoArgumentException : ArgumentException
    {
        public object AdditionalInfo { get; private set; }

        public AdditionalInfoArgumentException(string message)
            : base(message)
        { }

        public AdditionalInfoArgumentException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public AdditionalInfoArgumentException(string message, Exception innerException, object additionalInfo)
            : base(message, innerException)
        {
            AdditionalInfo = additionalInfo;
        }

        public AdditionalInfoArgumentException(string message, object additionalInfo)
            : base(message)
        {
            AdditionalInfo = additionalInfo;
        }
    }
}

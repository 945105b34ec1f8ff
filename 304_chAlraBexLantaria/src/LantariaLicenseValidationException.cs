/*
 * Exception that carries only a ValidationError reason; no message is passed, so the base class
 * supplies its default text.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    public class LantariaLicenseValidationException : ApplicationException 
    {
        public enum ValidationError
        {
            NoLicense,
            InvalidLicense,
            Unknown
        }

        public LantariaLicenseValidationException(ValidationError errorCode)
        {
            ErrorCode = errorCode;
        }

        public ValidationError ErrorCode { get; private set; }
    }
}

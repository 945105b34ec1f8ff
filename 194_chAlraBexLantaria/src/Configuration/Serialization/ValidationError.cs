/*
 * Holds a validation message and its severity, either set directly or built from an XML schema
 * validation event whose XmlSeverityType is mapped onto the project's own Severity values.
 */
using System.Xml.Schema;

namespace ch.AlraBex.Lantaria.Configuration.Serialization
{
    public class ValidationError
    {
        public string Message { get; private set; }
        public Severity Severity { get; private set; }

        public ValidationError(string message, Severity severity)
        {
            Message = message;
            Severity = severity;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationError"/> class.
        /// </summary>
        /// <param name="validationEventArgs">The validation event arguments.</param>
        public ValidationError(ValidationEventArgs validationEventArgs)
        {
            Message = validationEventArgs.Message;
            switch (validationEventArgs.Severity)
            {
                case XmlSeverityType.Error:
                    Severity = Severity.Error;
                    break;
                case XmlSeverityType.Warning:
                    Severity = Severity.Warning;
                    break;
                // Any severity other than Error or Warning falls back to Undefined instead of
                // throwing, so an unmapped XmlSeverityType still yields a usable instance.
                default:
                    Severity = Severity.Undefined;
                    break;
            }
        }
    }
}

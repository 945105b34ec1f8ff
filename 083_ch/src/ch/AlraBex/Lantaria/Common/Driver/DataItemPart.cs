// ReSharper disable once CheckNamespace

using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Common.Driver
{
    /// <summary>
    /// Part of <see cref="IValueProvider'1"/>.
    /// </summary>
    public class DataItemPart
    {
        /// <summary>
        /// Null when no value is available; severity is still carried with it.
        /// </summary>
        public float? Value { get; }

        /// <summary>
        /// INFO: <see cref="SeverityLevel"/> api is same as values provided by Guardian.
        /// </summary>
        public SeverityLevel Severity { get; }

        public SeverityLevel ProtectionSeverity { get; }

        /// <summary>
        /// Protection severity defaults to the default SeverityLevel when it is not given.
        /// </summary>
        public DataItemPart(float? value, SeverityLevel severity, SeverityLevel protectionSeverity = default)
        {
            Value = value;
            Severity = severity;
            ProtectionSeverity = protectionSeverity;
        }
    }
}

using ch.AlraBex.Lantaria.Configuration.OpcUa;
using System;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;

    /// <summary>
    /// Extend the enum <see cref="OpcUaTimestamping"/> to provide a method that turns the enum type to a string.
    /// </summary>
    public static class OpcUaTimestampingExtension
    {
        /// <summary>
        /// Verifies all cases of enum <see cref="OpcUaTimestamping"/>, and returns the corresponding resource translation from 
        /// <see cref="Resources"/>.
        /// </summary>
        /// <param name="opcUaTimestamping">opcUaTimestamping</param>
        /// <returns>localized string from resource file, with matching case(s)</returns>
        /// <exception cref="NotSupportedException">If the OpcUaTimestamping enum is extended without</exception>
        public static string ToLocalizedString(this OpcUaTimestamping opcUaTimestamping)
        {
            // Each enum member needs its own case here; a member added to OpcUaTimestamping
            // without a case falls through to the default and throws.
            switch (opcUaTimestamping)
            {
                case OpcUaTimestamping.OpcUaSourceTimestamp:
                    return Resources.Timestamping_OpcUaSourceTimestamp;
                case OpcUaTimestamping.OpcUaServerTimestamp:
                    return Resources.Timestamping_OpcUaServerTimestamp;
                case OpcUaTimestamping.CymedorServerTimestamp:
                    return Resources.Timestamping_CymedorServerTimestamp;
                // An undefined value, such as one cast from an integer, also lands here, so
                // callers get an exception rather than an empty or fallback name.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

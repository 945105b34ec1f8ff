/*
 * Extension methods that turn the System.IO.Ports serial settings Parity, StopBits and Handshake
 * into localized display text from the project resources, one resource string per named enum
 * member.
 */
using ch.AlraBex.Lantaria.Properties;

namespace System.IO.Ports
{
    public static class IoPortsEnumExtensions
    {
        /// <summary>
        /// Each named Parity member maps to its own resource; the switch has no fallback text.
        /// </summary>
        public static string ToLocalizedString(this Parity parity)
        {
            switch (parity)
            {
                case Parity.None:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Parity_None;
                case Parity.Odd:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Parity_Odd;
                case Parity.Even:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Parity_Even;
                case Parity.Mark:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Parity_Mark;
                case Parity.Space:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Parity_Space;
                default:
                    // Reached for values outside the named members, such as an integer cast to
                    // Parity, so callers showing stored or user-supplied values should expect
                    // NotSupportedException.
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this StopBits stopBits)
        {
            switch (stopBits)
            {
                // StopBits.None is mapped like the others, so all four named members have text.
                case StopBits.None:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.StopBits_None;
                case StopBits.One:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.StopBits_One;
                case StopBits.Two:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.StopBits_Two;
                case StopBits.OnePointFive:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.StopBits_OnePointFive;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// RequestToSendXOnXOff, which combines both flow-control modes, has its own resource
        /// rather than being built from the two single-mode strings.
        /// </summary>
        public static string ToLocalizedString(this Handshake handshake)
        {
            switch (handshake)
            {
                case Handshake.None:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Handshake_None;
                case Handshake.XOnXOff:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Handshake_XOnXOff;
                case Handshake.RequestToSend:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Handshake_RequestToSend;
                case Handshake.RequestToSendXOnXOff:
                    return global::ch.AlraBex.Lantaria.Properties.Resources.Handshake_RequestToSendXOnXOff;
                default:
                    // Same rule as for Parity and StopBits: an unnamed value throws instead of
                    // returning a default label.
                    throw new NotSupportedException();
            }
        }
    }
}

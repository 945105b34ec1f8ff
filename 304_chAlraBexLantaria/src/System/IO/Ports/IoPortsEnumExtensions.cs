using ch.AlraBex.Lantaria.Properties;

namespace System.IO.Ports
{
    /// <summary>
    /// Maps serial-port enums to resource strings. A value outside the listed members, such as an
    /// integer cast to the enum, throws NotSupportedException.
    /// </summary>
    public static class IoPortsEnumExtensions
    {
        public static string ToLocalizedString(this Parity parity)
        {
            // Resource names follow the enum member names, so a new member needs both a case and a
            // resource entry.
            switch (parity)
            {
                case Parity.None:
                    return Resources.Parity_None;
                case Parity.Odd:
                    return Resources.Parity_Odd;
                case Parity.Even:
                    return Resources.Parity_Even;
                case Parity.Mark:
                    return Resources.Parity_Mark;
                case Parity.Space:
                    return Resources.Parity_Space;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this StopBits stopBits)
        {
            switch (stopBits)
            {
                case StopBits.None:
                    return Resources.StopBits_None;
                case StopBits.One:
                    return Resources.StopBits_One;
                case StopBits.Two:
                    return Resources.StopBits_Two;
                case StopBits.OnePointFive:
                    return Resources.StopBits_OnePointFive;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this Handshake handshake)
        {
            switch (handshake)
            {
                case Handshake.None:
                    return Resources.Handshake_None;
                case Handshake.XOnXOff:
                    return Resources.Handshake_XOnXOff;
                case Handshake.RequestToSend:
                    return Resources.Handshake_RequestToSend;
                case Handshake.RequestToSendXOnXOff:
                    return Resources.Handshake_RequestToSendXOnXOff;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

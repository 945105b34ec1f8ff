/*
 * Protobuf-serialized values for the reference clock: whether NTP is used, its server name, the
 * poll interval and the maximum allowed drift.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Settings
{
    [ProtoContract]
    public class ReferenceClockSettings :IEquatable<ReferenceClockSettings>
    {
        [ProtoMember(1)]
        public bool NtpEnabled { get; set; }

        [ProtoMember(2)]
        public string NtpServerName { get; set; }

        [ProtoMember(3)]
        public TimeSpan ReferenceClockPollInterval { get; set; }

        [ProtoMember(4)]
        public TimeSpan MaxTimeDrift { get; set; }

        /// <summary>
        /// Two instances are equal when all four values match; server names compare by ordinal
        /// string equality.
        /// </summary>
        public bool Equals(ReferenceClockSettings other)
        {
            return other.NtpEnabled == NtpEnabled && other.NtpServerName == NtpServerName &&
                   other.ReferenceClockPollInterval == ReferenceClockPollInterval &&
                   other.MaxTimeDrift == MaxTimeDrift;
        }
    }
}

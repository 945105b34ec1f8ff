/*
 * Wraps a raw 32-bit OPC UA status code as an immutable value and reads quality details from its
 * bits on demand. The code is the struct's only state. Severity and subcode are recomputed from it
 * on every access, and equality, hashing and the uint conversion all use it unchanged.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.OpcUa.Data.Quality;

[ProtoContract]
public readonly struct OpcUaQuality : IEquatable<OpcUaQuality>
{
    /// <summary>
    /// Field 1 is the only serialized member, so derived properties never travel over the wire.
    /// </summary>
    [ProtoMember(1)] private readonly uint _statusCode;

    // See https://reference.opcfoundation.org/v104/Core/docs/Part4/7.34/#7.34.3 for the structure
    // of the status code and the respective magic values.
    private const int SEVERITY_POSITION = 30;
    private const int SEVERITY_MASK = 0x03;
    private const int SUBCODE_MASK = 0x0C;
    private const int SUBCODE_POSITION = 16;

    public uint StatusCode => _statusCode;

    public OpcUaQualitySeverity QualitySeverity
    {
        get
        {
            // Bits 30 and 31 survive, giving 0 to 3; 0x80000000 yields 2.
            uint severityCode = (StatusCode >> SEVERITY_POSITION) & SEVERITY_MASK;

            // Any severity value the enum does not define is reported as Uncertain.
            if (!Enum.IsDefined(typeof(OpcUaQualitySeverity), severityCode))
                return OpcUaQualitySeverity.Uncertain;

            return (OpcUaQualitySeverity)severityCode;
        }
    }
    
    /// <summary>
    /// Shift then mask keeps status bits 18 and 19, so 0x000C0000 gives 0x0C (12).
    /// </summary>
    public uint QualitySubCode => (StatusCode >> SUBCODE_POSITION) & SUBCODE_MASK;
    
    public OpcUaQuality(uint statusCode)
    {
        _statusCode = statusCode;
    }

    public override string ToString()
    {
        return QualitySeverity.ToLocalizedString() + "OpcUa_Quality_Subcode" + QualitySubCode;
    }

    public override bool Equals(object? obj)
    {
        if (obj is OpcUaQuality otherQuality)
            return Equals(otherQuality);
        return false;
    }

    public bool Equals(OpcUaQuality other)
    {
        // Two qualities are equal only when all 32 bits match.
        return Equals(StatusCode, other.StatusCode);
    }

    public override int GetHashCode()
    {
        return StatusCode.GetHashCode();
    }

    public static explicit operator uint(OpcUaQuality quality) => quality.StatusCode;
}

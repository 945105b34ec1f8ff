/*
 * Wraps one OPC quality byte and splits it into a major quality (the top two bits, mask 0xC0) and
 * a sub status (bits 2 to 5, mask 0x3C). When the masked bits match no defined enum member, each
 * property falls back to a default instead of throwing. Equality, hashing and the explicit byte
 * conversion all use the raw byte, so two values with the same major quality and sub status but
 * different low bits compare unequal. The extension class turns either part into a resource
 * string, and throws for values outside its listed cases.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Opc;

using ch.AlraBex.Lantaria.Opc.Properties;

/// <summary>
/// This structure is copied from OpcDaNet as it is internal there.
/// </summary>
[ProtoContract]
public struct OpcQuality : IEquatable<OpcQuality>
{
    private const byte QUALITY_MASK = 0xc0;

    private const ushort SUBSTATUS_MASK = 0x3c;

    [ProtoMember(1)]
    private readonly byte m_value;

    /// <summary>
    /// Major quality
    /// </summary>
    public OpcMajorQuality MajorQuality
    {
        get
        {
            // Keeps the top two bits; for example, 0xD8 & 192 = 0xC0. Any result that is not a
            // defined OpcMajorQuality member is reported as Uncertain.
            byte b = (byte)(m_value & 192u);
            return Enum.IsDefined(typeof(OpcMajorQuality), b) ? (OpcMajorQuality)b : OpcMajorQuality.Uncertain;
        }
    }

    /// <summary>
    /// Quality sub status
    /// </summary>
    public OpcQualitySubStatus QualitySubStatus
    {
        get
        {
            // Keeps bits 2 to 5; for example, 0xD8 & 60 = 0x18 (24). If that value is not a
            // defined sub status, the non-specific member of the current major quality is
            // returned, and any major quality other than Bad or Good maps to UncertainNonSpecific.
            byte b = (byte)(m_value & 60u);
            OpcQualitySubStatus reslut;
            if (Enum.IsDefined(typeof(OpcQualitySubStatus), b))
            {
                 reslut= (OpcQualitySubStatus)b;
            }else{
                OpcMajorQuality majorQuality = MajorQuality;
                 reslut = majorQuality switch
                {
                    OpcMajorQuality.Bad => OpcQualitySubStatus.BadNonSpecific,
                    OpcMajorQuality.Good => OpcQualitySubStatus.GoodNonSpecific,
                    _ => OpcQualitySubStatus.UncertainNonSpecific,
                };
            }

            return reslut;
           
        }
    }

    /// <summary>
    /// Creates with quality from byte value
    /// </summary>
    /// <param name="value">Quality byte value to convert from</param>
    public OpcQuality(byte value)
    {
        // Any byte is accepted here; unknown bit patterns are handled only when the properties are
        // read.
        m_value = value;
    }

    public override string ToString()
    {
        return $"MajorQuality={MajorQuality}, QualitySubStatus={QualitySubStatus}";
    }

    public override bool Equals(object? obj)
    {
        return obj is OpcQuality other && Equals(other);
    }

    public bool Equals(OpcQuality other)
    {
        // Compares the whole byte, including the two low bits that neither property reads.
        return object.Equals(m_value, other.m_value);
    }

    public override int GetHashCode()
    {
        return m_value.GetHashCode();
    }

    /// <summary>
    /// Returns the stored byte unchanged, so casting new OpcQuality(b) back to byte gives b.
    /// </summary>
    public static explicit operator byte(OpcQuality quality)
    {
        return quality.m_value;
    }
}

/// <summary>
/// Quality extensions
/// </summary>
public static class OpcQualityExtension
{
    /// <summary>
    /// Convert major quality to appropriate localized string
    /// </summary>
    /// <param name="quality">Quality</param>
    /// <returns>Localized string</returns>
    public static string ToLocalizedString(this OpcMajorQuality quality)
    {
        // Any value other than Bad, Uncertain or Good throws NotSupportedException instead of
        // returning a text.
        return quality switch
        {
            OpcMajorQuality.Bad => Resources.OpcMajorQuality_Bad,
            OpcMajorQuality.Uncertain => Resources.OpcMajorQuality_Uncertain,
            OpcMajorQuality.Good => Resources.OpcMajorQuality_Good,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert quality sub status to appropriate localized string
    /// </summary>
    /// <param name="qualitySubStatus">Quality sub status</param>
    /// <returns>Localized string</returns>
    public static string ToLocalizedString(this OpcQualitySubStatus qualitySubStatus)
    {
        // Only the fifteen listed sub statuses have a text. Any other value, including a member
        // later added to the enum, throws ArgumentOutOfRangeException until it gets a case here.
        return qualitySubStatus switch
        {
            OpcQualitySubStatus.BadNonSpecific => Resources.OpcQualitySubStatus_BadNonSpecific,
            OpcQualitySubStatus.BadConfigurationError => Resources.OpcQualitySubStatus_BadConfigurationError,
            OpcQualitySubStatus.BadNotConnected => Resources.OpcQualitySubStatus_BadNotConnected,
            OpcQualitySubStatus.BadDeviceFailure => Resources.OpcQualitySubStatus_BadDeviceFailure,
            OpcQualitySubStatus.BadSensorFailure => Resources.OpcQualitySubStatus_BadSensorFailure,
            OpcQualitySubStatus.BadLastKnownValue => Resources.OpcQualitySubStatus_BadLastKnownValue,
            OpcQualitySubStatus.BadCommFailure => Resources.OpcQualitySubStatus_BadCommFailure,
            OpcQualitySubStatus.BadOutOfService => Resources.OpcQualitySubStatus_BadOutOfService,
            OpcQualitySubStatus.UncertainNonSpecific => Resources.OpcQualitySubStatus_UncertainNonSpecific,
            OpcQualitySubStatus.UncertainLastUsableValue => Resources.OpcQualitySubStatus_UncertainLastUsableValue,
            OpcQualitySubStatus.UncertainSensorNotAccurate => Resources.OpcQualitySubStatus_UncertainSensorNotAccurate,
            OpcQualitySubStatus.UncertainEngineeringUnitsExceeded => Resources.
                OpcQualitySubStatus_UncertainEngineeringUnitsExceeded,
            OpcQualitySubStatus.UncertainSubNormal => Resources.OpcQualitySubStatus_UncertainSubNormal,
            OpcQualitySubStatus.GoodNonSpecific => Resources.OpcQualitySubStatus_GoodNonSpecific,
            OpcQualitySubStatus.GoodLocalOverride => Resources.OpcQualitySubStatus_GoodLocalOverride,
            _ => throw new ArgumentOutOfRangeException("qualitySubStatus")
        };
    }
}

using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;

/// <summary>
/// Convert an enum with a friendlier value or key than the auto-generated one used by dotnet
/// </summary>
public static class EnumExtension
{
    /// <summary>
    /// Convert the <see cref="SamplingMode"/> enumeration key into a localized description
    /// </summary>
    /// <param name="samplingMode">Cannot be <see cref="SamplingMode.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="samplingMode"/> is not supported</exception>
    public static string ToLocalizedString(this SamplingMode samplingMode)
    {
        // Only the two real modes are mapped. Undefined and any value added later fall through to
        // NotSupportedException, so a new enum member needs a new line here.
        return samplingMode switch
        {
            SamplingMode.FixedFrequency => Resources.SamplingMode_FixedFrequency,
            SamplingMode.OrderTracked => Resources.SamplingMode_OrderTracked,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="LogicalOperation"/> enumeration key into a localized description
    /// </summary>
    /// <param name="logicalOperator">Logical operator to convert</param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="logicalOperator"/> is not supported</exception>
    public static string ToLocalizedString(this LogicalOperation logicalOperator)
    {
        return logicalOperator switch
        {
            LogicalOperation.Equal => Resources.LogicalOperation_Equal,
            LogicalOperation.NotEqual => Resources.LogicalOperation_NotEqual,
            LogicalOperation.Less => Resources.LogicalOperation_Less,
            LogicalOperation.LessOrEqual => Resources.LogicalOperation_LessOrEqual,
            LogicalOperation.More => Resources.LogicalOperation_More,
            LogicalOperation.MoreOrEqual => Resources.LogicalOperation_MoreOrEqual,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Invert a <see cref="LogicalOperation"/>
    /// </summary>
    /// <param name="comparisonOperator">Logical operator to invert</param>
    /// <returns>Inverted <see cref="LogicalOperation"/></returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="comparisonOperator"/> is not supported</exception>
    public static LogicalOperation Invert(this LogicalOperation comparisonOperator)
    {
        // Each operator maps to its logical negation, so calling Invert twice gives back the
        // input. For example, Less becomes MoreOrEqual, not More, because the negation of a < b is
        // a >= b.
        return comparisonOperator switch
        {
            LogicalOperation.Equal => LogicalOperation.NotEqual,
            LogicalOperation.NotEqual => LogicalOperation.Equal,
            LogicalOperation.Less => LogicalOperation.MoreOrEqual,
            LogicalOperation.LessOrEqual => LogicalOperation.More,
            LogicalOperation.More => LogicalOperation.LessOrEqual,
            LogicalOperation.MoreOrEqual => LogicalOperation.Less,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="LantariaEventType"/> enumeration key into a localized description
    /// </summary>
    /// <param name="type">Cannot be <see cref="LantariaEventType.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="type"/> is not supported</exception>
    public static string ToLocalizedString(this LantariaEventType type)
    {
        return type switch
        {
            LantariaEventType.SystemGenerated => Resources.LantariaEventType_SystemGenerated,
            LantariaEventType.UserGenerated => Resources.LantariaEventType_UserGenerated,
            LantariaEventType.Alarm => Resources.LantariaEventType_Alarm,
            LantariaEventType.DataDiagnostic => Resources.LantariaEventType_DataDiagnostic,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="LantariaEventLevel"/> enumeration key into a localized description
    /// </summary>
    /// <param name="level">Cannot be <see cref="LantariaEventLevel.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="level"/> is not supported</exception>
    public static string ToLocalizedString(this LantariaEventLevel level)
    {
        return level switch
        {
            LantariaEventLevel.Error => Resources.LantariaEventLevel_Error,
            LantariaEventLevel.Warning => Resources.LantariaEventLevel_Warning,
            LantariaEventLevel.Information => Resources.LantariaEventLevel_Information,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="DataType"/> enumeration key into a localized description
    /// </summary>
    /// <param name="dataType">Data type to convert</param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="dataType"/> is not supported</exception>
    public static string ToLocalizedString(this DataType dataType)
    {
        // Unlike the other converters, Undefined has its own text here and does not throw. Only a
        // value outside the listed members reaches the exception.
        if (dataType == DataType.Undefined)
        {
            return Resources.DataType_Undefined;
        }

        if (dataType == DataType.Scalar)
        {
            return Resources.DataType_Scalar;
        }

        if (dataType == DataType.Vector)
        {
            return Resources.DataType_Vector;
        }

        if (dataType == DataType.Phasor)
        {
            return Resources.DataType_Phasor;
        }

        if (dataType == DataType.FrequencyLine)
        {
            return Resources.DataType_FrequencyLine;
        }

        if (dataType == DataType.Cartesian)
        {
            return Resources.DataType_Cartesian;
        }

        if (dataType == DataType.Spectrum)
        {
            return Resources.DataType_Spectrum;
        }

        if (dataType == DataType.Waveform)
        {
            return Resources.DataType_Waveform;
        }

        if (dataType == DataType.Orbit)
        {
            return Resources.DataType_Orbit;
        }

        if (dataType == DataType.Event)
        {
            return Resources.DataType_Event;
        }

        if (dataType == DataType.State)
        {
            return Resources.DataType_State;
        }

        if (dataType == DataType.Rotor)
        {
            return Resources.DataType_Rotor;
        }

        if (dataType == DataType.WaveformPoint)
        {
            return Resources.DataType_WaveformPoint;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Convert the <see cref="SamplingMode"/> enumeration key into a
    /// <see cref="PhysicalQuantity"/> to be used with <see cref="IUnitsProvider"/> interface
    /// </summary>
    /// <param name="samplingMode"></param>
    /// <returns>A physical quantity to read its unit from the unit conversion service</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="samplingMode"/> is not supported</exception>
    public static PhysicalQuantity GetFrequencyPhysicalQuantity(this SamplingMode samplingMode)
    {
        // Order tracked sampling maps to the tracked frequency quantity, so the unit comes from
        // that entry rather than from plain Frequency.
        return samplingMode switch
        {
            SamplingMode.FixedFrequency => SystemUnitsProvider.PhysicalQuantities.Frequency,
            SamplingMode.OrderTracked => SystemUnitsProvider.PhysicalQuantities.TrackedFrequency,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="DataDomain"/> enumeration key into a localized description
    /// </summary>
    /// <param name="dataDomain">Cannot be <see cref="DataDomain.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="dataDomain"/> is not supported</exception>
    public static string ToLocalizedString(this DataDomain dataDomain)
    {
        return dataDomain switch
        {
            DataDomain.Machine => Resources.DataDomain_Machine,
            DataDomain.Device => Resources.DataDomain_Device,
            DataDomain.System => Resources.DataDomain_System,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="Serialization.Endianess"/> enumeration key into a localized description
    /// </summary>
    /// <param name="endianess">Cannot be <see cref="Serialization.Endianess.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="endianess"/> is not supported</exception>
    public static string ToLocalizedString(this Serialization.Endianess endianess)
    {
        return endianess switch
        {
            Serialization.Endianess.BigEndian => Resources.Endianess_BigEndian,
            Serialization.Endianess.LittleEndian => Resources.Endianess_LittleEndian,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="ByteOrder"/> and the <see cref="DigitalDataType"/> enumeration key into a localized description
    /// </summary>
    /// <param name="byteOrder">Cannot be <see cref="ByteOrder.Undefined"/></param>
    /// <param name="dataType">Cannot be <see cref="DigitalDataType.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="byteOrder"/> or <paramref name="dataType"/> is not supported</exception>
    public static string ToLocalizedString(this ByteOrder byteOrder, DigitalDataType dataType)
    {
        // The allowed byte orders depend on the width of the value. 2-byte and 8-byte types accept
        // only BigEndian or LittleEndian. Only the 4-byte types also accept SwapBytes and
        // SwapWords.
        switch (dataType)
        {
            case DigitalDataType.UInt16:
            case DigitalDataType.Byte:
            case DigitalDataType.Int16:
            case DigitalDataType.SByte:
            case DigitalDataType.Bit:
            case DigitalDataType.Int16Mpc4:
            case DigitalDataType.FixedPoint16:
            case DigitalDataType.Counter16SignedAnd15Bits:
                // For the short types, BigEndian is shown as no swapping and LittleEndian as
                // reversing the bytes.
                switch (byteOrder)
                {
                    case ByteOrder.BigEndian:
                        return Resources.ByteOrder_NoSwapping;
                    case ByteOrder.LittleEndian:
                        return Resources.ByteOrder_ReverseBytes;
                }

                // The break leads to the shared throw at the end. SwapBytes or SwapWords on a
                // 2-byte type is reported as not supported.
                break;
            case DigitalDataType.Single:
            case DigitalDataType.UInt32:
            case DigitalDataType.Int32:
            case DigitalDataType.Real32MilStd1750A:
            case DigitalDataType.FixedPoint32:
            case DigitalDataType.FixedPoint24_8:
            case DigitalDataType.FixedPoint8_24:
                switch (byteOrder)
                {
                    case ByteOrder.BigEndian:
                        return Resources.ByteOrder_NoSwapping;
                    case ByteOrder.LittleEndian:
                        return Resources.ByteOrder_ReverseBytes;
                    case ByteOrder.SwapBytes:
                        return Resources.ByteOrder_SwapBytes;
                    case ByteOrder.SwapWords:
                        return Resources.ByteOrder_SwapWords;
                }

                break;
            case DigitalDataType.UInt64:
            case DigitalDataType.Int64:
            case DigitalDataType.Double:
                switch (byteOrder)
                {
                    case ByteOrder.BigEndian:
                        return Resources.ByteOrder_NoSwapping;
                    case ByteOrder.LittleEndian:
                        return Resources.ByteOrder_ReverseBytes;
                }

                break;
        }

        // Any unlisted data type, or a byte order the width above does not allow, ends here.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Convert the <see cref="ByteOrder"/> and the <see cref="DigitalDataType"/> enumeration key into a localized detailed description
    /// </summary>
    /// <param name="byteOrder">Cannot be <see cref="ByteOrder.Undefined"/></param>
    /// <param name="dataType">Cannot be <see cref="DigitalDataType.Undefined"/></param>
    /// <returns>The localized detailed description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="byteOrder"/> or <paramref name="dataType"/> is not supported</exception>
    public static string ToLocalizedLongString(this ByteOrder byteOrder, DigitalDataType dataType)
    {
        // This must accept the same pairs as ToLocalizedString(ByteOrder, DigitalDataType). The
        // only difference is that the texts name the byte width: 2, 4 or 8.
        switch (dataType)
        {
            case DigitalDataType.UInt16:
            case DigitalDataType.Byte:
            case DigitalDataType.Int16:
            case DigitalDataType.SByte:
            case DigitalDataType.Bit:
            case DigitalDataType.Int16Mpc4:
            case DigitalDataType.FixedPoint16:
            case DigitalDataType.Counter16SignedAnd15Bits:
                switch (byteOrder)
                {
                    case ByteOrder.BigEndian:
                        return Resources.ByteOrder_2Bytes_BigEndian;
                    case ByteOrder.LittleEndian:
                        return Resources.ByteOrder_2Bytes_LittleEndian;
                }

                break;
            case DigitalDataType.Single:
            case DigitalDataType.UInt32:
            case DigitalDataType.Int32:
            case DigitalDataType.Real32MilStd1750A:
            case DigitalDataType.FixedPoint32:
            case DigitalDataType.FixedPoint24_8:
            case DigitalDataType.FixedPoint8_24:
                switch (byteOrder)
                {
                    case ByteOrder.BigEndian:
                        return Resources.ByteOrder_4Bytes_BigEndian;
                    case ByteOrder.LittleEndian:
                        return Resources.ByteOrder_4Bytes_LittleEndian;
                    case ByteOrder.SwapBytes:
                        return Resources.ByteOrder_4Bytes_SwapBytes;
                    case ByteOrder.SwapWords:
                        return Resources.ByteOrder_4Bytes_SwapWords;
                }

                break;
            case DigitalDataType.UInt64:
            case DigitalDataType.Int64:
            case DigitalDataType.Double:
                switch (byteOrder)
                {
                    case ByteOrder.BigEndian:
                        return Resources.ByteOrder_8Bytes_BigEndian;
                    case ByteOrder.LittleEndian:
                        return Resources.ByteOrder_8Bytes_LittleEndian;
                }

                break;
        }

        // Unsupported pairs throw here, as in the short form.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Convert the <see cref="ModbusMemorySpace"/> enumeration key into a localized description
    /// </summary>
    /// <param name="memorySpace">Cannot be <see cref="ModbusMemorySpace.Undefined"/></param>
    /// <returns>The localized description</returns>
    /// <exception cref="NotSupportedException">Thrown when <paramref name="memorySpace"/> is not supported</exception>
    public static string ToLocalizedString(this ModbusMemorySpace memorySpace)
    {
        return memorySpace switch
        {
            ModbusMemorySpace.CoilDiscretes => Resources.ModbusMemorySpace_CoilDiscretes,
            ModbusMemorySpace.HoldingRegisters => Resources.ModbusMemorySpace_HoldingRegisters,
            ModbusMemorySpace.InputDiscretes => Resources.ModbusMemorySpace_InputDiscretes,
            ModbusMemorySpace.InputRegisters => Resources.ModbusMemorySpace_InputRegisters,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Convert the <see cref="ChannelType"/> enumeration key into a localized description
    /// </summary>
    /// <param name="channelType"></param>
    /// <returns>The localized description</returns>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when <paramref name="channelType"/> is not supported</exception>
    public static string ToLocalizedString(this ChannelType channelType)
    {
        // This throws ArgumentOutOfRangeException, where the other converters throw
        // NotSupportedException. Callers catching only one of them will miss the other.
        return channelType switch
        {
            ChannelType.Single => Resources.ChannelType_Single,
            ChannelType.Dual => Resources.ChannelType_Dual,
            ChannelType.Quad => Resources.ChannelType_Quad,
            _ => throw new ArgumentOutOfRangeException(nameof(channelType), channelType, null)
        };
    }

    /// <summary>
    /// Retrieve the embedded resource URI for the provided <see cref="ChannelType"/>
    /// </summary>
    /// <param name="channelType"></param>
    /// <returns>The image resource URI</returns>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when <paramref name="channelType"/> is not supported</exception>
    public static Uri GetImage(this ChannelType channelType)
    {
        // These are pack URIs, so they resolve only inside a WPF application with this assembly
        // loaded. Renaming the assembly or moving the images breaks them.
        return channelType switch
        {
            ChannelType.Single => new Uri(
                "pack://application:,,,/ch.AlraBex.Lantaria.Common.Configuration;component/Resources/Images/ChannelTypeSingle.png"),
            ChannelType.Dual => new Uri(
                "pack://application:,,,/ch.AlraBex.Lantaria.Common.Configuration;component/Resources/Images/ChannelTypeDual.png"),
            ChannelType.Quad => new Uri(
                "pack://application:,,,/ch.AlraBex.Lantaria.Common.Configuration;component/Resources/Images/ChannelTypeQuad.png"),
            _ => throw new ArgumentOutOfRangeException(nameof(channelType), channelType, null)
        };
    }
}

/*
 * Maps each DigitalDataType value to a display string taken from this assembly's resources, so the
 * type name shown to users comes from the resource file and not from the enum member's name.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using r = ch.AlraBex.Lantaria.ModbusServer.Properties.Resources;


namespace ch.AlraBex.Lantaria.ModbusServer
{
	public static class EnumExtension
	{
		public static string ToLocalizedString(this DigitalDataType type)
		{
			switch (type)
			{
				case DigitalDataType.Bit:
					return r.ModbusType_Bit;

				case DigitalDataType.Double:
					return r.ModbusType_Double;

				case DigitalDataType.Int32:
					return r.ModbusType_Integer;

				case DigitalDataType.Single:
				   return r.ModbusType_Real;

				case DigitalDataType.Int16:
					return r.ModbusType_ShortInt;

              case DigitalDataType.Int16Mpc4:
                    return r.ModbusType_ShortIntMpc4;

				case DigitalDataType.UInt32:
					return r.ModbusType_UnsignedInteger;

				case DigitalDataType.UInt16:
					return r.ModbusType_UnsignedShortInt;

				case DigitalDataType.SByte:
					return r.ModbusType_SignedByte;

				case DigitalDataType.Byte:
					return r.ModbusType_Byte;

				case DigitalDataType.Int64:
					return r.ModbusType_LongInt;

				case DigitalDataType.UInt64:
					return r.ModbusType_UnsignedLongInt;

				// Any value without its own case throws NotSupportedException instead of returning
				// a fallback text, so every new enum member needs a resource entry and a case
				// here.
				default:
					throw new NotSupportedException();
			}
		}
	}
}

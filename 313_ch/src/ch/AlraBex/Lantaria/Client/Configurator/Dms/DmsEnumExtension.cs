using System.Globalization;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    internal static class DmsEnumExtension
    {
        public static int ToBaudRateValue(this DmsXmsiModbusPortBaudRate baudRate)
        {
            switch (baudRate)
            {
                case DmsXmsiModbusPortBaudRate._1_2K:
                    return 1200;
                case DmsXmsiModbusPortBaudRate._2_4K:
                    return 2400;
                case DmsXmsiModbusPortBaudRate._4_8K:
                    return 4800;
                case DmsXmsiModbusPortBaudRate._9_6K:
                    return 9600;
                case DmsXmsiModbusPortBaudRate._19_2K:
                    return 19200;
                case DmsXmsiModbusPortBaudRate._38_4K:
                    return 38400;
                case DmsXmsiModbusPortBaudRate._57_6K:
                    return 57600;
                case DmsXmsiModbusPortBaudRate._115_2K:
                    return 115200;
                default:
                    throw new NotSupportedException();
            }
        }

        public static int ToBaudRateValue(this DmsXmsiProfibusPortBaudRate baudRate)
        {
            switch (baudRate)
            {
                case DmsXmsiProfibusPortBaudRate.Auto:
                    return 0;
                case DmsXmsiProfibusPortBaudRate._9_6K:
                    return 9600;
                case DmsXmsiProfibusPortBaudRate._19_2K:
                    return 19200;
                case DmsXmsiProfibusPortBaudRate._31_25K:
                    return 31250;
                case DmsXmsiProfibusPortBaudRate._45_45K:
                    return 45450;
                case DmsXmsiProfibusPortBaudRate._93_75K:
                    return 93750;
                case DmsXmsiProfibusPortBaudRate._187_5K:
                    return 187500;
                case DmsXmsiProfibusPortBaudRate._500K:
                    return 500000;
                case DmsXmsiProfibusPortBaudRate._1_5M:
                    return 1500000;
                case DmsXmsiProfibusPortBaudRate._3M:
                    return 3000000;
                case DmsXmsiProfibusPortBaudRate._6M:
                    return 6000000;
                case DmsXmsiProfibusPortBaudRate._12M:
                    return 12000000;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this DmsXmsiModbusPortBaudRate baudRate)
        {
            return string.Format(CultureInfo.CurrentCulture, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.BaudRate_Format, baudRate.ToBaudRateValue());
        }

        public static string ToLocalizedString(this DmsXmsiProfibusPortBaudRate baudRate)
        {
            if (baudRate == DmsXmsiProfibusPortBaudRate.Auto)
            {
                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.BaudRate_Auto;
            }
            return string.Format(CultureInfo.CurrentCulture, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.BaudRate_Format, baudRate.ToBaudRateValue());
        }

        public static string ToLocalizedString(this XmsiPortType portType)
        {
            switch (portType)
            {
                case XmsiPortType.Serial:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiPortType_Serial;
                case XmsiPortType.Ethernet:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiPortType_Ethernet;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this SignalTransmissionMode mode)
        {
            switch (mode)
            {
                case SignalTransmissionMode.Voltage:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SignalTransmissionMode_Voltage;
                case SignalTransmissionMode.Current:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SignalTransmissionMode_Current;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this DynamicInputChannelCoupling coupling)
        {
            switch (coupling)
            {
                case DynamicInputChannelCoupling.AC:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DynamicInputChannelCoupling_AC;
                case DynamicInputChannelCoupling.DC:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DynamicInputChannelCoupling_DC;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

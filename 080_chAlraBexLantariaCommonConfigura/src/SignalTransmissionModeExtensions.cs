using System;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class SignalTransmissionModeExtensions
    {
        public static PhysicalQuantity GetPhysicalQuantity(this SignalTransmissionMode signalTransmissionMode)
        {
            switch (signalTransmissionMode)
            {
                case SignalTransmissionMode.Voltage:
                    return SystemUnitsProvider.PhysicalQuantities.Voltage;
                case SignalTransmissionMode.Current:
                    return SystemUnitsProvider.PhysicalQuantities.Current;
                default:
                    return null;
            }
        }

        public static PhysicalQuantity ToElectricalGapPhysicalQuantity(this SignalTransmissionMode signalTransmissionMode)
        {
            switch (signalTransmissionMode)
            {
                case SignalTransmissionMode.Voltage:
                    return SystemUnitsProvider.PhysicalQuantities.GapVoltage;
                case SignalTransmissionMode.Current:
                    return SystemUnitsProvider.PhysicalQuantities.GapCurrent;
                default:
                    throw new ArgumentOutOfRangeException(nameof(signalTransmissionMode), signalTransmissionMode, null);
            }
        }
    }
}

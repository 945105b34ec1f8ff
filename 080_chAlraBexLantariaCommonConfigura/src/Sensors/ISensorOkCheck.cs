/*
 * Sensor OK check settings: upper and lower limits, a delay and the checked sensor chain, with
 * change and data-error notification. SetDefaultLimits takes a sensor chain to derive default
 * limits, and Copy returns another instance with the same settings.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    /// <summary>
    ///     Represents the parameters and current state for the sensor OK check.
    /// </summary>
    public interface ISensorOkCheck : INotifyPropertyChanged, INotifyDataErrorInfo, IDefinedObject, IEquatable<ISensorOkCheck>
    {
        event EventHandler LimitsCalculated;

        bool Enabled { get; }

        PhysicalValue UpperLimitValue { get; set; }

        PhysicalValue LowerLimitValue { get; set; }

        Duration Delay { get; set; }

        ISensorChain SensorChain { get; set; }

        ISensorOkCheck Copy();

        void SetDefaultLimits(ISensorChain sensorChain);
    }
}

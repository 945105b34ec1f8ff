/*
 * Describes the power side of a hardware system. It covers the PSU count, sensors powered by all
 * PSUs, an optional second PSU and a PSU rear panel with descriptions, the available rear panels,
 * totals of current produced and consumed, and a power status and text.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    public interface ISystemWithPowerConsumption : IHardwareSystem
    {
        int NumberOfPsu { get; }

        /// <summary>
        /// Returns total number of sensors that can be powered by all available PSUs
        /// </summary>
        int TotalNumberOfPoweredSensors { get; }

        PowerStatus PowerStatus { get; }

        Vm600PsuDefinition Psu2 { get; set; }

        string Psu2Description { get; }

        bool IsPsu2Available { get; }

        Vm600RearPanelDefinition PsuRearPanel { get; set; }

        string PsuRearPanelDescription { get; }

        IEnumerable<Vm600RearPanelDefinition> RearPanelDefinitions { get; }

        string PowerText { get; }

        CurrentConsumption TotalCurrentProduction { get; }

        CurrentConsumption TotalCurrentConsumption { get; }

        /// <summary>
        /// The temperature is a plain int with no unit given here. Besides it, only Psu2 and
        /// PsuRearPanel are settable in this interface.
        /// </summary>
        int PsuOperatingTemperature { get; set; }
    }
}

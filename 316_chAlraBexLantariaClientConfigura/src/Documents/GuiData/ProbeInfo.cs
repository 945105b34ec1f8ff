/*
 * Copies a hydro probe's display data into a plain object for the GUI: its configurator name, its
 * sensor thickness and, when it has one, the angle of the single point its waveform uses.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.GuiData
{
    public class ProbeInfo
    {
        public String Name { get; set; }

        public AngleValue Location { get; set; }
        
        public PhysicalValue SensorThickness { get; set; }

        public ProbeInfo(OldHydroProbe hydroProbe)
        {
            Name = hydroProbe.ConfiguratorName;

            // Location stays null when the probe has no waveform or its waveform point is not an
            // ISinglePoint.
            if (hydroProbe.Waveform != null && hydroProbe.Waveform.Point is ISinglePoint)
                Location = ((ISinglePoint)hydroProbe.Waveform.Point).Angle;

            SensorThickness = hydroProbe.SensorThickness;
        }
    }
}

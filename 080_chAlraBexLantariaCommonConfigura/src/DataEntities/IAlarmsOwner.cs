/*
 * Configuration node that holds alarms and a physical quantity, and maps severity levels to
 * display names and System.Drawing colors.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public interface IAlarmsOwner : IConfigurationNode
    {
        IEnumerable<IAlarm> Alarms { get; }
        PhysicalQuantity PhysicalQuantity { get; }
        string GetSeverityName(SeverityLevel severityLevel, bool b);
        System.Drawing.Color GetSeverityColor(SeverityLevel level);
    }
}

/*
 * Combines the Xmx, static, numbered and custom display range data entity contracts, and adds
 * read-only access to the entity's processing block, its specific alarms, its Xmx static owner and
 * its device output count.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Defines the members of a VM600 Xmx static data entity.
    /// </summary>
    public interface IXmxStaticDataEntity : IXmxDataEntity, IStaticDataEntity, INumberedStaticDataEntity, ICustomFullDisplayRangeDataEntity
    {
        #region Properties

        XmxProcessingBlock ProcessingBlock { get; }

        IEnumerable<IAlarm> SpecificAlarms { get; }

        IXmxStaticDataEntityOwner EntityOwner { get; }

        int DeviceOutputCount { get; }

        #endregion Properties
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface IConfigurationRootNode : IConfigurationNode, ITrackable
    {
        DateTime LastModification { get; set; }

        ReadOnlyCollection<ConfigurationView> AvailableViews { get; }

        ReadOnlyCollection<DeviceType> AvailableDeviceTypes { get; }

        ReadOnlyCollection<DataType> AvailableDataTypes { get; }

        ReadOnlyCollection<string> AvailableEventNames { get; }

        Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity;

        void RemoveReference(IConfigurationNode objToRemove, List<IConfigurationNode> modifiedObjects);

        string GetSeverityName(SeverityLevel level, bool appendValue);

        Color GetSeverityColor(SeverityLevel level);
    }
}

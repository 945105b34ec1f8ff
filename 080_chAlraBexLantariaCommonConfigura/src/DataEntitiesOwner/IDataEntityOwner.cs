using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

/// <summary>
/// Represents for capabilities to have <see cref="IDataEntity"/>.
/// </summary>
[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IDataEntityOwner : IInputChannelOwner, IConfigurationNode
{
    /// <summary>
    /// Gets the collection of <see cref="IDataEntity"/>.
    /// </summary>
    ObservableCollectionsAggregation<IDataEntity> DataEntities { get; }

    /// <summary>
    /// Gets the processing block.
    /// </summary>
    ProcessingBlock ProcessingBlock { get; }
}

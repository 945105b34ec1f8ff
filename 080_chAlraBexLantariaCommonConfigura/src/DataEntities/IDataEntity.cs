using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

/// <summary>
/// Core measured-data entity: identity, parent and sub entities, processing, speed reference,
/// alarms and update rates.
/// </summary>
public interface IDataEntity : ILantariaEntity, IAlarmsOwner
{
    /// <summary>
    /// Gets the data entity identifier.
    /// </summary>
    /// <value>The data entity identifier.</value>
    ILantariaDataEntityIdentifier Identifier { get; }
    /// <summary>
    /// Gets the sub id.
    /// </summary>
    /// <value>The sub id.</value>
    Guid SubId { get; }
    /// <summary>
    /// Unit applied when no other unit is chosen.
    /// </summary>
    Unit DefaultUnit { get; }
    /// <summary>
    /// Gets the parent entity.
    /// </summary>
    /// <value>The parent entity.</value>
    IDataEntity ParentEntity { get; }
    /// <summary>
    /// Gets the sub entities.
    /// </summary>
    /// <value>The sub entities.</value>
    IEnumerable<IDataEntity> SubEntities { get; }
    /// <summary>
    /// Gets the processing block.
    /// </summary>
    /// <value>The processing block.</value>
    ProcessingBlock ProcessingBlock { get; }
    /// <summary>
    /// Gets the speed reference.
    /// </summary>
    /// <value>The speed reference.</value>
    IScalarDataEntity SpeedReference { get; }
    /// <summary>
    /// Device and package the entity comes from.
    /// </summary>
    DeviceType DeviceType { get; }
    PackageIdentifier Package { get; }
    /// <summary>
    /// PreferredRectifier can be set, while MeasuredDataRectifier is read-only.
    /// </summary>
    Rectifier PreferredRectifier { get; set; }
    Rectifier MeasuredDataRectifier { get; }
    /// <summary>
    /// Gets the server alarms.
    /// </summary>
    /// <value>The server alarms.</value>
    ItemCollection<ServerAlarm> ServerAlarms { get; }
    /// <summary>
    /// Gets the state of the check.
    /// </summary>
    /// <value>The state of the check.</value>
    CheckState CheckState { get; }
    /// <summary>
    /// Gets the point.
    /// </summary>
    /// <value>The point.</value>
    IPoint Point { get; }
    /// <summary>
    /// Gets the meta data collection.
    /// </summary>
    /// <value>The meta data collection.</value>
    IMetaDataCollection MetaData { get; }
    /// <summary>
    /// QuickestUpdateRate is the fastest rate available; UpdateRate applies only when UseUpdateRate
    /// is true.
    /// </summary>
    TimeSpan QuickestUpdateRate { get; }
    TimeSpan UpdateRate { get; }
    bool UseUpdateRate { get; }
    /// <summary>
    /// Determines whether this instance is synchronized with the specific data entity.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>
    ///   <c>true</c> if this instance is synchronized with the specified data entity; otherwise, <c>false</c>.
    /// </returns>
    bool IsSynchronizedWith(IDataEntity other);
    /// <summary>
    /// Gets the linked data entities of the specified type for the specified link.
    /// </summary>
    /// <typeparam name="T">type of the data entity to get</typeparam>
    /// <param name="link">the link from which to get the data entities</param>
    IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link) where T : class, IDataEntity;
    /// <summary>
    /// Gets the linked data entities of the specified type for the specified link.
    /// </summary>
    /// <typeparam name="T">type of the data entity to get</typeparam>
    /// <param name="link">the link from which to get the data entities</param>
    /// <param name="filter">the filter</param>
    IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter) where T : class, IDataEntity;
    /// <summary>
    /// Gets the sub data entity.
    /// </summary>
    /// <typeparam name="T">the type of the data entity</typeparam>
    /// <param name="subId">the sub data entity identifier</param>
    T GetSubDataEntity<T>(Guid subId) where T : class, IDataEntity;
}

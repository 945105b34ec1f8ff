namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

    /// <summary>
    /// A container for <see cref="Region"/>s and <see cref="Limit"/>s.
    /// </summary>
    public interface ILimitRegionContainer
    {
        /// <summary>
        /// Gets the region collection.
        /// </summary>
        RegionCollection Regions { get; }

        /// <summary>
        /// Gets the level collection.
        /// </summary>
        LimitCollection Limits { get; }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        IStaticDataEntity Entity { get; }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        IAlarmsOwner Owner { get; }
    }
}

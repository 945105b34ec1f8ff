/*
 * Abstract middle layer for duration-counter items. It stores the flags given at construction in
 * the serialized field behind Flags and states that these items carry no speed. The
 * IStaticDataEntity configuration is read through the subclass's GetConfiguration, so its result
 * depends on what the subclass holds.
 */
namespace ch.AlraBex.Lantaria.Data.DurationCounters
{
    using System;

    using ProtoBuf;

    using ch.AlraBex.Lantaria.Configuration.DurationCounters;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

    [ProtoContract]
    public abstract class DurationCountersStaticDataItem : DurationCountersDataItem, ILantariaStaticDataItem
    {
        /// <summary>
        /// Keeps the zero value of DataFlags unless the flags constructor sets it.
        /// </summary>
        [ProtoMember(1)]
        private readonly DataFlags m_flags = default(DataFlags);

        protected DurationCountersStaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags flags)
            : base(identifier, timeStamp)
        {
            m_flags = flags;
        }

        protected DurationCountersStaticDataItem()
        {
        }

        public override Boolean IsSpeedAvailable
        {
            // No item of this hierarchy reports speed, so Speed below is never meaningful.
            get { return false; }
        }

        public override Single Speed
        {
            // Always 0, because IsSpeedAvailable is false.
            get { return default(Single); }
        }

        public override DataFlags Flags
        {
            get { return m_flags; }
        }

        IStaticDataEntity ILantariaStaticDataItem.Configuration
        {
            // For the scalar item this is its entity when one is set, and null otherwise.
            get { return this.GetConfiguration<IStaticDataEntity>(); }
        }
    }
}

/*
 * Retention settings for rolled output files: the roll mode, how much data to keep in gigabytes,
 * how long to keep it, whether the newest files are kept, and a minimum free disk space. The
 * duration is stored as ticks in a private field and exposed as a TimeSpan. New instances default
 * to 500, keeping the newest files, and 90 days.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using AccessProperty = ch.AlraBex.Lantaria.Persistance.Definitions.AccessProperty<ch.AlraBex.Lantaria.DataManagement.Common.Copy.RollFileOptions>;
using ch.AlraBex.Lantaria.FileRollManagement;
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
    public sealed class RollFileOptions : IDefinedObject
    {
        [DefaultValue(default(RollFileMode))]
        public RollFileMode RollFileMode { get; set; }

        [DefaultValue(500)]
        public double MaxKeptSize { get; set; } = 500.0;

        [DefaultValue(true)]
        public bool KeepNewest { get; set; } = true;

        [DefaultValue(77760000000000)] // TimeSpan.FromSeconds(90 * 24 * 3600).Ticks
        private long m_maxKeptDurationTicks = TimeSpan.FromSeconds(90 * 24 * 3600).Ticks;

        public TimeSpan MaxKeptDuration
        {
            get { return TimeSpan.FromTicks(m_maxKeptDurationTicks); }
            set { m_maxKeptDurationTicks = value.Ticks; }
        }

        public long MinimumFreeSpaceOnDisk { get; set; }

        /// <summary>
        /// Four properties are persisted and MinimumFreeSpaceOnDisk is not among them; the factory
        /// creates instances carrying the defaults above.
        /// </summary>
        public static readonly PersistedElementDefinition<RollFileOptions> PersistanceDefinition = new PersistedElementDefinition<RollFileOptions>(
          nameof(RollFileOptions),
          [
             AccessProperty.Create(n => n.RollFileMode, (n, v) => n.RollFileMode = v),
             AccessProperty.Create(n => n.KeepNewest, (n, v) => n.KeepNewest = v),
             AccessProperty.Create(n => n.MaxKeptSize, (n, v) => n.MaxKeptSize = v),
             AccessProperty.Create(n => n.MaxKeptDuration, (n, v) => n.MaxKeptDuration = v)
          ],
          () => new RollFileOptions());

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
    }
}

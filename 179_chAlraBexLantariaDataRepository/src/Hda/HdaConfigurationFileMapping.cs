/*
 * Records which data file holds a given configuration, along with that configuration's id,
 * revision, dates and status, and defines how the record is persisted. The public constructor
 * copies these values from a LantariaConfiguration. The static constructor builds
 * PersistanceDefinition. Its factory creates an instance through the private constructor, and each
 * persisted property is then filled through its setter.
 */
using Aethon.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    public class HdaConfigurationFileMapping : IHdConfigurationFileMapping, IDefinedObject
    {
        /// <summary>
        /// Assigned once by the static constructor; ElementDefinition returns this same object for
        /// every instance.
        /// </summary>
        public static PersistedElementDefinition<HdaConfigurationFileMapping> PersistanceDefinition;

        public Guid Id { get; set; }
        public int Revision { get; private set; }
        public DateTime LastModificaton { get; private set; }
        public DateTime ActivationDate { get; private set; }
        public DateTime DeactivationDate { get; private set; }
        /// <summary>
        /// Status has no setter and no entry in the persisted metadata, so instances created by the
        /// definition's factory keep its default value.
        /// </summary>
        public ConfigurationStatus Status { get; }
        public string FilePath { get; private set; }

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        private HdaConfigurationFileMapping()
        {
            
        }

        public HdaConfigurationFileMapping(LantariaConfiguration configuration, string filePath)
        {
            // Only configuration is checked; filePath may be null.
            if (configuration is null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            Id = configuration.Id;
            Revision = configuration.Revision;
            ActivationDate = configuration.ActivationDate;
            DeactivationDate = configuration.DeactivationDate;
            LastModificaton = configuration.LastModification;
            Status = configuration.Status;
            FilePath = filePath;

        }

        static HdaConfigurationFileMapping()
        {
            string metaDataName = nameof(HdaConfigurationFileMapping);
            // Each entry pairs a stored name with a getter and a setter. The other entries take
            // their stored name from nameof, so renaming those properties changes it, while
            // FilePath is always stored under the fixed name DataFilePath.
            IPropertyDefinition<HdaConfigurationFileMapping>[] metaData = new IPropertyDefinition<HdaConfigurationFileMapping>[]
            {
                new ObjectDefinition<HdaConfigurationFileMapping, Guid>(nameof(Id), m => m.Id, (m,v) => m.Id = v, true),
                new ObjectDefinition<HdaConfigurationFileMapping, int>(nameof(Revision), m => m.Revision, (m,v) => m.Revision = v, true),
                new ObjectDefinition<HdaConfigurationFileMapping, DateTime>(nameof(LastModificaton), m => m.LastModificaton, (m,v) => m.LastModificaton = v, true),
                new ObjectDefinition<HdaConfigurationFileMapping, DateTime>(nameof(ActivationDate), m => m.ActivationDate, (m,v) => m.ActivationDate = v, true),
                new ObjectDefinition<HdaConfigurationFileMapping, DateTime>(nameof(DeactivationDate), m => m.DeactivationDate, (m,v) => m.DeactivationDate = v, true),
                new ObjectDefinition<HdaConfigurationFileMapping, String>("DataFilePath", m => m.FilePath, (m,v) => m.FilePath = v, true)
            };

            PersistanceDefinition = new PersistedElementDefinition<HdaConfigurationFileMapping>(metaDataName, metaData, () => new HdaConfigurationFileMapping());
        }

    }
}

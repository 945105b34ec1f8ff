/*
 * Holds an archive repository's general information, its creation time and the time range copied
 * into it, on top of the base general information. It persists through a definition that extends
 * the base one. The copy range only ever widens, and the whole record is written to the archive as
 * one serialized file.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    public class HdaGeneralInformations : HdGeneralInformations, ICopyInformation
    {
        /// <summary>
        /// Each property is stored under the given key, and the parent definition adds the base
        /// class's persisted properties. The setter lambdas can assign the private setters because
        /// they are declared inside this class.
        /// </summary>
        public static PersistedElementDefinition<HdaGeneralInformations> PersistanceDefinition =
            new PersistedElementDefinition<HdaGeneralInformations>("HdaGeneralInformations",
                new IPropertyDefinition<HdaGeneralInformations>[]
                {
                    new ObjectDefinition<HdaGeneralInformations, DateTime>("CreationTime", m => m.CreationTime,
                        (m, v)=>m.CreationTime = v),
                    new ObjectDefinition<HdaGeneralInformations, bool>("CopyRangeFromSet", m => m.IsCopyRangeSet,
                        (m, v) => m.IsCopyRangeSet = v),
                    new ObjectDefinition<HdaGeneralInformations, DateTime>("CopyRangeFrom", m => m.CopyRangeFrom,
                        (m, v) => m.CopyRangeFrom = v),
                    new ObjectDefinition<HdaGeneralInformations, DateTime>("CopyRangeTo", m => m.CopyRangeTo,
                        (m, v) => m.CopyRangeTo = v),
                },
            () => new HdaGeneralInformations(),
            parentDefinition: HdGeneralInformations.PersistanceDefinition);

        /// <inheritdoc/>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public DateTime CreationTime { get; set; } = DateTime.MinValue;

        public bool IsCopyRangeSet { get; private set; } = false;

        /// <summary>
        /// Starts inverted, with From at MaxValue and To at MinValue, so the first UpdateCopyRange
        /// replaces both ends.
        /// </summary>
        public DateTime CopyRangeFrom { get; private set; } = DateTime.MaxValue;

        public DateTime CopyRangeTo { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// Widens only. From the initial state, (10:00, 12:00) sets From to 10:00 and To to 12:00.
        /// A later (11:00, 13:00) keeps From at 10:00 and moves To to 13:00. The flag is set even
        /// when nothing changed.
        /// </summary>
        public void UpdateCopyRange(DateTime copyRangeFrom, DateTime copyRangeTo)
        {
            if (this.CopyRangeFrom > copyRangeFrom)
            {
                this.CopyRangeFrom = copyRangeFrom;
            }
            if (this.CopyRangeTo < copyRangeTo)
            {
                this.CopyRangeTo = copyRangeTo;
            }

            this.IsCopyRangeSet = true;
        }

        public void SaveToDisk(IFilesArchive archive)
        {
            // via small block memory stream in order to avoid stream dispose issue when archive stream is saved as
            // same file again (temporary->final)
            using (var stream = new Aethon.IO.SmallBlockMemoryStream())
            {
                HdaGeneralInformationsProvider.GeneralInformationsPersistanceManager.Save(stream, this);
                archive.SetFile(HdaGeneralInformationsProvider.GeneralInformationsFileName, stream, false);
            }
        }

        /// <summary>
        /// Creates and saves a fresh record with the local time zone and a new identifier;
        /// CreationTime stays at MinValue and the copy range stays unset.
        /// </summary>
        public static void Initialize(HdaDataRepository hdaDataRepository)
        {
            var generalInformation = new HdaGeneralInformations()
            {
                TimeZone = TimeZoneInfo.Local,
                ConfigurationIdentifier = Guid.NewGuid()

            };

            generalInformation.SaveToDisk(hdaDataRepository.FilesArchive);
        }
    }
}

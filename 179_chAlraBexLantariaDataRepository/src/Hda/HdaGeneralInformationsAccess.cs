/*
 * Wraps the archive's general information record, loading it once in the constructor and writing
 * the whole record back to the archive after each change made through it. Setters save only when
 * the value differs. The copy range is computed from the repository's event range on first read if
 * it was never set. A missing record is accepted only while the repository reports a pending
 * update, and an empty record is used in that case.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;
using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal class HdaGeneralInformationsAccess : IHdaGeneralInformationsAccess
    {
        private readonly HdaDataRepository _dataRepository;
        private readonly HdaGeneralInformations _generalInformations;

        /// <inheritdoc />
        public TimeZoneInfo CurrentTimeZone
        {
            // A record without a time zone reads as the local zone. The setter compares against
            // the stored value, though, so setting the local zone on such a record still saves.
            get => this._generalInformations.TimeZone ?? TimeZoneInfo.Local;
            set
            {
                if (!Equals(this._generalInformations.TimeZone, value))
                {
                    this._generalInformations.TimeZone = value;
                    SaveGeneralInformationsToDisk();
                }
            }
        }

        /// <inheritdoc />
        public LantariaConfigurationIdentifier ConfigurationIdentifier
        {
            get => new LantariaConfigurationIdentifier(this._generalInformations.ConfigurationIdentifier);
            set
            {
                if (Equals(this._generalInformations.ConfigurationIdentifier, value.ConfigurationIdentifier))
                {
                    return;
                }

                this._generalInformations.ConfigurationIdentifier = value.ConfigurationIdentifier;
                SaveGeneralInformationsToDisk();
            }
        }


        public DateTime CreationTime
        {
            get => this._generalInformations.CreationTime;
            set
            {
                if (!Equals(this._generalInformations.CreationTime, value))
                {
                    this._generalInformations.CreationTime = value;
                    SaveGeneralInformationsToDisk();
                }
            }
        }

        public DateTime CopyRangeFrom
        {
            get
            {
                // Reading either end can trigger a calculation that also writes the record to the
                // archive.
                if (!this._generalInformations.IsCopyRangeSet)
                {
                    CalculateCopyRangeFromArchive();
                }

                return this._generalInformations.CopyRangeFrom;
            }
        }

        public DateTime CopyRangeTo
        {
            get
            {
                if (!this._generalInformations.IsCopyRangeSet)
                {
                    CalculateCopyRangeFromArchive();
                }

                return this._generalInformations.CopyRangeTo;
            }
        }

        public void UpdateCopyRange(DateTime copyRangeFrom, DateTime copyRangeTo)
        {
            this._generalInformations.UpdateCopyRange(copyRangeFrom, copyRangeTo);
            SaveGeneralInformationsToDisk();
        }

        /// <summary>
        /// Without an event range, both ends collapse to CreationTime. Because UpdateCopyRange only
        /// widens, calling this after a range was set can extend it but never narrow it.
        /// </summary>
        public void CalculateCopyRangeFromArchive()
        {
            if (this._dataRepository.TryGetRange(out TimeRange eventRange))
            {
                this._generalInformations.UpdateCopyRange(eventRange.Min, eventRange.Max);
            }
            else
            {
                this._generalInformations.UpdateCopyRange(this.CreationTime, this.CreationTime);
            }

            SaveGeneralInformationsToDisk();
        }

        #region Constructors

        public HdaGeneralInformationsAccess(HdaDataRepository dataRepository)
        {
            this._dataRepository = dataRepository ??
                                   throw new ArgumentNullException(nameof(dataRepository));


            // Load runs with hash enforcement, and any exception it throws leaves the constructor.
            // The stream is disposed after the if/else, so it stays open only for the load.
            if (dataRepository.FilesArchive.TryOpenFile(
                HdaGeneralInformationsProvider.GeneralInformationsFileName,
                out var stream, 
                out _))
            {
                this._generalInformations =
                    HdaGeneralInformationsProvider.GeneralInformationsPersistanceManager
                        .Load<HdaGeneralInformations>(stream,
                            out var _,
                            enforceHash: true);
            }
            else
            {
                // file not found: create new general information file 
                if (dataRepository.IsUpdateRequired(out _, out var _))
                {
                    // update required: create a new file to allow update of data repository
                    this._generalInformations = new HdaGeneralInformations();
                }
                else
                {
                    // no update pending: file has to be there
                    throw new InvalidOperationException("Missing general information file");
                }
            }

            stream?.Dispose();
        }

        #endregion Constructors

        /// <inheritdoc />
        public HdGeneralInformations Export()
        {
            // Returns the held record itself, not a copy.
            return this._generalInformations;
        }

        /// <inheritdoc />
        public void Import(HdGeneralInformations generalInformations, DateTime creationTime)
        {
            // Copies only the identifier and time zone from the source. The creation time comes
            // from the argument and the copy range is left as it is. One save covers all three
            // changes.
            if (generalInformations == null)
            {
                throw new ArgumentNullException(nameof(generalInformations));
            }

            this._generalInformations.CreationTime = creationTime;
            this._generalInformations.ConfigurationIdentifier = generalInformations.ConfigurationIdentifier;
            this._generalInformations.TimeZone = generalInformations.TimeZone;

            SaveGeneralInformationsToDisk();
        }

        /// <summary>
        /// Nothing to release: the stream is closed in the constructor and each change is already
        /// saved.
        /// </summary>
        public void Dispose()
        {
        }

        private void SaveGeneralInformationsToDisk()
        {
            this._generalInformations.SaveToDisk(this._dataRepository.FilesArchive);
        }
    }
}

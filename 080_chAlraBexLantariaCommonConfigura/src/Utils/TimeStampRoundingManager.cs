/*
 * Turns raw sample timestamps into timestamps aligned to a fixed update rate, tracked separately
 * for each data entity, and decides whether a sample should be kept. The first sample of an entity
 * is aligned down. Later samples are rounded against the entity's previous rounded value, and a
 * sample is rejected when either its raw or its rounded timestamp repeats the previous one. Only
 * accepted samples update the stored pair.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization.Common;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Utils
{
    public class TimeStampRoundingManager
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(ResourceStrings.Get(47774));

        private readonly TimeSpan _updateRate;

        /// <summary>
        /// For each entity, the last accepted raw timestamp and the rounded value produced for it.
        /// </summary>
        private readonly Dictionary<IDataEntity, (DateTime RawTimeStamp, DateTime PreviousTimeStamp)> _previousItemsTimeStamp = 
            new Dictionary<IDataEntity, (DateTime RawTimeStamp, DateTime PreviousTimeStamp)>();

        public TimeStampRoundingManager(TimeSpan updateRate)
        {
            _updateRate = updateRate;
        }

        public bool TryGetRoundedTimeStamp(IDataEntity dataEntity, DateTime originalTimeStamp, out DateTime roundedTimeStamp)
        {
            roundedTimeStamp = default;
            if (_previousItemsTimeStamp.TryGetValue(dataEntity, out (DateTime RawTimeStamp, DateTime PreviousTimeStamp) previousData))
            {
                // The raw timestamp matches the last accepted sample, so the sample is treated as
                // a duplicate.
                if (originalTimeStamp == previousData.RawTimeStamp)
                {
                    _logger.Debug(ResourceStrings.Get(47897), dataEntity.Name, originalTimeStamp);
                    return false;
                }

                roundedTimeStamp = GetRoundedTimestamp(originalTimeStamp, previousData.PreviousTimeStamp, _updateRate);
                // Two raw timestamps that round to the same aligned point are rejected here; the
                // stored pair is left unchanged, so the next call still compares against the older
                // raw value.
                if (roundedTimeStamp == previousData.PreviousTimeStamp)
                {
                    _logger.Debug(ResourceStrings.Get(47684), dataEntity.Name, originalTimeStamp, roundedTimeStamp);
                    return false;
                }
            }
            else
            {
                roundedTimeStamp = originalTimeStamp.GetPreviousOrCurrentAlignedOn(_updateRate);
            }

            _previousItemsTimeStamp[dataEntity] = (originalTimeStamp, roundedTimeStamp);
            return true;
        }

        private DateTime GetRoundedTimestamp(DateTime currentItemTimeStamp, DateTime roundedPreviousItemTimeStamp, TimeSpan alignment)
        {
            TimeSpan difference = currentItemTimeStamp - roundedPreviousItemTimeStamp;
            if (difference < TimeSpan.Zero)
            {
                // This should not happen, the data items always have increasing time stamps!
                return roundedPreviousItemTimeStamp;
            }
            else
            {
                DateTime rolendRolendResult = default(DateTime);
                // A gap of at least one alignment step is aligned down, and a smaller gap takes
                // the next aligned point instead; for example, with 1 s steps and a previous
                // rounded value of 10:00:00, a sample at 10:00:00.4 goes through GetNextAlignedOn,
                // while one at 10:00:01.7 goes through GetPreviousOrCurrentAlignedOn.
                if (difference >= alignment)
                {
                    rolendRolendResult = currentItemTimeStamp.GetPreviousOrCurrentAlignedOn(alignment);
                }
                else
                {
                    rolendRolendResult = currentItemTimeStamp.GetNextAlignedOn(alignment);
                }
                return rolendRolendResult;
            }
        }
    }
}

/*
 * Purges an HDF repository through a queue of four purgers, for data, events, states and general
 * informations, built in the constructor. Each PurgeData call runs one Purge on the first purger
 * that can still purge and drops any at the front that cannot. Once the queue is empty it reports
 * finished with null statistics. GetTypesToPurge reads only the purgers still queued, so its
 * result shrinks as purgers are dropped.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using Lantaria.DataManagement.Hdf.Purge.Purgers;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    internal sealed class HdfDataRepositoryPurger : IDataRepositoryPurger
    {
        #region Fields

        private readonly List<IRepositoryPurger> _purgersList;

        #endregion

        #region Properties

        /// <summary>
        /// Summed once in the constructor over all four purgers, so it does not shrink when
        /// PurgeData drops purgers.
        /// </summary>
        public int DataTypesToPurgeCount { get; }

        #endregion

        #region Ctor

        internal HdfDataRepositoryPurger(HdfDataRepository repository, PurgeDataManagementJobOptions purgeOptions)
        {
            if (purgeOptions is null)
                throw new ArgumentNullException(nameof (purgeOptions));

            _purgersList = new List<IRepositoryPurger>
            {
                new Purge.Purgers.HdfDataPurger(purgeOptions, repository),
                new Purge.Purgers.HdfEventPurger(purgeOptions, repository),
                new Purge.Purgers.HdfStatesPurger(purgeOptions, repository),
                new Purge.Purgers.HdfGeneralInformationsPurger(purgeOptions)
            };

            DataTypesToPurgeCount = _purgersList.Sum(p => p.TypeCount);
        }

        #endregion

        #region Implementation of IDataRepositoryPurger

        public IPurgeStatistics PurgeData(out bool finished)
        {
            IRepositoryPurger purger;
            while (true)
            {
                purger = _purgersList.FirstOrDefault();

                if (purger == null)
                {
                    finished = true;
                    return null;
                }

                // A spent purger is removed for good and the loop tries the next one; a purger
                // that can purge stays at the front, so later calls keep going to it until
                // CanPurge turns false.
                if (purger.CanPurge()==false)
                {
                    _purgersList.Remove(purger);
                    continue;
                }
                break;
            }

            finished = false;

            return purger.Purge();
        }

        public void PurgeUnusedConfigurations(
            out IEnumerable<LantariaConfiguration> purgedConfigurations
            )
        {
            // Nothing is purged here; the out value is always an empty list.
            purgedConfigurations = new List<LantariaConfiguration>();
        }

        public IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge()
        {
            var list= new List<Tuple<DataRepositoryContentIdentifier, DataType>>();

            foreach (var identList in 
                     _purgersList
                          .Select(p=>p.GetTypesToPurge())
                          .Where(t=>t.Any()))
            {
                list.AddRange(identList);
            }

            return list;
        }

        #endregion
    }
}

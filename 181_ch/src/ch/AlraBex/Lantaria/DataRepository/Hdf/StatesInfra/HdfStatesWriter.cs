/*
 * Writes states through HdStatesWriter against a states files mapping, with two additions.
 * Disposing first calls UpdateLeftovers with the current environment time and then disposes the
 * base. New file paths are chosen by HdStatesProvider from the existing file paths of that
 * revision in the same group, each listed once.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.StatesInfra
{
    class HdfStatesWriter : HdStatesWriter, IHdfStatesWriter
    {
        readonly IHdStatesFilesMapping _statesFilesMapping;

        public HdfStatesWriter(IFilesArchive filesArchive, IFilesLocker<StateLockIdentifier> filesLocker, IHdStatesFilesMapping statesFilesMapping, StateEntityCacheGroup stateEntityCacheGroup, IHdStatesFileOptions statesFileOptions)
            : base(filesArchive, filesLocker, statesFilesMapping, stateEntityCacheGroup, statesFileOptions)
        {
            _statesFilesMapping = statesFilesMapping;
        }

        public override void Dispose()
        {
            UpdateLeftovers(LantariaEnvironment.Instance.Now);

            base.Dispose();                
        }

        /// <summary>
        /// A mapping counts as belonging to the same group only when this writer's mapping resolves
        /// its group name and that name equals statesGroupName; mappings without a group name are
        /// left out.
        /// </summary>
        protected override string GetNewStatesFilePath(LantariaConfigurationIdentifier configurationIdentifier, string statesGroupName, int revision)
        {
            return HdStatesProvider.GetNewStatesFilePath(configurationIdentifier, statesGroupName, revision,
                StatesFilesMapping.GetFilesMapping(revision).Where(m =>
                {
                    string groupName;

                    return _statesFilesMapping.TryGetGroupName(m, out groupName) && groupName == statesGroupName;

                }).Select(m => m.FilePath).Distinct());
        }

        /// <summary>
        /// Explicit interface member that lets callers holding an IHdfStatesWriter run the same
        /// update with their own timestamp.
        /// </summary>
        void IHdfStatesWriter.UpdateLeftovers(DateTime timestamp)
        {
            UpdateLeftovers(timestamp);
        }
    }
}

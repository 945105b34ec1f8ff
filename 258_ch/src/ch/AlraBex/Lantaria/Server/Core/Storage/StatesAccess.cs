/*
 * Exposes stored states of an HdfDataRepository through the server's IStatesAccess interface.
 * Reads, counts and existence checks go to the repository's states access each time they are
 * called. Writes go through one IHdfStatesWriter that the constructor creates with the given
 * maximum file size. Each call to GetWriter wraps that same writer. StatesWriter's Dispose does
 * not release the writer. Instead it brings leftover states up to date at the environment's
 * current time.
 */
using System;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    internal class StatesAccess : IStatesAccess
    {
        private readonly HdfDataRepository m_dataRepository;
        private readonly IHdfStatesWriter m_hdfStatesWriter;

        public StatesAccess(HdfDataRepository dataRepository, int maximumFileSizeInBytes)
        {
            m_dataRepository = dataRepository;
            // Created once, so every StatesWriter that GetWriter returns uses this same instance.
            m_hdfStatesWriter = m_dataRepository.StatesAccess.GetWriter(new HdStatesFileOptions(maximumFileSizeInBytes), false);
        }

        public IStatesReader ExecuteReader(StatesFilter filter)
        {
            // Opens a new repository reader for each call. Disposing the returned StatesReader
            // disposes that reader.
            return new StatesReader(m_dataRepository.StatesAccess.GetReader(filter, false));
        }

        public long CalculateStatesCount(StatesFilter filter, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cancellation token is passed unchanged to the repository count.
            return m_dataRepository.StatesAccess.GetStatesCount(filter, cancellationToken, false);
        }

        public bool HasStates(StatesFilter filter)
        {
            // Answers whether any state matches the filter, without opening a reader.
            return m_dataRepository.StatesAccess.HasStates(filter, false);
        }

        public IStatesWriter GetWriter()
        {
            // Each wrapper shares the writer. Disposing a wrapper only updates leftovers, so the
            // writer stays usable for later wrappers.
            return new StatesWriter(m_hdfStatesWriter);
        }

        /// <summary>
        /// Releases nothing. The shared states writer stays open.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class StatesReader : IStatesReader
    {
        /// <summary>
        /// Typed as the repository's generic states reader, while StatesWriter holds the
        /// HDF-specific writer interface.
        /// </summary>
        private readonly DataRepository.IStatesReader m_statesReader;

        public StatesReader(DataRepository.IStatesReader statesReader)
        {
            if (statesReader == null)
            {
                throw new ArgumentNullException("statesReader");
            }

            m_statesReader = statesReader;
        }

        public bool TryRead(out ILantariaStateItem stateItem)
        {
            return m_statesReader.TryRead(out stateItem);
        }

        public void Dispose()
        {
            m_statesReader.Dispose();
        }
    }

    internal class StatesWriter : IStatesWriter
    {
        private readonly IHdfStatesWriter m_statesWriter;

        public StatesWriter(IHdfStatesWriter statesWriter)
        {
            if (statesWriter == null)
            {
                throw new ArgumentNullException("statesWriter");
            }

            m_statesWriter = statesWriter;
        }

        public void Insert(ILantariaStateItem item)
        {
            m_statesWriter.Insert(item);
        }

        public void Update(ILantariaStateItem item)
        {
            m_statesWriter.Update(item);
        }

        public void Delete(ILantariaStateItem item)
        {
            m_statesWriter.Delete(item);
        }

        public void Dispose()
        {
            // Disposing does not release the shared writer. It asks the writer to update leftover
            // states using the environment's current time, so the result depends on when Dispose
            // is called.
            m_statesWriter.UpdateLeftovers(LantariaEnvironment.Instance.Now);
        }
    }
}

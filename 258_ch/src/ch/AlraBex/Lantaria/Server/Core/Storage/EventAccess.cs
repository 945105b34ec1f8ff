/*
 * Exposes stored events of an HdfDataRepository through the server's IEventsAccess interface.
 * Reads and counts go to the repository's events access each time they are called. Writes go
 * through one events writer that the constructor creates with the given maximum file size. Each
 * call to GetWriter wraps that same writer. EventsReader and EventsWriter forward every call to
 * what they wrap, and each rejects a null inner object when it is constructed.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Server.Common;

using System.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    public class EventAccess : IEventsAccess
    {
        private readonly HdfDataRepository m_dataRepository;
        private readonly IHdfEventsWriter m_hdfEventsWriter;

        public EventAccess(HdfDataRepository dataRepository, int maximumFileSizeInBytes)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException("dataRepository");
            }

            m_dataRepository = dataRepository;
            // Created once, so every EventsWriter that GetWriter returns uses this same instance.
            m_hdfEventsWriter = m_dataRepository.EventsAccess.GetWriter(new HdEventsFileOptions(maximumFileSizeInBytes), false);
        }

        public IEventsReader ExecuteReader(EventFilter filter)
        {
            // Opens a new repository reader for each call. Disposing the returned EventsReader
            // disposes that reader.
            return new EventsReader(m_dataRepository.EventsAccess.GetReader(filter, false));
        }

        public IEventsWriter GetWriter()
        {
            // Disposing the returned EventsWriter disposes the shared writer, which all later
            // wrappers from this method still use.
            return new EventsWriter(m_hdfEventsWriter);
        }

        public long CalculateEventsCount(EventFilter filter, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cancellation token is passed unchanged to the repository count, so cancelling it
            // can end the count early.
            return m_dataRepository.EventsAccess.GetEventsCount(filter, cancellationToken, false);
        }

        /// <summary>
        /// Releases nothing, so the shared events writer is only disposed through an EventsWriter.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class EventsReader : IEventsReader
    {
        private readonly DataRepository.IEventsReader m_eventsReader;

        public EventsReader(DataRepository.IEventsReader eventsReader)
        {
            if (eventsReader == null)
            {
                throw new ArgumentNullException("eventsReader");
            }

            m_eventsReader = eventsReader;
        }

        public bool TryRead(out ILantariaEventItem eventItem)
        {
            return m_eventsReader.TryRead(out eventItem);
        }

        public void Dispose()
        {
            m_eventsReader.Dispose();
        }
    }

    internal class EventsWriter : IEventsWriter
    {
        private readonly DataRepository.IEventsWriter m_eventsWriter;

        public EventsWriter(DataRepository.IEventsWriter eventsWriter)
        {
            if (eventsWriter == null)
            {
                throw new ArgumentNullException("eventsWriter");
            }

            m_eventsWriter = eventsWriter;
        }

        public void Insert(ILantariaEventItem item)
        {
            m_eventsWriter.Insert(item);
        }

        public void Update(ILantariaEventItem item)
        {
            m_eventsWriter.Update(item);
        }

        public void Delete(ILantariaEventItem item)
        {
            m_eventsWriter.Delete(item);
        }

        public void Dispose()
        {
            m_eventsWriter.Dispose();
        }
    }
}

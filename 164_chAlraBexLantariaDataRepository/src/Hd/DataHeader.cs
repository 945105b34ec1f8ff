/*
 * Holds a data file's header: the file type and version passed to the base header, the data entity
 * id and revision, and the span of timestamps the data covers. The header readers build it and the
 * header writers read it.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class DataHeader : HdHeader
    {
        public Guid DataEntityId { get; }
        public int DataEntityRevision
        {
            get
            {
                // Revision on the base is nullable, so a missing revision reads as 0.
                return Revision ?? default(int);
            }
        }

        public DateTime OldestDataTimestamp { get; set; }

        public DateTime NewestDataTimestamp { get; set; }


        public DataHeader(Guid fileTypeIdentifier, Version fileVersion, Guid dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp) : base(fileTypeIdentifier, fileVersion, dataEntityRevision)
        {
            DataEntityId = dataEntityId;
            NewestDataTimestamp = newestDataTimestamp;
            OldestDataTimestamp = oldestDataTimestamp;
        }
    }
}

/*
 * Treats two scalar components as equal when their data entities share Id and Revision and their
 * Index values match, whatever the instances are.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    public class ExtractedDataEqualityComparer : IEqualityComparer<IDmsScalarComponent>
    {
        public bool Equals(IDmsScalarComponent x, IDmsScalarComponent y)
        {
            if (x == y)
                return true;
            if ((x == null) || (y == null))
                return false;
            return Equals(x.DataEntity.Id, y.DataEntity.Id) &&
                   Equals(x.DataEntity.Revision, y.DataEntity.Revision) &&
                   Equals(x.Index, y.Index);
        }

        public int GetHashCode(IDmsScalarComponent obj)
        {
            if (obj == null) 
                return 0;
            // XORs the three hashes, so components that Equals matches hash alike; null hashes to
            // 0.
            return obj.DataEntity.Id.GetHashCode() ^ obj.DataEntity.Revision.GetHashCode() ^ obj.Index.GetHashCode();
        }
    }
}

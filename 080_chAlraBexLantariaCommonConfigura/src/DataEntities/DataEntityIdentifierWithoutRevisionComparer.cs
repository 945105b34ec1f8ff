/*
 * Equality comparer for data entity identifiers that matches on Id and SubId only and ignores
 * Revision. Its hash combines the same two fields, so it stays consistent with Equals.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    public class DataEntityIdentifierWithoutRevisionComparer : IEqualityComparer<ILantariaDataEntityIdentifier>
    {
        public static DataEntityIdentifierWithoutRevisionComparer Instance { get; } = new DataEntityIdentifierWithoutRevisionComparer();

        public bool Equals(ILantariaDataEntityIdentifier x, ILantariaDataEntityIdentifier y)
        {
            return Equals(x.Id, y.Id) && Equals(x.SubId, y.SubId);
        }

        public int GetHashCode(ILantariaDataEntityIdentifier obj)
        {
            // XOR of the two hashes uses exactly the fields compared in Equals, so identifiers
            // differing only by revision land in the same bucket.
            return obj.Id.GetHashCode() ^ obj.SubId.GetHashCode();
        }
    }
}

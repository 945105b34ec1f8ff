/*
 * Wraps a package-to-version dictionary so that two sets count as equal when they hold the same
 * keys mapped to versions that compare equal with ==. Insertion order does not matter for
 * equality, and the hash is built by XOR over the entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Persistance
{
    public class VersionSet : IEquatable<VersionSet>
    {
        public IDictionary<PackageIdentifier, Version> Versions { get; }

        public VersionSet(IDictionary<PackageIdentifier, Version> versions)
        {
            Versions = versions ?? throw new ArgumentNullException(nameof(versions));
        }

        public bool Equals(VersionSet other)
        {
            // Checking Count first lets the lookup run in one direction only: equal counts plus
            // every key here being found in other with an equal version proves the two sets match.
            return other != null && Versions.Count == other.Versions.Count
                && Versions.All(v => other.Versions.TryGetValue(v.Key, out var otherVersion) && otherVersion == v.Value);
        }

        public override bool Equals(object obj)
        {
            return obj is VersionSet villesSet && Equals(villesSet);
        }

        public override int GetHashCode()
        {
            var hashCode = 0;
            if (Versions != null)
            {
                // XOR makes the hash independent of enumeration order. An empty set hashes to 0.
                foreach (var vp in Versions)
                {
                    hashCode ^= vp.GetHashCode();
                }
            }

            return hashCode;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// Defines a set of versions related to packages
    /// </summary>
    public class VersionSet : IEquatable<VersionSet>
    {
        /// <summary>
        /// Gets the versions
        /// </summary>
        public IDictionary<PackageIdentifier, Version> Versions { get; }

        /// <summary>
        /// Initializes a version set
        /// </summary>
        /// <exception cref="ArgumentNullException">if the given <paramref name="versions"/> is <c>null</c></exception>
        public VersionSet(IDictionary<PackageIdentifier, Version> versions)
        {
            if (versions == null)
            {
                // The dictionary is stored as given, not copied, so later changes to it change
                // equality and the hash code.
                throw new ArgumentNullException("versions");
            }

            this.Versions = versions;
        }

        #region Equals / HashCode

        /// <summary>
        /// Performs the comparison of this Version set with the other given one
        /// </summary>
        /// <param name="other">The other version set</param>
        /// <returns>if both are related to the same set of versions</returns>
        public bool Equals(VersionSet other)
        {
            // Equal when both sets hold the same package keys, each mapped to an equal version.
            // The counts are checked first so that a superset in other cannot compare equal.
            return other != null && this.Versions.Count == other.Versions.Count && this.Versions.All(v => other.Versions.TryGetValue(v.Key, out Version otherVersion) && otherVersion == v.Value);
        }

        /// <summary>
        /// overloads the <see cref="object.Equals(object)"/> functionality to comapre only other <see cref="VersionSet"/>
        /// </summary>
        /// <inheritdoc cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            var other = obj as VersionSet;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// overloads the <see cref="object.GetHashCode"/> method for faster access
        /// </summary>
        /// <inheritdoc cref="object.GetHashCode"/>
        public override int GetHashCode()
        {
            // XOR over all pairs makes the hash independent of dictionary order, matching the
            // order-free Equals.
            int hash = 0;
            if(this.Versions != null)
            {
                foreach (var kv in this.Versions)
                {
                    // Depends on the key's and version's own hash codes, so equal sets hash
                    // equally only if those types hash by value.
                    hash ^= kv.GetHashCode();
                }
            }
            return hash;
        }
        #endregion
    }
}

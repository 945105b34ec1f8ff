/*
 * A value object naming one updater identifier at one version, which another updater needs applied
 * first; equality and hashing cover both parts, so a Contains check on a list finds an inferred
 * prerequisite that was already added.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataRepositoryUpdaterPrerequisite : IEquatable<HdDataRepositoryUpdaterPrerequisite>
    {
        public Guid UpdaterIdentifier { get; }
        public Version UpdaterVersion { get; }

        public HdDataRepositoryUpdaterPrerequisite(Guid updaterIdentifier, Version updaterVersion)
        {
            UpdaterIdentifier = updaterIdentifier;
            UpdaterVersion = updaterVersion;
        }

        public bool Equals(HdDataRepositoryUpdaterPrerequisite other)
        {
            if (ReferenceEquals(null, other))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return UpdaterIdentifier.Equals(other.UpdaterIdentifier) && Equals(UpdaterVersion, other.UpdaterVersion);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // The exact runtime type must match, so a derived instance never equals a base
            // instance.
            return obj.GetType() == GetType() && Equals((HdDataRepositoryUpdaterPrerequisite) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null version hashes as 0, consistent with Equals treating two null versions as
                // equal.
                return (UpdaterIdentifier.GetHashCode()*397) ^ (UpdaterVersion != null ? UpdaterVersion.GetHashCode() : 0);
            }
        }
    }
}

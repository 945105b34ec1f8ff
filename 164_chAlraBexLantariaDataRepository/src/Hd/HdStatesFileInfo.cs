/*
 * Holds immutable details about an HD states file and compares them by value.
 */
using System;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Information relative to an HD states file (*.hds).
    /// </summary>
    public class HdStatesFileInfo : IHdStatesFileInfo, IEquatable<HdStatesFileInfo>{
        /// <inheritdoc />
        public string? GroupName { get; }

        /// <inheritdoc />
        public int ConfigurationRevision { get; }

        /// <inheritdoc />
        public string StandardFileName { get; }

        /// <inheritdoc />
        public DateTime FileTimestamp { get; }

        /// <inheritdoc />
        public HdStatesFileInfo(string? groupName, int configurationRevision, [NotNull] string standardFileName, DateTime fileTimestamp)
        {
            // Only the standard file name is required; a null group name is allowed and is handled
            // in equality and hashing.
            StandardFileName = standardFileName ?? throw new ArgumentNullException(nameof(standardFileName));
            GroupName = groupName;
            ConfigurationRevision = configurationRevision;
            FileTimestamp = fileTimestamp;
        }

        /// <inheritdoc />
        public bool Equals(HdStatesFileInfo? other)
        {
            // StandardFileName takes no part in equality, so two infos differing only in file name
            // are equal.
            return other != null && other.GroupName == GroupName &&
                   other.ConfigurationRevision == ConfigurationRevision &&
                   other.FileTimestamp == FileTimestamp;
        }

        /// <inheritdoc />
        public override  bool Equals(object? obj)
        {
            return Equals(obj as HdStatesFileInfo);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null group name hashes as 0, and the three XORed parts are the same fields that
            // Equals compares.
            return (GroupName?.GetHashCode() ?? 0) ^
                   ConfigurationRevision.GetHashCode() ^
                   FileTimestamp.GetHashCode();
        }
    }
}

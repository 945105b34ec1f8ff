/*
 * Abstract, protobuf-serializable base that pairs a dimension identifier with a global resolution
 * in milliseconds, and gives derived types text output and value equality over both fields.
 */
using Ch.VmRest.Utility;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters
{
    /// <summary>
    /// Provides range information about a specific dimension.
    /// </summary>
    [ProtoContract]
    public abstract class DimensionRangeInformation
    {
        /// <summary>
        ///   Dimension identifier.
        /// </summary>
        [ProtoMember(1)]
        public DimensionIdentifier DimensionIdentifier { get; private set; }

        /// <summary>
        ///   Global resolution in ms.
        /// </summary>
        [ProtoMember(2)]
        public int Resolution { get; private set; }

        /// <summary>
        /// Leaves both properties at their defaults, for creation without arguments.
        /// </summary>
        protected DimensionRangeInformation()
        {
        }

        protected DimensionRangeInformation(DimensionIdentifier dimensionIdentifier, int resolution)
        {
            DimensionIdentifier = dimensionIdentifier;
            Resolution = resolution;
        }

        public override string ToString()
        {
            // A null identifier prints the SR.UnknownDimension text instead, followed by the
            // resolution.
            return $"{DimensionIdentifier?.ToString() ?? SR.UnknownDimension}, {Resolution}";
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DimensionRangeInformation);
        }

        public override int GetHashCode()
        {
            return DimensionIdentifier?.GetHashCode() ?? 0 ^ Resolution.GetHashCode();
        }

        public virtual bool Equals(DimensionRangeInformation other)
        {
            // Derived types may override this; the static object.Equals compares both values and
            // also handles a null identifier on either side.
            return (other != null)
                   && Equals(Resolution, other.Resolution)
                   && Equals(DimensionIdentifier, other.DimensionIdentifier);
        }
    }
}

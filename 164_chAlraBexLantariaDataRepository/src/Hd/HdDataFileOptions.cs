/*
 * Holds the settings for writing Hd data files: the data format, a scale range, and maximum sizes
 * for standard and variable-size files with optional per-type overrides. The shorter constructors
 * chain into the full one and fill in what is missing: 10 MiB and 30 MiB size limits, empty
 * override dictionaries and a NaN scale range. Clone makes an independent copy. Equality and
 * hashing use the format, the scale range and the two default size limits.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataFileOptions : IHdDataFileOptions
    {
        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes. The variable-size default is 30 * 1024 * 1024 =
        /// 31,457,280 bytes.
        /// </summary>
        private const int DEFAULT_MAXIMUM_STANDARD_FILE_SIZE_IN_BYTES = 10 * 1024 * 1024;
        private const int DEFAULT_MAXIMUM_VARIABLE_FILE_SIZE_IN_BYTES = 30 * 1024 * 1024;

        #region Properties

        public HdDataFormat DataFormat { get; set; }

        /// <summary>
        /// Get-only, so it is fixed at construction, while the format and the size limits can be
        /// changed later.
        /// </summary>
        public FloatRange ScaleRange { get; }
        public int MaximumStandardFileSizeInBytes { get; set; }
        public int MaximumVariableFileSizeInBytes { get; set; }
        /// <summary>
        /// Dictionaries passed to a constructor are stored by reference, so the caller and this
        /// instance share them; only Clone copies them.
        /// </summary>
        public Dictionary<string, int> MaximumStandardFileSizeInBytesOverridePerType { get; }
        public Dictionary<string, int> MaximumVariableSizeFileSizeInBytesOverridePerType { get; }


        #endregion

        /// <summary>
        /// When a constructor is not given scale bounds, both bounds are set to NaN.
        /// </summary>
        public HdDataFileOptions(
            HdDataFormat dataFormat = HdDataFormat.Float) :
            this(DEFAULT_MAXIMUM_STANDARD_FILE_SIZE_IN_BYTES,
                DEFAULT_MAXIMUM_VARIABLE_FILE_SIZE_IN_BYTES,
                new Dictionary<string, int>(),
                new Dictionary<string, int>(),
                dataFormat,
                float.NaN,
                float.NaN)
        {
        }

        public HdDataFileOptions(
            int maximumStandardFileSizeInBytes,
            int maximumVariableFileSizeInBytes,
            HdDataFormat dataFormat = HdDataFormat.Float) :
            this(maximumStandardFileSizeInBytes,
                maximumVariableFileSizeInBytes,
                new Dictionary<string, int>(),
                new Dictionary<string, int>(),
                dataFormat,
                float.NaN,
                float.NaN)
        {
        }

        public HdDataFileOptions(
            int maximumStandardFileSizeInBytes,
            int maximumVariableFileSizeInBytes,
            Dictionary<string, int> maximumStandardFileSizeInBytesOverridePerType,
            Dictionary<string, int> maximumVariableSizeFileSizeInBytesOverridePerType,
            HdDataFormat dataFormat = HdDataFormat.Float) :
            this(maximumStandardFileSizeInBytes,
                maximumVariableFileSizeInBytes,
                maximumStandardFileSizeInBytesOverridePerType,
                maximumVariableSizeFileSizeInBytesOverridePerType,
                dataFormat,
                float.NaN,
                float.NaN)
        {
        }

        public HdDataFileOptions(
            int maximumStandardFileSizeInBytes,
            int maximumVariableFileSizeInBytes,
            Dictionary<string, int> maximumStandardFileSizeInBytesOverridePerType,
            Dictionary<string, int> maximumVariableSizeFileSizeInBytesOverridePerType,
            HdDataFormat dataFormat,
            float minScaleRange,
            float maxScaleRange)
        {
            MaximumStandardFileSizeInBytes = maximumStandardFileSizeInBytes;
            MaximumVariableFileSizeInBytes = maximumVariableFileSizeInBytes;
            MaximumStandardFileSizeInBytesOverridePerType = maximumStandardFileSizeInBytesOverridePerType;
            MaximumVariableSizeFileSizeInBytesOverridePerType = maximumVariableSizeFileSizeInBytesOverridePerType;
            DataFormat = dataFormat;
            ScaleRange = new FloatRange(minScaleRange, maxScaleRange);
        }

        #region Clone

        /// <inheritdoc />
        public IHdDataFileOptions Clone()
        {
            // The override dictionaries are copied into new instances, so changes to the clone's
            // overrides do not reach this instance. Their int values need no deeper copy.
            return new HdDataFileOptions(
                MaximumStandardFileSizeInBytes,
                MaximumVariableFileSizeInBytes,
                new Dictionary<string, int>(MaximumStandardFileSizeInBytesOverridePerType),
                new Dictionary<string, int>(MaximumVariableSizeFileSizeInBytesOverridePerType),
                DataFormat,
                ScaleRange.Min,
                ScaleRange.Max);
        }

        object ICloneable.Clone() => Clone();

        #endregion

        #region Equality

        public bool Equals(IHdDataFileOptions other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The per-type override dictionaries are not compared, so two options that differ only
            // in their overrides are equal.
            return DataFormat == other.DataFormat
                && Equals(ScaleRange, other.ScaleRange)
                && MaximumStandardFileSizeInBytes == other.MaximumStandardFileSizeInBytes
                && MaximumVariableFileSizeInBytes == other.MaximumVariableFileSizeInBytes;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires exactly the same runtime type, while the typed Equals accepts any
            // IHdDataFileOptions implementation.
            return obj.GetType() == GetType() && Equals((IHdDataFileOptions)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow instead of throwing. The hash
            // uses the same four values that Equals compares, so equal options hash alike. Because
            // the format and the sizes are settable, the hash changes whenever they change.
            unchecked
            {
                var hashCode = (int)DataFormat;
                hashCode = (hashCode * 397) ^ (ScaleRange?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ MaximumStandardFileSizeInBytes;
                hashCode = (hashCode * 397) ^ MaximumVariableFileSizeInBytes;
                return hashCode;
            }
        }

        #endregion
    }
}

/*
 * Holds a cursor position on one series dimension, together with the time and amplitude that go
 * with it. The reference dimension is fixed at construction, and the other three values can be set
 * later.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class CursorDataPointValues
    {
        public ISeriesDimension ReferenceDimension { get; }
        public object CursorValueForReferenceDimension { get; set; }
        public DateTime AssociatedTimeValue { get; set; }
        public float AssociatedAmplitudeValue { get; set; }

        public CursorDataPointValues(ISeriesDimension referenceDimension)
        {
            ReferenceDimension = referenceDimension;
        }

        public CursorDataPointValues(ISeriesDimension referenceDimension, object cursorValueForReferenceDimension)
        {
            ReferenceDimension = referenceDimension;
            CursorValueForReferenceDimension = cursorValueForReferenceDimension;
        }

        /// <summary>
        /// Builds a new instance on the same reference dimension and copies the three settable
        /// properties. The cursor value is an object, so the clone refers to the same cursor value
        /// instance.
        /// </summary>
        public CursorDataPointValues Clone()
        {
            return new CursorDataPointValues(ReferenceDimension)
            {
                CursorValueForReferenceDimension = CursorValueForReferenceDimension,
                AssociatedTimeValue = AssociatedTimeValue,
                AssociatedAmplitudeValue = AssociatedAmplitudeValue
            };
        }
    }
}

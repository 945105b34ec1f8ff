/*
 * A two-index series read as a surface. The four GetAll methods return jagged arrays of 3D points.
 * Each point's X, Y and Z take their types from the generic arguments and their values from the
 * three dimension types given, and every call also takes a y value range. The plain, decibel, Fsd
 * and decibel Fsd forms match the single-value reads of ISeries2Indexes, with the decibel forms
 * taking a reference level. The value-range methods cover decibel, Fsd and decibel Fsd for one
 * dimension. PointsChanged and AllPointsRemoved are the surface's own change events.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface ISurfaceSeries : ISeries2Indexes
    {
        #region Events

        event EventHandler<ISurfaceSeries, EventArgs> PointsChanged;

        event EventHandler<ISurfaceSeries, EventArgs> AllPointsRemoved;

        #endregion

        #region Public Methods

        /// <summary>
        /// The result is a jagged array, so its inner arrays need not share a length.
        /// </summary>
        Point3D<TX, TY, TZ>[][] GetAllValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
                                                         SeriesDimensionType dimensionTypeY,
                                                         SeriesDimensionType dimensionTypeZ,
                                                         IReadOnlyFloatRange yValueRange);

        /// <summary>
        /// The reference level is passed as a float on each call, not through an ISeriesDimension
        /// argument.
        /// </summary>
        Point3D<TX, TY, TZ>[][] GetAllDecibelValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
                                                                SeriesDimensionType dimensionTypeY,
                                                                SeriesDimensionType dimensionTypeZ,
                                                                float referenceLevel,
                                                                IReadOnlyFloatRange yValueRange);

        Point3D<TX, TY, TZ>[][] GetAllFsdValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
                                                            SeriesDimensionType dimensionTypeY,
                                                            SeriesDimensionType dimensionTypeZ,
                                                            IReadOnlyFloatRange yValueRange);

        Point3D<TX, TY, TZ>[][] GetAllDecibelFsdValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
                                                                   SeriesDimensionType dimensionTypeY,
                                                                   SeriesDimensionType dimensionTypeZ,
                                                                   float referenceLevel,
                                                                   IReadOnlyFloatRange yValueRange);

        bool GetValueRangeDecibel(ISeriesDimension dimension, out float minValue, out float maxValue);

        bool GetValueRangeFsdDecibel(ISeriesDimension dimension, out float minValue, out float maxValue);

        bool GetValueRangeFsd(ISeriesDimension seriesDimension, out float minValue, out float maxValue);

        #endregion
    }
}

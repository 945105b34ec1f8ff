/*
 * Extends a series dimension with float values that carry a physical quantity, unit, rectifier and
 * angle convention. Six change events cover unit, rectifier, angle convention, decimal places, the
 * manual decibel reference level and use of the automatic reference level. The ConvertValue and
 * ConvertValues overloads take just a value, add a source rectifier, or also name a target unit,
 * rectifier and angle convention. GetFullDisplayRange gives the display range for a chosen unit,
 * rectifier and angle convention.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface ISeriesDimensionFloat : ISeriesDimension
    {
        #region Events

        event EventHandler UnitChanged;

        event EventHandler RectifierChanged;

        event EventHandler AngleConventionChanged;

        event EventHandler DecimalPlacesChanged;

        event EventHandler DecibelsManualReferenceLevelChanged;

        event EventHandler UseDecibelsAutoReferenceLevelChanged;

        #endregion

        #region Public Properties

        PhysicalQuantity PhysicalQuantity { get; }

        Unit Unit { get; set; }

        Unit PreferredUnit { get; }

        Rectifier Rectifier { get; set; }

        Rectifier PreferredRectifier { get; }

        AngleConvention AngleConvention { get; set; }

        /// <summary>
        /// Both a raw and a plain full display range are exposed. For any other unit, rectifier or
        /// angle convention, use GetFullDisplayRange instead.
        /// </summary>
        FloatRange RawFullDisplayRange { get; }

        FloatRange FullDisplayRange { get; }

        int DecimalPlaces { get; set; }

        bool UseDecibelsAutoReferenceLevel { get; set; }

        float DecibelsManualReferenceLevel { get; set; }

        bool UseDecibelValues { get; set; }

        Rectifier MeasuredRectifier { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// The one-argument form takes no source rectifier; the other overloads let the caller
        /// state which rectifier the reference values were measured with.
        /// </summary>
        float ConvertValue(float referenceValue);

        float ConvertValue(float referenceValue, Rectifier sourceRectifier);

        float[] ConvertValues(float[] referenceValues, Rectifier sourceRectifier);

        float ConvertValue(float referenceValue,
                           Rectifier sourceRectifier,
                           Unit unit,
                           Rectifier rectifier,
                           AngleConvention angleConvention);

        float[] ConvertValues(float[] referenceValues,
                              Rectifier sourceRectifier,
                              Unit unit,
                              Rectifier rectifier,
                              AngleConvention angleConvention);

        FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier,
                                       AngleConvention angleConvention);

        void SetDefaultDecimalPlaces();

        float ComputeFsdValueFromRawValue(float rawValue);

        #endregion
    }
}

/*
 * Exposes per-series settings: probe orientations keyed by string, one probe and one tacho
 * orientation, a rotation direction and an axis-inverted flag. It also has configured minimum and
 * maximum float values, looked up by dimension type, plus a check for whether such values exist.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System.Collections.Generic;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration;

    public interface ISeriesConfiguration
    {
        #region Public Properties

        Dictionary<string, AngleValue> ProbeOrientations { get; }

        RotationDirection RotationDirection { get; }

        AngleValue ProbeOrientation { get; }

        AngleValue TachoOrientation { get; }

        bool AxisInverted { get; }

        #endregion

        #region Public Methods

        bool HasConfigMinMaxValue(SeriesDimensionType dimensionType);

        float GetMinConfigValue(SeriesDimensionType dimensionType);

        float GetMaxConfigValue(SeriesDimensionType dimensionType);

        #endregion
    }
}

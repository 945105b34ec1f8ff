/*
 * Builds the shared part of a series configuration from a data entity: tacho position, rotation
 * direction, whether the axis is inverted, and a map of probe orientations. Subclasses override
 * the virtual members to normalize or cache these values. By default the min/max members report
 * that no configured bounds exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class SeriesConfigurationBase : ISeriesConfiguration
    {
        public SeriesConfigurationBase(IDataEntity entity)
        {
            // The map stays empty when the entity has no point.
            ProbeOrientations = new Dictionary<string, AngleValue>();

            TachoOrientation = entity.GetTachoPosition();
            RotationDirection = entity.GetRotationDirection();
            // Only the airgap quantity marks the axis as inverted.
            AxisInverted = entity.PhysicalQuantity.Equals(PhysicalQuantities.Airgap);
            IPoint point = entity.Point;
            if (point != null)
            {
                switch (point.PointType)
                {
                    case PointType.SinglePoint:
                        // A single point is stored under the empty key, so two single-point
                        // configurations have equal maps when their angles match.
                        ProbeOrientations.Add(string.Empty, entity.GetProbeOrientation());
                        break;
                    case PointType.MultiPoint:
                        var multablePoint = entity.Point as IMultiPoint;
                        var points = multablePoint?.GetContextualNamesDictionary();
                        // Entries are keyed by each contextual name's abbreviation. Add throws on
                        // a duplicate abbreviation, and nothing is added when the point is not an
                        // IMultiPoint.
                        points?.ForEach(cnkvp => ProbeOrientations.Add(cnkvp.Key.Abbreviation, cnkvp.Value.Angle));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public Dictionary<string, AngleValue> ProbeOrientations { get; }
        public virtual RotationDirection RotationDirection { get; }

        /// <summary>
        /// Returns the first value in the map's enumeration, or the default when no orientation was
        /// added.
        /// </summary>
        public virtual AngleValue ProbeOrientation => ProbeOrientations.Select(p => p.Value).FirstOrDefault();

        public virtual AngleValue TachoOrientation { get; }

        public bool AxisInverted { get; }

        public virtual bool HasConfigMinMaxValue(SeriesDimensionType dimensionType)
        {
            //default implemented this way
            return false;
        }

        /// <summary>
        /// This throws unless a subclass supplies bounds, so callers should check
        /// HasConfigMinMaxValue first.
        /// </summary>
        public virtual float GetMinConfigValue(SeriesDimensionType dimensionType)
        {
            //default implemented this way
            throw new ArgumentOutOfRangeException(nameof(dimensionType), $"GetMinConfigValue is not supported for dimension type {dimensionType}");
        }

        public virtual float GetMaxConfigValue(SeriesDimensionType dimensionType)
        {
            //default implemented this way
            throw new ArgumentOutOfRangeException(nameof(dimensionType), $"GetMaxConfigValue is not supported for dimension type {dimensionType}");
        }
    }
}

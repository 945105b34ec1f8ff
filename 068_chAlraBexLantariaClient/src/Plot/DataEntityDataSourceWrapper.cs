/*
 * Wraps a data entity for series document models. It reports whether the entity has a speed
 * reference and whether all single points of a multipoint share the same angle.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class DataEntityDataSourceWrapper : ISeriesDocumentModelDataSourceWrapper
{
    private readonly IDataEntity _dataEntity;

    public bool HasSpeed => _dataEntity.SpeedReference != null;

    public bool AreSignalsAngleEquals
    {
        get
        {
            if (_dataEntity.Point is IMultiPoint multipoint)
            {
                var singlePoints = multipoint.SinglePoints;

                var firstSinglePointWithAngle = singlePoints.FirstOrDefault(p => p.HasAngle);
                if (firstSinglePointWithAngle == null)
                {
                    // A multipoint whose points all lack an angle counts as not equal.
                    return false;
                }

                // Angles are compared after conversion to the mathematical convention and to the
                // reference, so points stored in different conventions can still match. Equality
                // is exact on floats.
                float baseAngleValue = firstSinglePointWithAngle.Angle.ConvertTo(AngleConventions.Mathematical).ConvertToReference().Value;

                // A single point without an angle makes the result false.
                return singlePoints.All(p => p.HasAngle && p.Angle.ConvertTo(AngleConventions.Mathematical).ConvertToReference().Value.Equals(baseAngleValue));
            }

            // A point that is not a multipoint counts as equal.
            return true;
        }
    }

    public DataEntityDataSourceWrapper(IDataEntity dataEntity)
    {
        _dataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
    }
}

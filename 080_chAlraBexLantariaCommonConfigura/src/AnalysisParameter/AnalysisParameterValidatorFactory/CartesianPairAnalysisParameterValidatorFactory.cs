/*
 * Checks a cartesian-pair item against its entity: both the X and Y rectifiers must be allowed by
 * the entity, and both values must share the entity's units group.
 */
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
    public class CartesianPairAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
    {
        public bool IsApplicable(IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            return analysisParameterItem is CartesianPairAnalysisParameterItem &&
                   analysisParameterEntity is CartesianPairAnalysisParameterEntity;
        }

        public bool IsAnalysisParameterValid(IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            var item = (CartesianPairAnalysisParameterItem)analysisParameterItem;
            var entity = (CartesianPairAnalysisParameterEntity)analysisParameterEntity;
            // The casts assume IsApplicable returned true. Each rectifier test reads as (null and
            // empty list) or listed: with an empty list a null rectifier passes, and with a list
            // {A} only A passes. X and Y are checked against the same list and units group.
            return (item.XRectifier == null && !entity.CompatibleRectifiers.Any() ||
                    entity.CompatibleRectifiers.Contains(item.XRectifier)) &&
                   (item.YRectifier == null && !entity.CompatibleRectifiers.Any() ||
                    entity.CompatibleRectifiers.Contains(item.YRectifier)) &&
                   entity.PhysicalQuantity.UnitsGroup.Equals(item.XValue.Unit.UnitsGroup) &&
                   entity.PhysicalQuantity.UnitsGroup.Equals(item.YValue.Unit.UnitsGroup);
        }

        public int GetFactoryPriority()
        {
            return 1024;
        }
    }
}

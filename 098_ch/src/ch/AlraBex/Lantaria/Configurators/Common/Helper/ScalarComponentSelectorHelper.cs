/*
 * Decides whether a configuration node offers a scalar-component choice, counting only components
 * whose dimension is NotSpecified or Filtered.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Common.Helper
{
    public static class ScalarComponentSelectorHelper
    {
        #region Private Fields

        private static readonly ScalarComponentDimension[] _selectableScalarComponents = { ScalarComponentDimension.NotSpecified, ScalarComponentDimension.Filtered };

        #endregion Private Fields



        #region Public Methods

        public static bool CanSelectScalarComponent(IConfigurationNode node)
        {
            // An entity qualifies only when exactly one of its components is selectable.
            if (node is IStaticDataEntity entity && entity.ScalarComponents.Count(sc => _selectableScalarComponents.Contains(sc.Dimension)) == 1)
            {
                return true;
            }

            // A selectable component qualifies only when its entity holds two or more selectable
            // ones; any other node falls through to false.
            if (node is IScalarComponent scalarComponent && _selectableScalarComponents.Contains(scalarComponent.Dimension))
            {
                return scalarComponent.DataEntity.ScalarComponents.Count(sc => _selectableScalarComponents.Contains(sc.Dimension)) > 1;
            }

            return false;
        }

        #endregion Public Methods
    }
}

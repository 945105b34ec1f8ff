/*
 * Ties a dimension to a state definition. It builds its descriptor from the dimension type alone
 * and, when updated from a descriptor, accepts only state descriptors.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series.SeriesDimensions
{
    /// <summary>
    /// A dimension whose values are states from an ILantariaStateDefinition. The values are carried as
    /// floats.
    /// </summary>
    public class SeriesDimensionState : SeriesDimension, ISeriesDimensionState
    {
        #region Properties

        /// <summary>
        /// A new descriptor is built on every read, carrying only the dimension type.
        /// </summary>
        public override SeriesDimensionDescriptor Descriptor => new Descriptor.SeriesDimensionStateDescriptor(DimensionType);

        public override SeriesDimensionValuesType ValuesType => SeriesDimensionValuesType.Float;

        /// <summary>
        /// Re-enumerates StateValues on each call rather than caching the count.
        /// </summary>
        public int StateValuesCount => StateDefinition.StateValues.Count();

        public ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateDefinition StateDefinition { get; }
        #endregion

        #region Constructors
        public SeriesDimensionState(SeriesDimensionType dimensionType, IDataSeries series, ILantariaStateDefinition stateDefinition)
            : base(dimensionType, series)
        {
            StateDefinition = stateDefinition;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Accepts only a SeriesDimensionStateDescriptor; any other descriptor, including null
        /// (which fails the type test), raises ArgumentException.
        /// </summary>
        public override void UpdateFromDescriptor(SeriesDimensionDescriptor seriesDimensionDescriptor)
        {
            if (!(seriesDimensionDescriptor is Descriptor.SeriesDimensionStateDescriptor))
                throw new ArgumentException(Strings.ArgumentException, nameof(seriesDimensionDescriptor));

        }
        #endregion
    }
}

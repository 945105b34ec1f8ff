/*
 * Holds an editable copy of one axis's settings: position group, min and max scale modes, the
 * min/max link flag, the ids of the series plotted on it and a series dimension type. Concrete
 * subclasses write these settings back to the plot. An item is filled from a live Axis, from
 * explicit values, or from another item through CopyFrom, and each path stores the controller and
 * plot model that later calls use. Subclasses supply ApplyProperties, Match, IsValid and Clone,
 * and can call NotifyAxisPropertiesChanged to signal the plot model after a change.
 * SelectedYAxisMode is not stored here; it is read from the controller on each access.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class AxisPropertiesItem
    {
        #region Private Fields

        /// <summary>
        /// Stays null after the parameterless constructor until CopyFrom sets it, which is why
        /// NotifyAxisPropertiesChanged uses a null-conditional call.
        /// </summary>
        private PlotModel m_plotModel;
        private PlotPropertiesController m_plotPropertiesController;

        #endregion Private Fields

        #region Protected Properties

        /// <summary>
        /// Needs the controller, so it can be read only after a constructor with arguments or
        /// CopyFrom has run; after the parameterless constructor alone the controller is still
        /// null.
        /// </summary>
        protected YAxisMode SelectedYAxisMode
        {
            get
            {
                return m_plotPropertiesController.SelectedYAxisMode;
            }
        }

        #endregion Protected Properties

        #region Public Properties

        public PlotModel PlotModel
        {
            get
            {
                return m_plotModel;
            }
        }

        public AxisPositionGroup AxisPositionGroup { get; set; }

        public ScaleMode MinScaleMode { get; set; }

        public ScaleMode MaxScaleMode { get; set; }

        public bool MinMaxLinked { get; set; }

        /// <summary>
        /// The private setter means the list is only ever replaced by the constructors or CopyFrom.
        /// Each of those paths leaves it free of duplicate ids.
        /// </summary>
        public List<Guid> SeriesIds { get; private set; }

        public SeriesDimensionType SeriesDimensionType { get; set; }

        public abstract AxisType AxisType { get; }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Only SeriesIds is initialised; the controller and plot model stay null until CopyFrom
        /// fills them, as a Clone implementation would do.
        /// </summary>
        protected AxisPropertiesItem()
        {
            SeriesIds = new List<Guid>();
        }

        protected AxisPropertiesItem( PlotPropertiesController plotPropertiesController, Axis axis )
        {
            if ( plotPropertiesController == null )
            {
                throw new ArgumentNullException( nameof( plotPropertiesController ) );
            }

            if ( axis == null )
            {
                throw new ArgumentNullException( nameof( axis ) );
            }

            m_plotPropertiesController = plotPropertiesController;
            // The plot model is reached through the controller's plot view model here, whereas the
            // other constructor receives it as a parameter.
            m_plotModel = plotPropertiesController.Plot.PlotViewModel.PlotModel;

            AxisPositionGroup = axis.AxisPositionGroup;
            MinScaleMode = axis.MinScaleMode;
            MaxScaleMode = axis.MaxScaleMode;
            MinMaxLinked = axis.MinMaxLinked;

            // The dimensions are materialised once because they are enumerated twice, for the
            // series ids and for the dimension types.
            var dimensions = axis.Dimensions.ToArray();
            // Dimensions without a series are dropped, and a series shared by several dimensions
            // counts once: dimensions from series A, A and B plus one with no series give [A, B].
            SeriesIds = dimensions
                .Select( d => d.AxisSystemData.Series )
                .Where( s => s != null )
                .Select( s => s.Id )
                .Distinct()
                .ToList();

            // A value axis carries its own dimension type; for other axes the type is derived from
            // the dimensions.
            if ( axis is ValueAxis valueAxis )
            {
                SeriesDimensionType = valueAxis.SeriesDimensionType;
            }
            else
            {
                var seriesDimensionTypes = dimensions
                    .Select( d => d.SeriesDimensionType )
                    .Distinct();

                // The type is set only when all dimensions agree: types X, X give X, while X, Y or
                // no dimensions at all leave the property at its default value.
                if ( seriesDimensionTypes.Count() == 1 )
                {
                    SeriesDimensionType = seriesDimensionTypes.Single();
                }
            }
        }

        /// <summary>
        /// seriesIds must not be null, because Distinct is called on it; any duplicates are
        /// removed.
        /// </summary>
        protected AxisPropertiesItem( PlotPropertiesController plotPropertiesController, PlotModel plotModel, AxisPositionGroup axisPositionGroup, ScaleMode minScaleMode, ScaleMode maxScaleMode, bool minMaxLinked, IEnumerable<Guid> seriesIds, SeriesDimensionType seriesDimensionType )
        {
            if ( plotPropertiesController == null )
            {
                throw new ArgumentNullException( nameof( plotPropertiesController ) );
            }

            if ( plotModel == null )
            {
                throw new ArgumentNullException( nameof( plotModel ) );
            }

            m_plotPropertiesController = plotPropertiesController;
            m_plotModel = plotModel;

            AxisPositionGroup = axisPositionGroup;
            MinScaleMode = minScaleMode;
            MaxScaleMode = maxScaleMode;
            MinMaxLinked = minMaxLinked;
            SeriesIds = seriesIds.Distinct().ToList();
            SeriesDimensionType = seriesDimensionType;
        }

        #endregion Constructors

        #region Public Methods

        public abstract void ApplyProperties();

        /// <summary>
        /// The y axis mode is passed in rather than read from SelectedYAxisMode, so the caller
        /// decides which mode the comparison uses.
        /// </summary>
        public abstract bool Match( AxisPropertiesItem axisPropertiesItem, YAxisMode yAxisMode );

        public abstract bool IsValid();

        public abstract AxisPropertiesItem Clone();

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// MinMaxLinked is copied, so a clone keeps the source's value of that flag.
        /// </summary>
        protected virtual void CopyFrom( AxisPropertiesItem axisPropertiesItem )
        {
            // Reads the source's private field directly, so the copy shares the same controller
            // instance.
            m_plotPropertiesController = axisPropertiesItem.m_plotPropertiesController;
            m_plotModel = axisPropertiesItem.PlotModel;

            AxisPositionGroup = axisPropertiesItem.AxisPositionGroup;
            MinScaleMode = axisPropertiesItem.MinScaleMode;
            MaxScaleMode = axisPropertiesItem.MaxScaleMode;
            MinMaxLinked = axisPropertiesItem.MinMaxLinked;
            // ToList gives the copy its own list, so adding or removing ids on one item leaves the
            // other unchanged.
            SeriesIds = axisPropertiesItem.SeriesIds.ToList();
            SeriesDimensionType = axisPropertiesItem.SeriesDimensionType;
        }

        protected void NotifyAxisPropertiesChanged()
        {
            // Does nothing when no plot model has been set.
            m_plotModel?.NotifyModelChanged();
        }

        #endregion Protected Methods
    }
}

/*
 * Keeps the X dimension type of a two-dimensional Cartesian plot, saves and loads it together with
 * the base plot state as XML, and turns zoom changes into data filter constraints. Every change of
 * X goes through SetXDimensionType: the constructor, the property, SetDimensionTypeForAxis,
 * ReadXml and disabling elapsed time all use it. That method rebuilds the axis systems while the
 * field changes, then raises the base-dimension and series-dimension notifications, refreshes
 * errors and calls the HandleXDimensionTypeChanged hook. On a zoom change, an active plot merges
 * the axis-system constraints with the speed constraints for each series Guid before notifying the
 * zoom smart loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using LantariaCommon;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Client.Plot.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <seealso cref="Cartesian3DPlotModel"/>
    public abstract class Cartesian2DPlotModel : PlotModel, ISeriesDocumentModelWithElapsedTime
    {
        /// <summary>
        /// The written layout is a Cartesian2DPlotModel element holding an XDimensionType element
        /// with an Id attribute, followed by a Base element that wraps the base plot state.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "Cartesian2DPlotModel";
        private const string XML_ELEMENT_X_DIMENSION_TYPE = "XDimensionType";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_X_DIMENSION_TYPE_ID = "Id";

        /// <summary>
        /// Starts as true, so elapsed time may be chosen as X until it is switched off.
        /// </summary>
        private bool _elapsedTimeEnabled = true;

        /// <summary>
        /// Holds the elapsed-time and time per-dimension extractors, in that order. It is used only
        /// when zoom constraints change.
        /// </summary>
        private readonly Cartesian2DAxisSystemDataConstraintsExtractor _dataConstraintsExtractor =
            new Cartesian2DAxisSystemDataConstraintsExtractor(
                new IDimensionDataConstraintExtractor[] { new ElapsedTimeDataConstraintExtractor(),
                new TimeDimensionDataConstraintExtractor() });

        private readonly Cartesian2DSpeedDataConstraintExtractor _speedDataConstraintExtractor =
            new Cartesian2DSpeedDataConstraintExtractor();

        /// <summary>
        /// Stays null until the three-argument constructor, the property or ReadXml sets it.
        /// WriteXml reads its Id, so it has to be set before saving.
        /// </summary>
        private SeriesDimensionType _xDimensionType;

        public event EventHandler<ISeriesDocumentModelWithElapsedTime, EventArgs> ElapsedTimeEnabledChanged;

        public abstract BaselineMode BaselineMode { get; set; }
        public abstract bool ApplySlowRollCompensation { get; set; }

        public SeriesDimensionType XDimensionType 
        {
            get { return _xDimensionType; }
            set { SetXDimensionType(value); }
        }

        public bool ElapsedTimeEnabled
        {
            get { return _elapsedTimeEnabled; }
            set
            {
                // Assigning the same value raises nothing and leaves X untouched.
                if (_elapsedTimeEnabled == value)
                    return;

                _elapsedTimeEnabled = value;
                // X is adjusted before ElapsedTimeEnabledChanged fires, so listeners already see
                // the final dimension.
                HandleElapsedTimeEnabledChanged();

                NotifyElapsedTimeEnabledChanged();
            }
        }

        protected Cartesian2DPlotModel(string name, 
            int dataCommandQueueCapacity) : base(name, dataCommandQueueCapacity)
        {
        }

        protected Cartesian2DPlotModel(string name, 
            int dataCommandQueueCapacity,
            SeriesDimensionType xDimensionType) : base(name, 
                dataCommandQueueCapacity) 
        {
            // A null dimension is rejected before any axis rebuild starts.
            if (xDimensionType == null)
                throw new ArgumentNullException("xDimensionType");

            SetXDimensionType(xDimensionType);
        }

        public override void HandleZoomSmartLoaderConstraintsChanged()
        {
            // An inactive plot ignores zoom changes entirely, including the base class handling.
            if (Active)
            {
                base.HandleZoomSmartLoaderConstraintsChanged();

                int width;
                int height;

                // The zoomed width and height for this plot's data category feed the axis-system
                // constraint extractor.
                SizeHelper.Instance.GetZoomedResolution(out width,
                    out height, DataCategory);

                IDictionary<Guid, ICollection<IDataFilterConstraint>> dataConstraints =
                    _dataConstraintsExtractor.ExtractConstraints(
                        ActiveAxisSystemElements,
                        width,
                        height);
               
                IDictionary<Guid, ICollection<IDataFilterConstraint>> speedConstraints =
                    _speedDataConstraintExtractor.ExtractConstraints(ActiveAxisSystemElements);

                // Speed constraints are appended to the list for the same series Guid, or to a new
                // list if that Guid has none. For example, data {A:[c1]} and speed {A:[s1],
                // B:[s2]} give {A:[c1,s1], B:[s2]}.
                foreach (var constraints in speedConstraints)
                {
                    ICollection<IDataFilterConstraint> dataConstraint;
                    if (!dataConstraints.TryGetValue(constraints.Key, out dataConstraint))
                    {
                        dataConstraint = new List<IDataFilterConstraint>();
                        dataConstraints.Add(constraints.Key, dataConstraint);
                    }

                    constraints.Value.ForEach(c => dataConstraint.Add(c));
                }

                NotifySmartLoadingFilterChanged(ZoomSmartLoader.Instance, dataConstraints);
            }
        }

        public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
        {
            // Only a group whose positions are all Cartesian X is accepted. An empty group also
            // passes this check, because All is true on an empty sequence.
            if (axisPositionGroup.AxisPositions.All(p => p.AxisId.Equals(AxisId.CartesianX)))
            {
                // Setting the current dimension again is skipped, so no rebuild happens.
                if (!Equals(XDimensionType, dimensionType))
                {
                    XDimensionType = dimensionType;
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("{0} allowed to set X dimension only!", this.Type));
            }
        }

        /// <summary>
        /// The default returns index 0 and true for every dimension. Derived models can override it
        /// to restrict this.
        /// </summary>
        public virtual bool TryGetChartPositionIndex(SeriesDimensionType seriesDimensionType, out int chartPositionIndex)
        {
            chartPositionIndex = 0;
            return true; // Indicate that the plot is compatible for any seriesDimension if possible
        }

        public override void ReadXml(XmlReader reader)
        {
            // The current node is checked before the first Read, so a reader already positioned on
            // an element is handled. Unknown elements are skipped until the reader ends.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_BASE:
                            // The first Read on the subtree reader lands on Base itself and the
                            // second moves to its first child, which is what base.ReadXml expects.
                            // Disposing the subtree reader leaves the outer reader on the end of
                            // Base.
                            using (XmlReader subTreeReader = reader.ReadSubtree())
                            {
                                subTreeReader.Read();
                                subTreeReader.Read();
                                base.ReadXml(subTreeReader);
                            }
                            break;

                        case XML_ELEMENT_X_DIMENSION_TYPE:
                            // A missing or empty Id throws. Text that is not a Guid makes the Guid
                            // constructor throw a FormatException.
                            string xDimensionTypeIdString = reader.GetAttribute(XML_ATTRIBUTE_X_DIMENSION_TYPE_ID);
                            if (string.IsNullOrEmpty(xDimensionTypeIdString))
                            {
                                throw new InvalidOperationException("Invalid project file, missing " +
                                   XML_ATTRIBUTE_X_DIMENSION_TYPE_ID + " attribute on " + XML_ELEMENT_X_DIMENSION_TYPE + " element");
                            }
                            // Loading goes through the same rebuild and notification path as an
                            // interactive change.
                            SetXDimensionType(SeriesDimensionType.GetSeriesDimensionType(
                                new Guid(xDimensionTypeIdString)));
                            break;
                    }
                }
            }
            while (reader.Read());
        }

        public override void WriteXml(XmlWriter writer)
        {
            // X is written before Base. ReadXml matches elements by name, so either order reads
            // back.
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteStartElement(XML_ELEMENT_X_DIMENSION_TYPE);
            writer.WriteAttributeString(XML_ATTRIBUTE_X_DIMENSION_TYPE_ID, _xDimensionType.Id);
            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Empty hook, called last in SetXDimensionType, after all notifications and the error
        /// refresh.
        /// </summary>
        protected virtual void HandleXDimensionTypeChanged()
        {
        }

        private void HandleElapsedTimeEnabledChanged()
        {
            // Example: with X set to ElapsedTime, switching elapsed time off sets X to Time
            // through the property and runs the full rebuild path. Any other X is kept.
            if (!ElapsedTimeEnabled && XDimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                XDimensionType = SeriesDimensionType.Time;
            }
        }

        private void SetXDimensionType(SeriesDimensionType dimensionType) 
        {
            // The static Equals copes with the null field on the first assignment.
            if (Equals(dimensionType, _xDimensionType))
                return;

            // The field assignment and the changing notification run inside the callback given to
            // RebuildAxisSystems. The changed notifications wait until it returns.
            RebuildAxisSystems(() =>
                {
                    _xDimensionType = dimensionType;
                    NotifyBaseDimensionTypeChanging();
                }
            );

            NotifyBaseDimensionTypeChanged();
            NotifySeriesDimensionTypeChanged(AxisId.CartesianX);

            // The error refresh is skipped when there is no ErrorManager.
            if (ErrorManager != null)
                ErrorManager.RefreshErrorListAndNotify(true);

            HandleXDimensionTypeChanged();
        }

        private void NotifyElapsedTimeEnabledChanged()
        {
            // Copying to a local means a handler removed after the null check is still not called
            // on null.
            var handler = ElapsedTimeEnabledChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}

/*
 * Polar plot model that keeps the angular dimension type, a trends-visible flag and an
 * origin-at-probe-location flag. Both flags are seeded from PolarPlotSettings in the constructor.
 * WriteXml stores them as attributes on the Circular2DPlotModel element, with the base state in a
 * Base child. The angular dimension changes through an axis rebuild, base-dimension and series
 * notifications and an error refresh. Toggling the origin rebuilds the axis systems and can
 * collapse the overlaid layout to a single cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using LantariaCommon;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Settings;
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class Circular2DPlotModel : PlotModel, IDataCursorOwner1BaseDimension
    {   
        private const string XML_ELEMENT_PLOT_MODEL = "Circular2DPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        
        private const string XML_ATTRIBUTE_TRENDSVISIBLE = "TrendsVisible";
        private const string XML_ATTRIBUTE_ORIGINATPROBELOCATION = "OriginAtProbeLocation";

        /// <summary>
        /// Initial values come from the polar plot settings, not from a literal default.
        /// </summary>
        private bool _trendsVisible;
        private bool _originAtProbeLocation;
        private SeriesDimensionType _angularDimensionType;

        public event EventHandler<Circular2DPlotModel, EventArgs> TrendsVisibleChanged;

        public SeriesDimensionType AngularDimensionType
        {
            get { return _angularDimensionType; }
            set { SetAngularDimensionType(value); }
        }

        /// <summary>
        /// A new array is returned on each get. Only the no-cursor and single-cursor types are
        /// offered.
        /// </summary>
        public override IEnumerable<DataCursorType> SupportedDataCursorTypes
        {
            get
            {
                return new[]
                           {
                               DataCursorType.NoDataCursor, 
                               DataCursorType.SingleDataCursor
                           };
            }
        }

        public bool TrendsVisible
        {
            get { return _trendsVisible; }
            set
            {
                // The same value raises no events.
                if (_trendsVisible == value)
                    return;

                // The model changing and changed notifications bracket both the field update and
                // the TrendsVisibleChanged event.
                NotifyModelChanging();
                _trendsVisible = value;
                NotifyTrendVisibleChanged();
                NotifyModelChanged();
            }
        }

        public bool OriginAtProbeLocation
        {
            get { return _originAtProbeLocation; }
            set
            {
                if (_originAtProbeLocation == value)
                    return;
                
                // HandleOriginAtProbeLocationChanged runs inside the bracket, so the axis rebuild
                // and layout change finish before NotifyModelChanged.
                NotifyModelChanging();
                _originAtProbeLocation = value;
                HandleOriginAtProbeLocationChanged();
                NotifyModelChanged();
            }
        }

        protected Circular2DPlotModel(string name,
            int dataCommandQueueCapacity) : base(name,
                dataCommandQueueCapacity)
        {
            _trendsVisible = LantariaSingletonSettingsBase<PolarPlotSettings>.Instance.DisplayTrends;
            _originAtProbeLocation = LantariaSingletonSettingsBase<PolarPlotSettings>.Instance.OriginProbeLocation;
        }

        public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
        {
            // Only a group whose positions are all polar angle is accepted. An empty group also
            // passes, because All is true on an empty sequence.
            if (axisPositionGroup.AxisPositions.All(p => p.AxisId.Equals(AxisId.PolarAngle)))
            {
                if (!Equals(AngularDimensionType, dimensionType))
                {
                    AngularDimensionType = dimensionType;
                }
            }
            else
            {
                throw new InvalidOperationException("only AxisType Angular supported in " + GetType().Name);
            }
        }

        private void SetAngularDimensionType(SeriesDimensionType dimensionType)
        {
            // The static Equals copes with a null current value on the first assignment.
            if (Equals(dimensionType, _angularDimensionType))
                return;
 
            // The field and the changing notification are updated inside the rebuild callback. The
            // changed notifications follow after it returns.
            RebuildAxisSystems(() =>
            {
                _angularDimensionType = dimensionType;
                NotifyBaseDimensionTypeChanging();
            });
            
            NotifyBaseDimensionTypeChanged();
            NotifySeriesDimensionTypeChanged(AxisId.PolarAngle);
            if (ErrorManager != null)
                ErrorManager.RefreshErrorListAndNotify(true);
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            // bool.ToString writes "True" or "False", which bool.Parse in ReadXml accepts.
            writer.WriteAttributeString(XML_ATTRIBUTE_TRENDSVISIBLE, _trendsVisible.ToString());
            writer.WriteAttributeString<bool>(XML_ATTRIBUTE_ORIGINATPROBELOCATION, _originAtProbeLocation);

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        // A missing or empty attribute keeps the settings default. Any other text
                        // makes bool.Parse throw a FormatException.
                        case XML_ELEMENT_PLOT_MODEL:
                            string trendsVisibleString = reader.GetAttribute(XML_ATTRIBUTE_TRENDSVISIBLE);
                            if (!string.IsNullOrEmpty(trendsVisibleString))
                            {
                                // The field is written directly, so no events fire. The origin
                                // flag below goes through its property, so a change triggers the
                                // rebuild, layout and error refresh.
                                _trendsVisible = bool.Parse(trendsVisibleString);
                            }
                            string originAtProbeLocationString = reader.GetAttribute(XML_ATTRIBUTE_ORIGINATPROBELOCATION);
                            if (!string.IsNullOrEmpty(originAtProbeLocationString))
                            {
                                OriginAtProbeLocation = bool.Parse(originAtProbeLocationString);
                            }
                            break;
                        case XML_ELEMENT_BASE:
                            // Two Reads move from the Base element to its first child before the
                            // base class parses it.
                            using (XmlReader subTreeReader = reader.ReadSubtree())
                            {
                                subTreeReader.Read();
                                subTreeReader.Read();
                                base.ReadXml(subTreeReader);
                            }
                            break;
                    }
                }
            }
            while (reader.Read());
        }

        private void NotifyTrendVisibleChanged()
        {
            var handler = TrendsVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
        
        private void HandleOriginAtProbeLocationChanged()
        {
            // The empty callback rebuilds the axis systems without changing any field.
            RebuildAxisSystems(() => { });

            // Example: if exactly one overlaid element exists for the current YAxisMode, the
            // layout becomes 1 column by 1 row. With two or more elements the layout is left
            // unchanged.
            if (OverlaidAxisSystemElements[YAxisMode].Count() == 1)
            {
                OverlaidModeProperties.ColumnCount = 1;
                OverlaidModeProperties.RowsPerPage = 1;

            }
            ErrorManager.RefreshErrorListAndNotify(true);
        }
    }
}

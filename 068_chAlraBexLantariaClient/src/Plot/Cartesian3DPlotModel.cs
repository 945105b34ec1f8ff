/*
 * Keeps the X and Z dimension types of a three-dimensional Cartesian plot, saves and loads them
 * with the base plot state as XML, and builds zoom filter constraints. Each setter rebuilds the
 * axis systems, with the field update and the abstract Changing hook running inside the rebuild
 * callback. It then calls the Changed hook, notifies the series dimension for that axis and
 * refreshes errors. Derived models supply the second base dimension, the cursor sync and
 * horizontal dimensions, and the four hooks. The BaseDimensionType2 events fire only when derived
 * code calls the protected Notify methods.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using LantariaCommon;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <seealso cref="Cartesian2DPlotModel"/>
    public abstract class Cartesian3DPlotModel : PlotModel, IDataCursorOwner2BaseDimensions
    {
        /// <summary>
        /// The written layout is Cartesian3DPlotModel holding XDimensionType, then ZDimensionType,
        /// then Base.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "Cartesian3DPlotModel";
        private const string XML_ELEMENT_XDIMENSIONTYPE = "XDimensionType";
        private const string XML_ELEMENT_ZDIMENSIONTYPE = "ZDimensionType";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_XDIMENSIONTYPE_ID = "Id";
        /// <summary>
        /// Both attributes are named Id. They are told apart only by the element that carries them.
        /// </summary>
        private const string XML_ATTRIBUTE_ZDIMENSIONTYPE_ID = "Id";

        /// <summary>
        /// Only the time-dimension extractor is supplied here.
        /// </summary>
        private readonly Cartesian3DAxisSystemDataConstraintsExtractor _dataConstraintsExtractor =
            new Cartesian3DAxisSystemDataConstraintsExtractor(new IDimensionDataConstraintExtractor[] { new TimeDimensionDataConstraintExtractor() });
        /// <summary>
        /// Both fields stay null until set. WriteXml reads their Id values.
        /// </summary>
        private SeriesDimensionType _xDimensionType;
        private SeriesDimensionType _zDimensionType;

        public abstract SeriesDimensionType BaseDimensionType2 { get; }

        public abstract SeriesDimensionType CursorSyncSeriesDimensionType2 { get; }

        public abstract SeriesDimensionType HorizontalDimension { get; }
        public abstract bool IsHorizontalDimensionOnIndex1 { get; }

        /// <summary>
        /// Called inside the rebuild callback, after the new value is already stored in the field.
        /// </summary>
        protected abstract void HandleXDimensionTypeChanging();
        protected abstract void HandleZDimensionTypeChanging();

        /// <summary>
        /// Called after RebuildAxisSystems returns, before the series dimension notification.
        /// </summary>
        protected abstract void HandleXDimensionTypeChanged();
        protected abstract void HandleZDimensionTypeChanged();

        public event EventHandler<PlotModel, EventArgs> BaseDimensionType2Changing;
        public event EventHandler<PlotModel, EventArgs> BaseDimensionType2Changed;

        public SeriesDimensionType XDimensionType 
        {
            get { return _xDimensionType; }
            set { SetXDimensionType(value); }
        } 
        
        public SeriesDimensionType ZDimensionType
        {
            get { return _zDimensionType; }
            set { SetZDimensionType(value); }
        }

        /// <summary>
        /// Defaults to false; derived models may override it.
        /// </summary>
        public virtual bool SnapToPointOnIndex2
        {
            get { return false; }
        }

        protected Cartesian3DPlotModel(string name, 
            int dataCommandQueueCapacity) : base(name, dataCommandQueueCapacity)
        {
        }

        protected Cartesian3DPlotModel(string name, 
            int dataCommandQueueCapacity,
            SeriesDimensionType xDimensionType,
            SeriesDimensionType zDimensionType) : base(name, dataCommandQueueCapacity) 
        {
            // Both arguments are checked before either setter runs, so a null Z cannot leave X
            // already applied.
            if (xDimensionType == null)
                throw new ArgumentNullException("xDimensionType");

            if (zDimensionType == null)
                throw new ArgumentNullException("zDimensionType");

            // X is applied before Z, and each triggers its own axis rebuild.
            SetXDimensionType(xDimensionType);
            SetZDimensionType(zDimensionType);
        }

        public override void HandleZoomSmartLoaderConstraintsChanged()
        {
            // An inactive plot ignores zoom changes, including the base class handling.
            if (Active)
            {
                base.HandleZoomSmartLoaderConstraintsChanged();

                int width;
                int height;

                SizeHelper.Instance.GetZoomedResolution(out width,
                    out height, DataCategory);

                // This extractor is given the width and BaseDimensionType2, not a height.
                IDictionary<Guid, ICollection<IDataFilterConstraint>> constraints =
                    _dataConstraintsExtractor.ExtractConstraints(
                        ActiveAxisSystemElements,
                        width,
                        BaseDimensionType2);

                NotifySmartLoadingFilterChanged(ZoomSmartLoader.Instance, constraints);
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            // Elements are matched by name in any order. Everything else is skipped until the
            // reader ends.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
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

                        case XML_ELEMENT_XDIMENSIONTYPE:
                            string xDimensionTypeIDString = reader.GetAttribute(XML_ATTRIBUTE_XDIMENSIONTYPE_ID);
                            // A missing or empty Id throws. An Id that is not a Guid throws from
                            // the Guid constructor.
                            if (string.IsNullOrEmpty(xDimensionTypeIDString))
                            {
                                throw new InvalidOperationException("missing id for x dimension");
                            }
                            // Loading uses the same setter, so it rebuilds and notifies just like
                            // an interactive change.
                            SetXDimensionType(SeriesDimensionType.GetSeriesDimensionType(
                                new Guid(xDimensionTypeIDString)));
                            break;

                        case XML_ELEMENT_ZDIMENSIONTYPE:
                            string zDimensionTypeIDString = reader.GetAttribute(XML_ATTRIBUTE_ZDIMENSIONTYPE_ID);
                            if (string.IsNullOrEmpty(zDimensionTypeIDString))
                            {
                                throw new InvalidOperationException("missing id for z dimension");
                            }
                            SetZDimensionType(SeriesDimensionType.GetSeriesDimensionType(
                                new Guid(zDimensionTypeIDString)));
                            break;
                    }
                }
            }
            while (reader.Read());
        }

        public override void WriteXml(XmlWriter writer)
        {
            // X and Z are written before Base. Reading does not depend on this order.
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteStartElement(XML_ELEMENT_XDIMENSIONTYPE);
            writer.WriteAttributeString(XML_ATTRIBUTE_XDIMENSIONTYPE_ID, _xDimensionType.Id);
            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_ZDIMENSIONTYPE);
            writer.WriteAttributeString(XML_ATTRIBUTE_ZDIMENSIONTYPE_ID, _zDimensionType.Id);
            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();  // XML_ELEMENT_PLOT_MODEL
        }

        /// <summary>
        /// Protected, so only derived models decide when the second base dimension is announced.
        /// </summary>
        protected void NotifyBaseDimensionType2Changing()
        {
            var handler = BaseDimensionType2Changing;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected void NotifyBaseDimensionType2Changed()
        {
            var handler = BaseDimensionType2Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void SetXDimensionType(SeriesDimensionType dimensionType)
        {
            // The instance Equals call needs a non-null argument. The four-argument constructor
            // checks for that.
            if (dimensionType.Equals(_xDimensionType))
                return;

            // The field and the Changing hook are updated inside the rebuild callback.
            RebuildAxisSystems(() =>
                {
                    _xDimensionType = dimensionType;
                    HandleXDimensionTypeChanging();
                });

            // The Changed hook runs only after the axis systems are rebuilt.
            HandleXDimensionTypeChanged();
            NotifySeriesDimensionTypeChanged(AxisId.CartesianX);
            // The error refresh is skipped when there is no ErrorManager.
            if (ErrorManager != null)
                ErrorManager.RefreshErrorListAndNotify(true);
        }

        private void SetZDimensionType(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(_zDimensionType))
                return;

            // Same sequence as for X, applied to the Z field and hooks.
            RebuildAxisSystems(() =>
            {
                _zDimensionType = dimensionType;
                HandleZDimensionTypeChanging();
            });

            HandleZDimensionTypeChanged();

            // Listeners are told that the Z axis changed, as opposed to X in SetXDimensionType.
            NotifySeriesDimensionTypeChanged(AxisId.CartesianZ);
            if (ErrorManager != null)
                ErrorManager.RefreshErrorListAndNotify(true);
        }
    }
}

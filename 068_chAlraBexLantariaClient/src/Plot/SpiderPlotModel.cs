/*
 * Models a spider plot on top of SingleDataPlotModel. It registers three axis position groups
 * (amplitude, phase and frequency), each holding one SpiderValue position with FDR disallowed. It
 * gathers SingleData from every SpiderAxisSystem, sets default scaling on spider value axes, and
 * picks an axis system manager by display mode. The base XML is wrapped in two extra elements. The
 * parameterless constructor keeps the fixed group ids from Constant and leaves Initialize to
 * ReadXml. The named constructor creates fresh ids, initializes, and takes its visibility defaults
 * from the SpiderPlotSettings singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Settings;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Spider Plot
    /// </summary>
    public sealed class SpiderPlotModel : SingleDataPlotModel
    {
        #region Constants
        
        /// <summary>
        /// WriteXml nests base output as SpiderPlotModel then Base. ReadXml matches only the outer
        /// name and steps over Base by position.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "SpiderPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        
        #endregion

        #region Private readonly fields
        
        /// <summary>
        /// These initializer ids stay in effect for the parameterless constructor. The named
        /// constructor replaces them, and HasCustomAutoScaleManager compares group ids against
        /// whichever set the instance holds.
        /// </summary>
        readonly Guid m_spiderAmplitudeAxisGroupId = new Guid(Constant.PlotSpiderAmplitudeAxisGroupId);
        readonly Guid m_spiderPhaseAxisGroupId = new Guid(Constant.PlotSpiderPhaseAxisGroupId);
        readonly Guid m_spiderFrequencyAxisGroupId = new Guid(Constant.PlotSpiderFrequencyAxisGroupId);

        #endregion
        
        #region Construction and destruction

        /// <summary>
        /// Initialize is not called here. ReadXml calls it once the loaded axes are resolved.
        /// </summary>
        public SpiderPlotModel()
            : base(Resources.DocumentType_SpiderPlot)
        {
            RegisterErrorManagerEvents();
            InitializeAxisPositionGroups();
        }

        public SpiderPlotModel(string name)
            : base(name)
        {
            // The new ids must be assigned before InitializeAxisPositionGroups, so that the
            // registered groups carry these values rather than the initializer ones.
            m_spiderAmplitudeAxisGroupId = new Guid(Guid.NewGuid().ToString());
            m_spiderPhaseAxisGroupId = new Guid(Guid.NewGuid().ToString());
            m_spiderFrequencyAxisGroupId = new Guid(Guid.NewGuid().ToString());

            InitializeAxisPositionGroups();
            RegisterErrorManagerEvents();
            Initialize();
            // The display flags come from the shared SpiderPlotSettings singleton, so every newly
            // named plot starts with the current user defaults.
            AmplitudeIsVisible = LantariaSingletonSettingsBase<SpiderPlotSettings>.Instance.DisplayAmplitude;
            PhaseIsVisible = LantariaSingletonSettingsBase<SpiderPlotSettings>.Instance.DisplayPhase;
            FrequencyIsVisible = LantariaSingletonSettingsBase<SpiderPlotSettings>.Instance.DisplayFrequency;
            ShowLabels = LantariaSingletonSettingsBase<SpiderPlotSettings>.Instance.DisplayLabels;
            ShowAxisTitles = LantariaSingletonSettingsBase<SpiderPlotSettings>.Instance.ShowAxisTitles;
        }

        #endregion

        #region Public Properties

        public override IDocumentType Type
        {
            get { return StandardDocumentTypeProvider.SpiderPlotType; }
        }
        
        public override IEnumerable<SingleData> AllSingleData
        {
            get
            {
                // Flattens elements into their SpiderAxisSystems and then into their SingleData.
                // OfType skips any other axis system type. For example, two elements each with one
                // spider system of three entries yield six items. ToArray returns a snapshot that
                // later list changes do not alter.
                return
                    (from e in AllAxisSystemElements
                     from a in e.AxisSystems.OfType<SpiderAxisSystem>()
                     from s in a.SingleDataList
                     select s).ToArray();
            }
        }
        
        public override IEnumerable<SingleData> ActiveSingleData
        {
            get
            {
                // Same flattening as AllSingleData, limited to the active axis system elements.
                return
                    (from e in ActiveAxisSystemElements
                     from a in e.AxisSystems.OfType<SpiderAxisSystem>()
                     from s in a.SingleDataList
                     select s).ToArray();
            }
        }
        
        public override IEnumerable<PlotDisplayMode> SupportedDisplayModes
        {
            get { return new List<PlotDisplayMode> { PlotDisplayMode.Overlaid }; }
        }

        public override SeriesDimensionType CursorSyncSeriesDimensionType
        {
            // No series dimension type is given for cursor synchronization.
            get { return null; }
        }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Non-value axes are left untouched. The three spider positions are tested before
        /// AllowFdr. Their groups are registered with allowFdr false, so without this order they
        /// would fall into the Auto branch.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis)
        {
            // Return if we don't have a value axis..
            var valueAxis = axis as ValueAxis;
            if (valueAxis == null) return;


            // Set default scale modes for our spider ValueAxis
            if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.SpiderValue, SubAreaComponentType.SingleDataAmplitude)))
            {
                valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                // If QuantityAsFdr is true, values show as Fsd; otherwise they show in engineering
                // units.
                valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            }

            else if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.SpiderValue, SubAreaComponentType.SingleDataPhase)))
            {
                valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            }

            else if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.SpiderValue, SubAreaComponentType.SingleDataFrequency)))
            {
                valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            }
            
            // Auto scale for value axes that don't allow FDR
            else if (!axis.AxisPositionGroup.AllowFdr)
            {
                valueAxis.MinScaleMode = ScaleMode.Auto;
                valueAxis.MaxScaleMode = ScaleMode.Auto;
            }
        }
        
        #endregion

        #region IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            // Scans every node of the reader and loads only the SpiderPlotModel element. When the
            // subtree reader is disposed, the outer reader sits on that element's end, and the
            // loop reads on to the end of input.
            do
            {
                if ((reader.NodeType == XmlNodeType.Element) && reader.LocalName.Equals(XML_ELEMENT_PLOT_MODEL))
                {
                    using (XmlReader subTreeReader = reader.ReadSubtree())
                    {
                        // The first Read moves onto the SpiderPlotModel element itself. The second
                        // moves to the next node, expected to be the Base element that WriteXml
                        // emits, where base.ReadXml starts.
                        subTreeReader.Read();
                        subTreeReader.Read();
                        base.ReadXml(subTreeReader);
                    }
                }
            } 
            while (reader.Read());

            // Axes are resolved on every axis system in all elements before Initialize runs.
            AllAxisSystemElements.SelectMany(e => e.AxisSystems).ForEach(a => a.ResolveAxes());
            Initialize();
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            // Ends the elements in reverse order, Base first, so the nesting matches what ReadXml
            // expects.
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion

        #region Protected Methods
        
        /// <summary>
        /// Returns true only for the three spider group ids of this instance. Any other group,
        /// including those registered elsewhere, gets false.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
        {
            var autoScale = false;
            
            if (axisPositionGroup.Id == m_spiderAmplitudeAxisGroupId ||
                axisPositionGroup.Id == m_spiderPhaseAxisGroupId ||
                axisPositionGroup.Id == m_spiderFrequencyAxisGroupId)
            {
                autoScale = true;
            }

            return autoScale;
        }

        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
        {
            // Overlaid builds a SingleValueSpiderPlotModel bound to this model, and Separated
            // builds a SpiderPreviewPlotModel. Any other mode falls through to the exception, even
            // though SupportedDisplayModes lists only Overlaid.
            switch (displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return new SingleValueSpiderPlotModel(this);

                case PlotDisplayMode.Separated:
                    return new SpiderPreviewPlotModel();
            }

            throw new NotSupportedException($"Unsupported display mode {DisplayMode}");
        }
        
        #endregion

        #region Privates Methods

        /// <summary>
        /// Each group pairs a single SpiderValue axis with one component type.
        /// ApplyDefaultAxisSettings later finds the matching group by checking for that pair. Both
        /// constructors call this method, and the named one calls it after the ids are replaced.
        /// </summary>
        private void InitializeAxisPositionGroups()
        {
            // Spider Amplitude Axis position group
            RegisterAxisPositionGroup(new AxisPositionGroup(
                this.m_spiderAmplitudeAxisGroupId,
                new[]
                {
                    new AxisPosition(AxisId.SpiderValue, SubAreaComponentType.SingleDataAmplitude),
                },
                allowFdr: false));

            // Spider Phase  Axis position group
            RegisterAxisPositionGroup(new AxisPositionGroup(
                this.m_spiderPhaseAxisGroupId,
                new[]
                {
                    new AxisPosition(AxisId.SpiderValue, SubAreaComponentType.SingleDataPhase),
                },
                allowFdr: false));

            // Spider Frequency axis position group
            RegisterAxisPositionGroup(new AxisPositionGroup(
                this.m_spiderFrequencyAxisGroupId,
                new[]
                {
                    new AxisPosition(AxisId.SpiderValue, SubAreaComponentType.SingleDataFrequency),
                },
                allowFdr: false));
        }
        #endregion
    }
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Concrete class defining one second spectral data aggregation.
    /// </summary>
    public class XmcOneSecondSpectralDataAggregationProcessingBlock
        : XmcProcessingBlock, IXmcFrequencyDomainProcessingBlock, IMultiPoint
    {
        private MachineryConfigurationNode _associatedMachineryNode;
        private string _pointName;

        /// <summary>
        /// Persisted element definition of this processing block.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcOneSecondSpectralDataAggregationProcessingBlock> PersistanceDefinition;

        #region IXmcProcessingBlock

        /// <summary>
        /// Node type.
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcOneSecondSpectralDataAggregationProcessingBlock; }
        }

        /// <summary>
        /// Gets this element's persisted element definition.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Dynamic processing block.
        /// </summary>
        public XmcDynamicProcessingBlock DynamicProcessingBlock
        {
            get { return GetValue<XmcDynamicProcessingBlock>(nameof(DynamicProcessingBlock)); }
            set { SetValue(value, nameof(DynamicProcessingBlock)); }
        }

        /// <summary>
        /// Principal entity when the processing block does not have any extraction.
        /// </summary>
        public XmcOneSecondSpectralDataAggregationSpectrumDataEntity PrincipalSpectrum
        {
            get { return GetValue<XmcOneSecondSpectralDataAggregationSpectrumDataEntity>(nameof(PrincipalSpectrum)); }
            private set { SetValue(value, nameof(PrincipalSpectrum)); }
        }

        /// <summary>
        /// Gets the processing block type.
        /// </summary>
        public override XmcProcessingBlockType ProcessingBlockType
        {
            get { return XmcProcessingBlockType.Dynamic; }
        }

        /// <summary>
        /// Gets the current check state by examining all contained <see cref="DataEntity"/> check states.
        /// </summary>
        public override CheckState CheckState
        {
            get
            {
                if (base.CheckState == CheckState.PartCheck)
                {
                    return CheckState.PartCheck;
                }

                var someUnchecked = (base.CheckState == CheckState.NotChecked);
                var allIndeterminate = (base.CheckState == CheckState.Checked);

                foreach (var entity in GetEntities<DataEntity>().Values)
                {
                    // One entity is active: base CheckState is Actve
                    if (entity.CheckState == CheckState.PartCheck)
                    {
                        return CheckState.PartCheck;
                    }

                    someUnchecked |= (entity.CheckState == CheckState.NotChecked);
                    allIndeterminate |= (entity.CheckState == CheckState.Checked);
                }

                if (!allIndeterminate)
                {
                    // All of them are checked: base and all entities are indeterminate 
                    return CheckState.Checked;
                }

                if (!someUnchecked)
                {
                    // All the entities are unchecked: send only unchecked
                    return CheckState.NotChecked;
                }

                // other combinations: the base CheckState is Active
                return CheckState.PartCheck;
            }
        }

        /// <summary>
        /// Gets the current activation state by applying the algorithm catering for combined <see cref="IConfigurationNode"/>s.
        /// </summary>
        public override ActivationState ActivationState
        {
            // The activation state combines this block's own disabled flag with the linked dynamic
            // block and the parent.
            get { return DetermineActivationState(IsDisabled, DynamicProcessingBlock, Parent); }
        }

        /// <summary>
        /// Gets the input point.
        /// </summary>
        public override IPoint Point
        {
            get { return DynamicProcessingBlock?.InputChannel; }
        }

        /// <summary>
        /// Gets the Electrical PhysicalQuantity.
        /// </summary>
        public override PhysicalQuantity ElectricalPhysicalQuantity
        {
            get { return DynamicProcessingBlock?.ElectricalPhysicalQuantity; }
        }

        /// <summary>
        /// Gets the name suggestion based on the channel number.
        /// </summary>
        public override string AutoUserId
        {
            get
            {
                var nameBuilder = new StringBuilder(RPCVersion.ProcessingBlockNameSuggestion);
                if (DynamicProcessingBlock?.InputChannel == null)
                {
                    // no need to append a space when there is no dynamic input channel
                    nameBuilder.Append(string.Empty);
                }
                else
                {
                    // The input id is zero-based and shown one-based with two digits. For example,
                    // InputId 2 gives "03".
                    nameBuilder.Append((DynamicProcessingBlock.InputChannel.InputId + 1).ToString("00"));

                    // All one-second aggregation blocks on the card that read the same input
                    // channel, ordered by SortIndex. A block's position in this list decides its
                    // suffix, so changing SortIndex can rename blocks that have no user-set name.
                    var sameInputProcessingBlocks = Card.ProcessingBlocks.OfType<XmcOneSecondSpectralDataAggregationProcessingBlock>()
                        .Where(pb => pb.DynamicProcessingBlock?.InputChannel != null
                                     && pb.DynamicProcessingBlock.InputChannel.InputId ==
                                     DynamicProcessingBlock.InputChannel.InputId)
                        .OrderBy(pb => pb.SortIndex)
                        .ToList();

                    // The suffix is added only when the input is shared. A single block on input 2
                    // stays "...03". With three blocks on that input, each gets a distinct suffix
                    // from AutoNaming for index 0, 1 or 2 out of 3.
                    if (sameInputProcessingBlocks.Count > 1)
                    {
                        nameBuilder.Append(
                            AutoNaming.GetIndexToChars(sameInputProcessingBlocks.IndexOf(this),
                                                       sameInputProcessingBlocks.Count));
                    }
                }

                return nameBuilder.ToString();
            }
        }

        /// <summary>
        /// Sampling settings.
        /// </summary>
        public XmcSamplingSettings SamplingSettings
        {
            get { return DynamicProcessingBlock?.SamplingSettings; }
        }

        /// <summary>
        /// Speed reference.
        /// </summary>
        public XmcMachineScalarDataEntity SpeedReference
        {
            get { return DynamicProcessingBlock?.SpeedReference; }
        }
        #endregion

        #region IPoint

        /// <summary>
        /// Gets the point type.
        /// </summary>
        PointType IPoint.PointType
        {
            get { return PointType.SinglePoint; }
        }

        /// <summary>
        /// Point name.
        /// </summary>
        public string PointName
        {
            get
            {
                // Falls back to Name and caches it on first read. After that, a later change to
                // Name is no longer reflected unless PointName is cleared to null or empty again.
                if (string.IsNullOrEmpty(_pointName))
                {
                    _pointName = Name;
                }

                return _pointName;
            }
            set { _pointName = value; }
        }

        /// <summary>
        /// The list of single points this multipoint contains.
        /// </summary>
        IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
        {
            // There is at most one single point: the dynamic block's input channel. The list is
            // empty when no dynamic block or no channel is linked.
            get { return DynamicProcessingBlock?.InputChannel == null ? Array.Empty<ISinglePoint>() : new XmcDynamicInputChannel[] { DynamicProcessingBlock.InputChannel }; }
        }
        #endregion

        #region IPointContainer

        /// <summary>
        /// Associated machinery node.
        /// </summary>
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get { return _associatedMachineryNode; }
            set
            {
                // The early return stops an assignment of the same node from removing this block
                // from its Points and adding it again.
                if (_associatedMachineryNode == value)
                {
                    return;
                }

                // First dissociate
                if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
                {
                    _associatedMachineryNode.Points.Remove(this);
                }

                _associatedMachineryNode = value;

                // If non null, associate
                if (value != null && !value.Points.Contains(this))
                {
                    value.Points.Add(this);
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// This event is triggered when the SinglePoint list of the XmcOneSecondSpectralDataAggregationProcessingBlock changes.
        /// </summary>
        public event EventHandler SinglePointsChanged;

        #endregion


        #region IXmcFrequencyDomainProcessingBlock
        /// <summary>
        /// Gets the resolution.
        /// </summary>
        int IXmcFrequencyDomainProcessingBlock.Resolution
        {
            // With no dynamic block linked, the resolution reads as 0 rather than throwing.
            get { return ((IXmcFrequencyDomainProcessingBlock)DynamicProcessingBlock)?.Resolution ?? 0; }
        }

        /// <summary>
        /// Gets the sampling setting.
        /// </summary>
        XmcSamplingSettings IXmcFrequencyDomainProcessingBlock.SamplingSettings
        {
            get { return DynamicProcessingBlock?.SamplingSettings; }
        }

        /// <summary>
        /// Card of this FrequecnyDomainProcessingBlock.
        /// </summary>
        IXmcCard IXmcFrequencyDomainProcessingBlock.Card
        {
            get { return DynamicProcessingBlock?.Card; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Creates the persisted element definition.
        /// </summary>
        static XmcOneSecondSpectralDataAggregationProcessingBlock()
        {
            var elementName = nameof(XmcOneSecondSpectralDataAggregationProcessingBlock);
            var propertyDefinitions = new IPropertyDefinition<XmcOneSecondSpectralDataAggregationProcessingBlock>[]
            {
                new ObjectDefinition<XmcOneSecondSpectralDataAggregationProcessingBlock, XmcDynamicProcessingBlock>(
                    nameof(DynamicProcessingBlock),
                    pb => pb.DynamicProcessingBlock,
                    (pb, value) => pb.DynamicProcessingBlock = value,
                    false),
                new ObjectDefinition<XmcOneSecondSpectralDataAggregationProcessingBlock, XmcOneSecondSpectralDataAggregationSpectrumDataEntity>(
                    nameof(PrincipalSpectrum),
                    pb => pb.PrincipalSpectrum,
                    (pb, value) => pb.PrincipalSpectrum = value,
                    true),
                new ObjectDefinition<XmcOneSecondSpectralDataAggregationProcessingBlock, string>(
                    nameof(PointName),
                    pb => pb.PointName,
                    (pb, value) => pb.PointName = value,
                    true)
            };

            // The base processing block definition is passed along with this type's own three
            // properties, and loading goes through the private Guid constructor so the persisted
            // id is kept.
            PersistanceDefinition = new PersistedElementDefinition<XmcOneSecondSpectralDataAggregationProcessingBlock>(
                elementName,
                propertyDefinitions,
                id => new XmcOneSecondSpectralDataAggregationProcessingBlock(id),
                XmcProcessingBlock.PersistanceDefinition,
                null);
        }

        /// <summary>
        /// Creates an unnamed unique dynamic component/> object.
        /// </summary>
        public XmcOneSecondSpectralDataAggregationProcessingBlock()
        {
            // New blocks always start with a principal spectrum, so GetEntities and GetChildren
            // find it before any extraction exists.
            PrincipalSpectrum = new XmcOneSecondSpectralDataAggregationSpectrumDataEntity { Name = RPCVersion.PrincipalSpectrumNameSuggestion };
        }

        /// <summary>
        /// Used only by the persistence factory. Unlike the public constructor it creates no
        /// principal spectrum; the persisted one is assigned afterwards through the property
        /// definition.
        /// </summary>
        private XmcOneSecondSpectralDataAggregationProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Gets a name.
        /// </summary>
        /// <param name="configurationView">
        /// Specifies whether the returned object name will be visible in hardware
        /// or user view.
        /// </param>
        public override string GetName(ConfigurationView configurationView)
        {
            // Every view except Hardware shows the point name; the Hardware view shows the node
            // Name.
            if (!configurationView.Equals(ConfigurationView.Hardware))
            {
                return PointName;
            }

            return Name;
        }

        /// <summary>
        /// Get FullScaleDisplayValue according to measurement mode.
        /// </summary>
        /// <param name="measurementMode">Measurement mode.</param>
        /// <returns>
        /// - Acceleration Pk for VelocityRms measurement mode.
        /// - Displacement value Pk-Pk for any other measurement mode.
        /// </returns>
        PhysicalValue IXmcFrequencyDomainProcessingBlock.GetAmplitudeMaxFullDisplayValue(XmcMeasurementMode measurementMode)
        {
            return ((IXmcFrequencyDomainProcessingBlock) DynamicProcessingBlock)
                ?.GetAmplitudeMaxFullDisplayValue(measurementMode);
        }

        PhysicalQuantity IXmcFrequencyDomainProcessingBlock.GetFrequencyDomainPhysicalQuantity(XmcMeasurementMode measurementMode)
        {
            return ((IXmcFrequencyDomainProcessingBlock)DynamicProcessingBlock)?.GetFrequencyDomainPhysicalQuantity(measurementMode);
        }


        /// <summary>
        /// Removes all references, following the hierarchy, to objectToRemove.
        /// </summary>
        /// <param name="objToRemove">Object to remove.</param>
        /// <param name="modifiedObjects">List of objects that have been modified by 
        /// removing the references to objToRemove.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Set when any of the three references below is cleared, so this block is added to
            // modifiedObjects at most once, even if several references match.
            var referenceRemoved = false;
            var dynamicProcessingBlock = objToRemove as XmcDynamicProcessingBlock;
            if (dynamicProcessingBlock != null && DynamicProcessingBlock != null &&
                DynamicProcessingBlock == dynamicProcessingBlock)
            {
                DynamicProcessingBlock = null;
                referenceRemoved = true;
            }

            var spectrum = objToRemove as XmcOneSecondSpectralDataAggregationSpectrumDataEntity;
            if (spectrum != null && PrincipalSpectrum != null &&
                PrincipalSpectrum == spectrum)
            {
                PrincipalSpectrum = null;
                referenceRemoved = true;
            }

            var machineryNode = objToRemove as MachineryConfigurationNode;
            if (machineryNode != null && AssociatedMachineryNode != null)
            {
                // The machinery node is matched by Id rather than by reference, so a different
                // instance that stands for the same node still clears the association. Clearing
                // goes through the property setter, which also removes this block from the node's
                // Points.
                if (machineryNode.Id.Equals(AssociatedMachineryNode.Id))
                {
                    AssociatedMachineryNode = null;
                    referenceRemoved = true;
                }
            }

            if (referenceRemoved && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base class runs after this type's own references are cleared, for every object,
            // including ones that matched nothing here.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// This method retrieves all persisted values for this element and its descendants.
        /// </summary>
        /// <param name="entities">This dictionary is filled with all values this element and all
        /// its descendants.</param>
        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            // Only the principal spectrum and the extractions' entities are collected; the base
            // implementation is not called. Dictionary.Add throws if an id is already present, so
            // callers must pass a dictionary that does not yet hold these entities.
            var atEntity = PrincipalSpectrum as TEntityType;
            if (atEntity != null)
            {
                entities.Add(PrincipalSpectrum.Id, atEntity);
            }

            foreach (var extraction in Extractions)
            {
                extraction.GetEntities(entities);
            }
        }

        /// <summary>
        /// This block never accepts a machinery association through IPoint, whatever node is
        /// offered.
        /// </summary>
        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return false;
        }

        /// <summary>
        /// Returns the contextual name dictionary.
        /// </summary>
        /// <returns>
        /// Contextual name dictionary.
        /// </returns>
        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return new Dictionary<ContextualPointName, ISinglePoint>
                       {
                           {
                               XmcConfigurationNodeTypeProvider
                               .DynamicProcessingBlockContextualPointName,
                               DynamicProcessingBlock.InputChannel
                           }
                       };
        }

        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
        {
            // Routed to the base collection, which includes the principal spectrum and the
            // extraction entities gathered by the override above.
            return base.GetEntities<TEntity>();
        }


        /// <summary>
        /// This will call OnModified as needed.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(
            string propertyName,
            T previousValue,
            T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                // The single points are derived from the dynamic block's input channel, so
                // swapping the dynamic block changes them and listeners have to be told.
                case nameof(DynamicProcessingBlock):
                    SinglePointsChanged?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Gets all children.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Children are listed as base children, then the principal spectrum if present, then
            // the frequency-domain extractions. Extractions of any other type are not listed as
            // children.
            base.GetChildren(children);

            if (PrincipalSpectrum != null)
            {
                children.Add(PrincipalSpectrum);
            }

            children.AddRange(Extractions.OfType<XmcFrequencyDomainExtraction>());
        }


        /// <summary>
        /// Copies values from a given container.
        /// </summary>
        /// <param name="sourceNode">The container to copy the values from.</param>
        /// <param name="cloneManager"></param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var processingBlock = sourceNode as XmcOneSecondSpectralDataAggregationProcessingBlock;
            if (processingBlock != null)
            {
                // The point name is copied as stored, so a copy shows the same user name as its
                // source.
                PointName = processingBlock.PointName;

                if (processingBlock.PrincipalSpectrum != null)
                {
                    // The spectrum is taken from the clone manager rather than shared, so the copy
                    // owns its own entity instance.
                    PrincipalSpectrum =
                        cloneManager
                           .GetClone<XmcOneSecondSpectralDataAggregationSpectrumDataEntity>(processingBlock
                                                                                               .PrincipalSpectrum);
                }

                // The dynamic block link is cloned only when the copy was not started from a
                // processing block. When a processing block is the origin, the link is not set
                // here and keeps whatever value the new block already has.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock)
                    && processingBlock.DynamicProcessingBlock != null)
                {
                    DynamicProcessingBlock = cloneManager.GetClone<XmcDynamicProcessingBlock>(processingBlock.DynamicProcessingBlock);
                }
            }
        }

        /// <summary>
        /// Implements actual logic for self-check of the current LantariaElement.
        /// </summary>
        /// <param name="results"> Container to consume eventually produced validation results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            PointValidationHelper.Validate(this, results);
            ConfigurationValidable.ValidateProperty<XmcOneSecondSpectralDataAggregationProcessingBlock, XmcDynamicProcessingBlock>(
                this,
                pb => pb.DynamicProcessingBlock,
                ValidationResultLevel.ActivationError,
                nameof(DynamicProcessingBlock),
                Singleton<NotNullValidator<XmcOneSecondSpectralDataAggregationProcessingBlock, XmcDynamicProcessingBlock>>.Instance,
                results);
            // Both checks below dereference DynamicProcessingBlock inside their lambdas, so they
            // run only once it is set. A missing link is reported by the NotNull check above
            // instead.
            if (DynamicProcessingBlock is not null)
            { 
                ConfigurationValidable.ValidateProperty<XmcOneSecondSpectralDataAggregationProcessingBlock, bool>(
                    this,
                    pb => pb.DynamicProcessingBlock.IsActive,
                    ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.DynamicProcessingBlockNotActive,
                    nameof(DynamicProcessingBlock),
                    new ComparisonValidator<XmcOneSecondSpectralDataAggregationProcessingBlock, bool>(ComparisonOperator.Equal, true),
                    results);
                // Aggregation requires the linked dynamic block to sample at a fixed frequency;
                // any other mode is reported as an error against the DynamicProcessingBlock
                // property.
                ConfigurationValidable.ValidateProperty<XmcOneSecondSpectralDataAggregationProcessingBlock, SamplingMode>(
                    this,
                    pb => pb.DynamicProcessingBlock.SamplingSettings.Mode,
                    ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.DynamicProcessingBlockSamplingModeFixedFrequency,
                    nameof(DynamicProcessingBlock),
                    new ComparisonValidator<XmcOneSecondSpectralDataAggregationProcessingBlock, SamplingMode>(ComparisonOperator.Equal, SamplingMode.FixedFrequency),
                    results);
            }
        }
        #endregion
    }
}

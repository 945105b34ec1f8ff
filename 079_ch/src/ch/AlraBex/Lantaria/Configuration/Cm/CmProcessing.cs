/*
 * Abstract base for CM processing configuration nodes. Subclasses must supply the spectrum,
 * display and measurement values and the typed entity lookup. The class resolves its parents
 * through the ProcessingBlock value, and in every view except Machinery that block is the parent.
 * Its persisted definition adds no properties of its own and chains to the ConfigurationNode
 * definition. Cloning runs the base copy and then copies only IsDisabled.
 */
namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Cm.Validation;
    using ch.AlraBex.Lantaria.Configuration.Validation;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;
    using System.Collections.Generic;

    public abstract class CmProcessing : ConfigurationNode
    {
        #region Static Fields

        public static readonly PersistedElementDefinition<CmProcessing> PersistanceDefinition;

        #endregion

        #region Properties

        internal abstract int LineCount { get; }

        internal abstract bool IsFullSpectrum { get; }

        internal abstract PhysicalValue MaxFullDisplayValue { get; }

        internal abstract PhysicalValue MinFullDisplayValue { get; }

        internal abstract PhysicalValue FrequencyMaxFullDisplayValue { get; }

        internal abstract PhysicalValue FrequencyMinFullDisplayValue { get; }

        internal abstract Rectifier MeasuredDataRectifier { get; }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        internal abstract PhysicalQuantity PhysicalQuantity { get; }

        internal abstract IScalarDataEntity SpeedReference { get; }

        internal abstract string WindowTypeInfo { get; }

        /// <summary>
        /// Read by name from the node's value store, so it can be null when the node is not
        /// attached. GetParents checks for that case, and the subclass properties that dereference
        /// it do not.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public CmProcessingBlock ProcessingBlock
        {
            get
            {
                return this.GetValue<CmProcessingBlock>(nameof(this.ProcessingBlock));
            }
        }

        #endregion

        #region Constructors and Destructors

        static CmProcessing()
        {
            // An empty property array and no factory, so this level persists nothing beyond what
            // ConfigurationNode already defines. Concrete subclasses chain their own definitions
            // to this one.
            PersistanceDefinition = new PersistedElementDefinition<CmProcessing>(
                nameof(CmProcessing),
                new IPropertyDefinition<CmProcessing>[] { },
                ConfigurationNode.PersistanceDefinition);
        }

        protected CmProcessing()
        {
        }

        protected CmProcessing(Guid id)
            : base(id)
        {
        }

        #endregion

        #region Public Methods and Operators

        public abstract IEnumerable<TEntityType> GetEntities<TEntityType>() where TEntityType : class, IDataEntity;

        internal abstract PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode);

        #endregion

        #region Methods

        /// <summary>
        /// A node without a ProcessingBlock reports no parents rather than a null entry.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            if (this.ProcessingBlock != null)
            {
                parents.Add(this.ProcessingBlock);
            }
        }

        /// <summary>
        /// Only the Machinery view keeps the base parent resolution. Any other view returns
        /// ProcessingBlock, which may be null.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.Machinery))
            {
                return base.GetParent(view);
            }
            else
            {
                return this.ProcessingBlock;
            }
        }

        /// <summary>
        /// The base copy runs first. IsDisabled is taken over only when the source is also a
        /// CmProcessing, and for any other source it keeps its current value.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            CmProcessing other = sourceNode as CmProcessing;
            if (other != null)
            {
                this.IsDisabled = other.IsDisabled;
            }
        }

        #endregion
    }
}

/*
 * Exposes a full spectrum entity to the configurator as a raw Xtran node with four read-only
 * properties. Two are the X and Y processing blocks of the entity's dual shaft relative processing
 * block, and two are the X and Y spectrum entities. It registers them before the base properties.
 * Because it derives from XtranRawDataNode, it gets none of XtranDataNode's relations or tooltip
 * handling.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal class XtranFullSpectrumDataNode : XtranRawDataNode<DmsXtranFullSpectrumDataEntity>
    {
        #region Static

        /// <summary>
        /// These keys are the same strings the orbit nodes use, so the processing block properties
        /// carry identical names across these dual shaft nodes.
        /// </summary>
        public const string X_PROCESSING_BLOCK = "XProcessingBlockName";

        public const string Y_PROCESSING_BLOCK = "YProcessingBlockName";

        public const string X_SPECTRUM = "XSpectrum";
        public const string Y_SPECTRUM = "YSpectrum";

        #endregion Static

        #region Construction

        public XtranFullSpectrumDataNode([NotNull] DmsXtranFullSpectrumDataEntity entity)
            : base(entity)
        {
        }

        #endregion Construction

        #region ConfiguratorGraphNode<T>

        protected override void RegisterProperties()
        {
            // Evaluates to null when the entity has no dual shaft relative processing block.
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranFullSpectrumDataEntity, DmsXtranProcessingBlock>(
                this,
                X_PROCESSING_BLOCK,
                e => e.DualShaftRelativeProcessingBlock?.XProcessingBlock));
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranFullSpectrumDataEntity, DmsXtranProcessingBlock>(
                this,
                Y_PROCESSING_BLOCK,
                e => e.DualShaftRelativeProcessingBlock?.YProcessingBlock));
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranFullSpectrumDataEntity, ISpectrumDataEntity>(
                this,
                X_SPECTRUM,
                entity => entity.XSpectrum));
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranFullSpectrumDataEntity, ISpectrumDataEntity>(
                this,
                Y_SPECTRUM,
                entity => entity.YSpectrum));
            base.RegisterProperties();
        }

        #endregion ConfiguratorGraphNode<T>
    }
}

/*
 * Exposes an orbit entity to the configurator as a raw Xtran node with four read-only properties.
 * Two are the X and Y waveform entities, and two are the X and Y processing blocks taken from its
 * dual shaft relative processing block. All four are registered before the base class's
 * properties.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal class XtranOrbitDataNode : XtranRawDataNode<DmsXtranOrbitDataEntity>
    {
        #region Static

        public const string X_WAVEFORM = "XWaveform";
        public const string Y_WAVEFORM = "YWaveform";

        public const string X_PROCESSING_BLOCK_NAME = "XProcessingBlockName";
        public const string Y_PROCESSING_BLOCK_NAME = "YProcessingBlockName";

        #endregion Static

        #region Construction

        public XtranOrbitDataNode([NotNull] DmsXtranOrbitDataEntity entitiy)
            : base(entitiy)
        {
        }

        #endregion Construction

        #region ConfiguratorGraphNode<T>

        protected override void RegisterProperties()
        {
            // Waveforms are read-only here, whereas the filtered orbit node lets its X and Y
            // vectors be set.
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranOrbitDataEntity, IDmsWaveformDataEntity>(this, X_WAVEFORM, entity => entity.XWaveform));
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranOrbitDataEntity, IDmsWaveformDataEntity>(this, Y_WAVEFORM, entity => entity.YWaveform));
            // A missing dual shaft relative processing block makes both processing block values
            // null rather than throwing.
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranOrbitDataEntity, DmsXtranProcessingBlock>(
                this,
                X_PROCESSING_BLOCK_NAME,
                entity => entity.DualShaftRelativeProcessingBlock?.XProcessingBlock));
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranOrbitDataEntity, DmsXtranProcessingBlock>(
                this,
                Y_PROCESSING_BLOCK_NAME,
                entity => entity.DualShaftRelativeProcessingBlock?.YProcessingBlock));

            base.RegisterProperties();
        }

        #endregion ConfiguratorGraphNode<T>
    }
}

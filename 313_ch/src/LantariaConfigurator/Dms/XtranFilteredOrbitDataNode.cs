/*
 * Exposes a filtered orbit entity to the configurator as a raw Xtran node with four properties.
 * Two are the X and Y vector entities, and two are the X and Y processing blocks of the entity's
 * dual shaft relative processing block. The vector properties both read and write the entity,
 * while the processing block properties only read. All four are registered before the base
 * properties.
 */
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal class XtranFilteredOrbitDataNode : XtranRawDataNode<DmsXtranFilteredOrbitDataEntity>
    {
        #region Static

        public const string X_VECTOR = "XVector";
        public const string Y_VECTOR = "YVector";

        public const string X_PROCESSING_BLOCK_NAME = "XProcessingBlockName";
        public const string Y_PROCESSING_BLOCK_NAME = "YProcessingBlockName";

        #endregion Static

        #region Construction

        public XtranFilteredOrbitDataNode([NotNull] DmsXtranFilteredOrbitDataEntity entity)
            : base(entity)
        {
        }

        #endregion Construction

        #region ConfiguratorGraphNode<T>

        protected override void RegisterProperties()
        {
            // Registered under the name "XVectorReadOnly", although the setter lambda assigns the
            // given vector to the entity's XVector; the next property does the same for YVector.
            RegisterProperty(new GenericProperty<DmsXtranFilteredOrbitDataEntity, IDmsVectorDataEntity>(
                this,
                "XVectorReadOnly",
                entity => entity.XVector,
                (processing, entity) => processing.XVector = entity));
            RegisterProperty(new GenericProperty<DmsXtranFilteredOrbitDataEntity, IDmsVectorDataEntity>(
                this,
                "YVectorReadOnly",
                entity => entity.YVector,
                (processing, entity) => processing.YVector = entity));
            // The null-conditional access yields null when the entity has no dual shaft relative
            // processing block.
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranFilteredOrbitDataEntity, DmsXtranProcessingBlock>(
                this,
                X_PROCESSING_BLOCK_NAME,
                e => e.DualShaftRelativeProcessingBlock?.XProcessingBlock));
            RegisterProperty(new ReadOnlyGenericProperty<DmsXtranFilteredOrbitDataEntity, DmsXtranProcessingBlock>(
                this,
                Y_PROCESSING_BLOCK_NAME,
                e => e.DualShaftRelativeProcessingBlock?.YProcessingBlock));
            base.RegisterProperties();
        }

        #endregion ConfiguratorGraphNode<T>
    }
}

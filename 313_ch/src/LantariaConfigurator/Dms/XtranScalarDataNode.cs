/*
 * Exposes a scalar entity as an XtranDataNode with one extra bindable integer property,
 * OutputNumber, which is read from and written to the entity. It registers that property after the
 * base properties. It also adds a dependency linking the inherited ScaleFactor property name to
 * OutputNumber.
 */
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal class XtranScalarDataNode : XtranDataNode<DmsXtranScalarDataEntity>
    {
        #region Static

        public const string OUTPUT_NUMBER = "OutputNumber";

        #endregion Static

        #region Construction

        public XtranScalarDataNode([NotNull] DmsXtranScalarDataEntity entity)
            : base(entity)
        {
        }

        #endregion Construction

        #region ConfiguratorGraphNode<T>

        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(new OutputNumberProperty(this));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();
            // Both names are plain strings, so they must match the names the properties were
            // registered under; OutputNumberProperty passes OUTPUT_NUMBER to its base for this
            // reason.
            RegisterDependency(ScaleFactor, OUTPUT_NUMBER);
        }

        /// <summary>
        /// Private to this node; it maps the OutputNumber property straight onto the entity's
        /// OutputNumber member, with no conversion or checks.
        /// </summary>
        private class OutputNumberProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranScalarDataEntity, int>
        {
            #region Construction

            public OutputNumberProperty(BaseConfiguratorGraphNode<DmsXtranScalarDataEntity> graphNode)
                : base(graphNode, OUTPUT_NUMBER)
            {
            }

            #endregion Construction

            #region ConfiguratorGraphNodeBindableProperty<T,TProperty>

            protected override int GetValue(DmsXtranScalarDataEntity node)
            {
                return node.OutputNumber;
            }

            protected override void SetValue(DmsXtranScalarDataEntity node, int value)
            {
                node.OutputNumber = value;
            }

            #endregion ConfiguratorGraphNodeBindableProperty<T,TProperty>
        }

        #endregion ConfiguratorGraphNode<T>
    }
}

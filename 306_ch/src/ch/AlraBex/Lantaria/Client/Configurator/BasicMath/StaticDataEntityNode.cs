/*
 * Exposes the editable settings of a static data entity as bindable properties on a configurator
 * graph node. RegisterProperties first registers the inherited properties, then adds nine of its
 * own, each backed by a private nested class. Every nested class is bound to the node's entity and
 * forwards reads through GetValue and writes through SetValue to a single member of that entity.
 * The one exception is the auto user id, which offers only GetValue. Each property's display name
 * comes from the project's resource strings.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    /// <summary>
    /// Generic over the concrete entity type, so the nested property classes can reach
    /// StaticDataEntity members such as MathExpression without casting.
    /// </summary>
    abstract class StaticDataEntityNode<TDataEntity> : DataEntityGraphNode<TDataEntity>
        where TDataEntity : StaticDataEntity
    {
        /// <summary>
        /// Hands the wrapped entity to the base node, which is what the nested properties later
        /// receive as the node argument of GetValue and SetValue.
        /// </summary>
        protected StaticDataEntityNode(TDataEntity dataEntity)
            : base(dataEntity) { }

        protected override void RegisterProperties()
        {
            // Runs the base registration first, so the properties added below come after whatever
            // the base node registers.
            base.RegisterProperties();
            RegisterProperty(new MathExpressionProperty(this));
            RegisterProperty(new OutputPhysicalQuantityProperty(this));
            RegisterProperty(new RectifierProperty(this));
            RegisterProperty(new OutputUnitProperty(this));
            RegisterProperty(new MinFullDisplayValueProperty(this));
            RegisterProperty(new MaxFullDisplayValueProperty(this));
            RegisterProperty(new UseAutoUserIdProperty(this));
            // The read-only auto user id is registered between the flag that turns it on and the
            // custom id that is set by hand.
            var autoUserIdProperty =
                new AutoUserIdProperty(this);
            RegisterProperty(autoUserIdProperty);
            RegisterProperty(new CustomUserIdProperty(this));
        }

        /// <summary>
        /// Binds the entity's MathExpression string under the resource name
        /// EN_MATH_EXPRESSION_NAME.
        /// </summary>
        private class MathExpressionProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, string>
        {
            public MathExpressionProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.EN_MATH_EXPRESSION_NAME) { }

            protected override string GetValue(TDataEntity node)
            {
                return node.MathExpression;
            }

            protected override void SetValue(TDataEntity node, string value)
            {
                // The value is stored exactly as given; nothing here parses or validates the
                // expression text.
                node.MathExpression = value;
            }
        }

        /// <summary>
        /// Binds the PhysicalQuantity that the entity reports for its output.
        /// </summary>
        private class OutputPhysicalQuantityProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, PhysicalQuantity>
        {
            public OutputPhysicalQuantityProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.CN_OUTPUT_PHYSICAL_QUANTITY) { }

            protected override PhysicalQuantity GetValue(TDataEntity node)
            {
                return node.OutputPhysicalQuantity;
            }

            protected override void SetValue(TDataEntity node, PhysicalQuantity value)
            {
                node.OutputPhysicalQuantity = value;
            }
        }

        /// <summary>
        /// Binds the entity's Rectifier value in both directions.
        /// </summary>
        private class RectifierProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, Rectifier>
        {
            public RectifierProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.CN_RECTIFIER) { }

            protected override Rectifier GetValue(TDataEntity node)
            {
                return node.Rectifier;
            }

            protected override void SetValue(TDataEntity node, Rectifier value)
            {
                node.Rectifier = value;
            }
        }

        /// <summary>
        /// Although the class and its label refer to the output unit, it reads and writes the
        /// entity member named Unit.
        /// </summary>
        private class OutputUnitProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, Unit>
        {
            public OutputUnitProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.CN_OUTPUT_UNIT) { }

            protected override Unit GetValue(TDataEntity node)
            {
                return node.Unit;
            }

            protected override void SetValue(TDataEntity node, Unit value)
            {
                node.Unit = value;
            }
        }

        /// <summary>
        /// Binds the lower display bound as a PhysicalValue, using the same get and set pattern as
        /// the upper bound below.
        /// </summary>
        private class MinFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, PhysicalValue>
        {
            public MinFullDisplayValueProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.EN_MIN_FULL_DISPLAY_VALUE_NAME) { }

            protected override PhysicalValue GetValue(TDataEntity node)
            {
                return node.MinFullDisplayValue;
            }

            protected override void SetValue(TDataEntity node, PhysicalValue value)
            {
                // Stored on its own; this setter does not compare the new value with
                // MaxFullDisplayValue.
                node.MinFullDisplayValue = value;
            }
        }

        /// <summary>
        /// Binds the upper display bound, stored separately from the lower bound.
        /// </summary>
        private class MaxFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, PhysicalValue>
        {
            public MaxFullDisplayValueProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.EN_MAX_FULL_DISPLAY_VALUE_NAME) { }

            protected override PhysicalValue GetValue(TDataEntity node)
            {
                return node.MaxFullDisplayValue;
            }

            protected override void SetValue(TDataEntity node, PhysicalValue value)
            {
                node.MaxFullDisplayValue = value;
            }
        }

        /// <summary>
        /// Boolean switch that is written straight to the entity's UseAutoUserId.
        /// </summary>
        private class UseAutoUserIdProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, bool>
        {
            public UseAutoUserIdProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.CN_USE_AUTO_USER_ID) { }

            protected override bool GetValue(TDataEntity node)
            {
                return node.UseAutoUserId;
            }

            protected override void SetValue(TDataEntity node, bool value)
            {
                node.UseAutoUserId = value;
            }
        }

        /// <summary>
        /// Derives from the read-only base class and overrides only GetValue, so the configurator
        /// can show the entity's AutoUserId but this class offers no way to set it.
        /// </summary>
        private class AutoUserIdProperty : ReadonlyConfiguratorGraphNodeBindableProperty<TDataEntity, string>
        {
            public AutoUserIdProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.CN_AUTO_USER_ID) { }

            protected override string GetValue(TDataEntity node)
            {
                return node.AutoUserId;
            }
        }

        /// <summary>
        /// Binds the hand-entered CustomUserId string in both directions.
        /// </summary>
        private class CustomUserIdProperty : ConfiguratorGraphNodeBindableProperty<TDataEntity, string>
        {
            public CustomUserIdProperty(BaseConfiguratorGraphNode<TDataEntity> graphNode)
                : base(graphNode, Properties.Resources.CN_CUSTOM_USER_ID) { }

            protected override string GetValue(TDataEntity node)
            {
                return node.CustomUserId;
            }

            protected override void SetValue(TDataEntity node, string value)
            {
                // The string is assigned as given; this setter does not check it against
                // AutoUserId or UseAutoUserId.
                node.CustomUserId = value;
            }
        }
    }

}

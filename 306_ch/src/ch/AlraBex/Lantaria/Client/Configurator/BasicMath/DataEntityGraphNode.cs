/*
 * Exposes the math and display settings of a static data entity as editable properties of a
 * configurator graph node. RegisterProperties keeps the properties the base class registers and
 * then adds nine more. Each one is a nested class that reads one member of the wrapped entity in
 * GetValue and, unless it is read-only, writes it back in SetValue. Each property passes its label
 * to its base constructor as a resource string. No value is checked or converted on its way to the
 * entity.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    /// <summary>
    /// A is limited to StaticDataEntity so that the nested properties can reach members such as
    /// MathExpression, Unit and the user-ID fields on the wrapped entity.
    /// </summary>
    abstract class DataEntityGraphNode<A> : Standard.Nodes.GraphNodes.DataEntityGraphNode<A>
        where A : StaticDataEntity
    {
        protected DataEntityGraphNode(A dataEntity)
            : base(dataEntity)
        {
        }

        protected override void RegisterProperties()
        {
            // The base call comes first so the inherited properties stay registered; overriding
            // without it would drop them from the node.
            base.RegisterProperties();

            base.RegisterProperty(new MathExpressionProperty(this));
            base.RegisterProperty(new OutputPhysicalQuantityProperty(this));
            base.RegisterProperty(new RectifierProperty(this));
            base.RegisterProperty(new UnitProperty(this));
            base.RegisterProperty(new MinFullDisplayValue(this));
            base.RegisterProperty(new MaxFullDisplayValue(this));
            // These three properties work together: a flag that picks automatic or free
            // identification, the automatic ID shown read-only, and the free ID the user can type.
            base.RegisterProperty(new UseAutoIdForSupervisionAndProcessData(this));
            base.RegisterProperty(new AutoIdForSupervisionAndProcessData(this));
            base.RegisterProperty(new FreeIdForSupervisionAndProcessData(this));
        }

        /// <summary>
        /// Binds the expression text as is, with no parsing or validation;
        /// ScalarDataEntityEvaluator is where an invalid expression first shows up.
        /// </summary>
        private class MathExpressionProperty : ConfiguratorGraphNodeBindableProperty<A, string>
        {
            public MathExpressionProperty(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_MathExpression)
            {
            }

            protected override string GetValue(A node)
            {
                return node.MathExpression;
            }

            protected override void SetValue(A node, string value)
            {
                node.MathExpression = value;
            }
        }

        /// <summary>
        /// Binds the physical quantity produced by the expression.
        /// </summary>
        private class OutputPhysicalQuantityProperty : ConfiguratorGraphNodeBindableProperty<A, PhysicalQuantity>
        {
            public OutputPhysicalQuantityProperty(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_OutputPhysicalQuantity)
            {
            }

            protected override PhysicalQuantity GetValue(A node)
            {
                return node.OutputPhysicalQuantity;
            }

            protected override void SetValue(A node, PhysicalQuantity value)
            {
                node.OutputPhysicalQuantity = value;
            }
        }

        private class RectifierProperty : ConfiguratorGraphNodeBindableProperty<A, Rectifier>
        {
            public RectifierProperty(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_Rectifier)
            {
            }

            protected override Rectifier GetValue(A node)
            {
                return node.Rectifier;
            }

            protected override void SetValue(A node, Rectifier value)
            {
                node.Rectifier = value;
            }
        }

        /// <summary>
        /// Binds the entity's Unit, the unit in which ScalarDataEntityEvaluator reports evaluated
        /// results.
        /// </summary>
        private class UnitProperty : ConfiguratorGraphNodeBindableProperty<A, Unit>
        {
            public UnitProperty(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_Unit)
            {
            }

            protected override Unit GetValue(A node)
            {
                return node.Unit;
            }

            protected override void SetValue(A node, Unit value)
            {
                node.Unit = value;
            }
        }

        /// <summary>
        /// Binds the lower display bound; the nested class has the same name as the entity member
        /// it maps to.
        /// </summary>
        private class MinFullDisplayValue : ConfiguratorGraphNodeBindableProperty<A, PhysicalValue>
        {
            public MinFullDisplayValue(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_MinFullDisplayValue)
            {
            }

            protected override PhysicalValue GetValue(A node)
            {
                return node.MinFullDisplayValue;
            }

            protected override void SetValue(A node, PhysicalValue value)
            {
                node.MinFullDisplayValue = value;
            }
        }

        /// <summary>
        /// Binds the upper display bound, mirroring MinFullDisplayValue.
        /// </summary>
        private class MaxFullDisplayValue : ConfiguratorGraphNodeBindableProperty<A, PhysicalValue>
        {
            public MaxFullDisplayValue(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_MaxFullDisplayValue)
            {
            }

            protected override PhysicalValue GetValue(A node)
            {
                return node.MaxFullDisplayValue;
            }

            protected override void SetValue(A node, PhysicalValue value)
            {
                node.MaxFullDisplayValue = value;
            }
        }

        /// <summary>
        /// The label describes supervision and process data, but the value comes from and goes to
        /// the entity's UseAutoUserId flag.
        /// </summary>
        private class UseAutoIdForSupervisionAndProcessData : ConfiguratorGraphNodeBindableProperty<A, bool>
        {
            public UseAutoIdForSupervisionAndProcessData(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_UseAutoIdForSupervisionAndProcessData)
            {
            }

            protected override bool GetValue(A node)
            {
                return node.UseAutoUserId;
            }

            protected override void SetValue(A node, bool value)
            {
                node.UseAutoUserId = value;
            }
        }

        /// <summary>
        /// Derives from the read-only base, so it has only GetValue and the user cannot edit
        /// AutoUserId through this property.
        /// </summary>
        private class AutoIdForSupervisionAndProcessData : ReadonlyConfiguratorGraphNodeBindableProperty<A, string>
        {
            public AutoIdForSupervisionAndProcessData(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_AutoIdForSupervisionAndProcessData)
            {
            }

            protected override string GetValue(A node)
            {
                return node.AutoUserId;
            }
        }

        /// <summary>
        /// Reads and writes CustomUserId, the ID entered by the user as opposed to the automatic
        /// one.
        /// </summary>
        private class FreeIdForSupervisionAndProcessData : ConfiguratorGraphNodeBindableProperty<A, string>
        {
            public FreeIdForSupervisionAndProcessData(BaseConfiguratorGraphNode<A> graphNode)
                : base(graphNode, Properties.Resources.DataEntityGraphNode_FreeIdForSupervisionAndProcessData)
            {
            }

            protected override string GetValue(A node)
            {
                return node.CustomUserId;
            }

            protected override void SetValue(A node, string value)
            {
                node.CustomUserId = value;
            }
        }
    }
}

/*
 * Describes the MPC-4G2 Standard node type for the tree. Its display text and icon come from the
 * resource file, and its type identity is one static SystemManagerNodeType.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Properties;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardNodeType : VmTypeNode<Common.Mpc4g2StandardNode>
    {
        #region Public properties

        /// <inheritdoc />
        public override string Text
        {
            get { return Properties.Resources.Mpc4g2StandardNodeTypeText; }
        }

        /// <inheritdoc />
        public override System.Drawing.Image Icon
        {
            get { return Properties.Resources.Mpc4g2StandardDeviceIcon; }
        }

        /// <inheritdoc />
        public override SystemManagerNodeType Type
        {
            // Every instance returns the same static object, so all Standard node type instances
            // share one identity.
            get { return _nodeType; }
        }

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Mpc4g2StandardNodeType()
            : base(null)
        {
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Created once, before the class is first used, and never replaced since it is readonly.
        /// </summary>
        private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType("MPC-4G2 Standard");

        #endregion
    }
}

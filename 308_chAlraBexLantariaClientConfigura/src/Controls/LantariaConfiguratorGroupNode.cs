/*
 * Holds an immutable group entry for the configurator tree. The name, parent node and sort index
 * given to the constructor are stored in readonly fields and returned unchanged through the
 * IGroupNode properties, so a group keeps them for its whole life.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
    public class LantariaConfiguratorGroupNode : IGroupNode
    {
        #region Constructors

        public LantariaConfiguratorGroupNode(string name, IConfigurationNode parent, int sortIndex)
        {
            m_name = name;
            m_parent = parent;
            m_sortIndex = sortIndex;
        }

        #endregion

        #region Fields

        private readonly string m_name;
        private readonly IConfigurationNode m_parent;
        private readonly int m_sortIndex;

        #endregion

        #region Properties

        public string Name => m_name;

        public IConfigurationNode Parent => m_parent;

        public int SortIndex => m_sortIndex;

        #endregion
    }
}

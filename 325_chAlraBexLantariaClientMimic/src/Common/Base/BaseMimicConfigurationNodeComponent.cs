using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    public abstract class BaseMimicConfigurationNodeComponent : BaseMimicComponent, IMimicConfigurationNodeComponent
    {
        private IEnumerable<IConfigurationNode> m_configurationNodes = new IConfigurationNode[0];

        private List<Guid> m_configurationNodeIds = new List<Guid>();

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IConfigurationNode> ConfigurationNodes
        {
            get { return m_configurationNodes; }
            set
            {
                m_configurationNodes = value ?? new IConfigurationNode[0];
                HandleConfigurationNodesChanged();
            }
        }

        [Browsable(false)]
        public List<Guid> ConfigurationNodeIds
        {
            get { return m_configurationNodeIds; }
            set { m_configurationNodeIds = value ?? new List<Guid>(); }
        }

        public virtual void Bind(Func<Guid, IConfigurationNode> findFunc)
        {
            ConfigurationNodes = m_configurationNodeIds.Select(findFunc).Where(node => node != null).ToArray();
        }

        public virtual void PrepareForSerialization()
        {
            m_configurationNodeIds = m_configurationNodes.Select(node => node.Id).ToList();
        }

        public abstract void HandleDrop(DragDropArgs args);

        public virtual void ReplaceId(Guid oldId, Guid newId)
        {
            for (int i = 0; i < m_configurationNodeIds.Count; i++)
            {
                if (m_configurationNodeIds[i] == oldId)
                {
                    m_configurationNodeIds[i] = newId;
                }
            }
        }

        protected virtual void HandleConfigurationNodesChanged()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    [ToolboxItem(false)]
    public class MimicGroup : BaseMimicComponent, IMimicGroup
    {
        private List<IMimicComponent> m_members = new List<IMimicComponent>();
        private Dictionary<Type, IMimicGroupConstraint> m_constraints = new Dictionary<Type, IMimicGroupConstraint>();

        [Browsable(false)]
        public ILiveDataGroup LiveDataGroup { get; set; }

        [Browsable(false)]
        public List<IMimicComponent> Members
        {
            get { return m_members; }
            set { m_members = value ?? new List<IMimicComponent>(); }
        }

        [Browsable(false)]
        public Dictionary<Type, IMimicGroupConstraint> Constraints
        {
            get { return m_constraints; }
            set { m_constraints = value ?? new Dictionary<Type, IMimicGroupConstraint>(); }
        }

        public bool AcceptComponent(IMimicComponent component, out string message)
        {
            message = null;
            IMimicGroupConstraint constraint;
            if (component != null && m_constraints.TryGetValue(component.GetType(), out constraint) && !constraint.IsSatisfied(component, this))
            {
                message = constraint.Message;
                return false;
            }
            return true;
        }

        public virtual void SetDefaultValues(IMimicComponent component)
        {
        }

        public void AddMember(IMimicComponent component)
        {
            if (!m_members.Contains(component))
            {
                m_members.Add(component);
            }
        }

        public void RemoveMember(IMimicComponent component)
        {
            m_members.Remove(component);
        }
    }
}

/*
 * Records one property change on a mimic component as an undoable command. It keeps the target,
 * the property descriptor and the old and new values. Execute writes the new value through the
 * component's SetValue, and Undo writes the old one. The descriptor comes either from a
 * case-sensitive name lookup in the component's custom type descriptor or directly from the
 * designer's change event arguments.
 */
using System.ComponentModel.Design;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Commands;

namespace ch.AlraBex.Lantaria.Client.Mimic.Commands
{
    public class ComponentChangedCommand : BaseCommand
    {
        private readonly IMimicComponent m_target;
        private readonly string m_propertyName;
        private readonly object m_oldValue;
        private readonly object m_newValue;

        private readonly System.ComponentModel.PropertyDescriptor m_descriptor;

        public ComponentChangedCommand(IMimicComponent target, string propertyName, object oldValue, object newValue)
        {
            m_target = target;
            m_propertyName = propertyName;
            m_oldValue = oldValue;
            m_newValue = newValue;

            // Find returns null when no property has this exact name, and Execute and Undo then do
            // nothing; IsDescriptorAvailable reports this case.
            m_descriptor = m_target.CustomTypeDescriptor.GetProperties().Find(m_propertyName, false);
        }

        public ComponentChangedCommand(ComponentChangedEventArgs eventArgs)
        {
            m_target = (IMimicComponent)eventArgs.Component;
            m_propertyName = eventArgs.Member.Name;
            m_oldValue = eventArgs.OldValue;
            m_newValue = eventArgs.NewValue;

            m_descriptor = (System.ComponentModel.PropertyDescriptor)eventArgs.Member;
        }

        public bool IsDescriptorAvailable()
        {
            return m_descriptor != null;
        }

        #region ICommand Members

        public override void Execute()
        {
            if (m_descriptor != null)
                m_target.SetValue(m_descriptor, m_newValue);
        }

        public override void Undo()
        {
            if (m_descriptor != null)
                m_target.SetValue(m_descriptor, m_oldValue);
        }

        #endregion
    }
}

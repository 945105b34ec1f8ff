/*
 * Decides whether a component may join a group: it passes only when no current member has exactly
 * the same runtime type, and one lazily created shared instance serves every caller.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common
{
    public class MimicGroupUniqueConstraint : IMimicGroupConstraint
    {
        private static MimicGroupUniqueConstraint m_instance;

        private MimicGroupUniqueConstraint()
        {}

        public static MimicGroupUniqueConstraint Instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new MimicGroupUniqueConstraint();
                }

                return m_instance;
            }
        }

        #region Implementation of IMimicGroupConstraint

        public string Message
        {
            get { return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimcGroupConstraint_Unique; }
        }

        public bool IsSatisfied(IMimicComponent component, IMimicGroup group)
        {
            var componentType = component.GetType();

            // GetType compares concrete types, so a subclass of an existing member's type still
            // passes, and a group with no members always passes.
            return !group.Members.Exists(c => c.GetType() == componentType);
        }

        #endregion
    }
}

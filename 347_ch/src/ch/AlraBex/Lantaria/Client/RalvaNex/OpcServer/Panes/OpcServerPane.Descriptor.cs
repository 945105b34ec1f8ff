/*
 * Supplies the pane type for OpcServerPane as one lazily created shared Descriptor, built with a
 * localized type description. It reports sort index 0. Each CreateInstance call returns a new,
 * unbound pane.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Panes
{
  using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;
    public partial class OpcServerPane
    {
        #region Nested Types

        internal class Descriptor : BasePaneDescriptor
        {
            #region Static Members

            private static Descriptor m_instance;

            public static Descriptor Instance
            {
                get
                {
                    if (m_instance == null)
                    {
                        m_instance = new Descriptor();
                    }

                    return m_instance;
                }
            }

            #endregion

            #region Construction

            private Descriptor()
                : base(Resources.PaneTypeDescription)
            {
            }

            #endregion

            #region Overrides of BasePaneDescriptor

            public override int SortIndex
            {
                get { return 0; }
            }

            public override SystemManagerNodePane CreateInstance()
            {
                // The returned pane shows nothing until a node is assigned through its
                // SystemManagerNodes setter, which binds it.
                return new OpcServerPane();
            }

            #endregion
        }

        #endregion
    }
}

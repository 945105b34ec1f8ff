/*
 * Supplies the VM providers for three DMS module families, Redbox, Xmsi and Xtran, which all
 * follow the same pattern. Each one passes its module type node and a factory lambda for module
 * nodes to the VmProvider base. On the first Initialize it creates the network node provider for
 * its family and registers it through InitializeNetworkNodeProvider. Dispose releases the base
 * provider first and then the network node provider, if one was ever created.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Redbox;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;

namespace RalvaNex.Vm
{
    #region RedboxDmsModuleProvider

    /// <summary>
    /// The base builds a RedboxDmsModuleNode for each (s, p) pair through the lambda given in the
    /// constructor; network nodes are typed as DmsModuleNetworkNode.
    /// </summary>
    class RedboxDmsModuleProvider : VmProvider<RedboxDmsModuleNode, DmsModuleNetworkNode>
    {
        #region Private Attributes

        /// <summary>
        /// Stays null until Initialize runs; Dispose checks it for that reason.
        /// </summary>
        private RedboxDmsModuleNetworkNodeProvider m_networkNodeProvider;

        #endregion

        #region Constructor

        public RedboxDmsModuleProvider()
            : base(new RedboxDmsModuleTypeNode(), (s, p) => { return new RedboxDmsModuleNode(s, p); })
        {
        }

        #endregion

        #region Override of VmProvider members

        /// <summary>
        /// The null check makes repeated calls register only one network node provider. Dispose
        /// does not clear the field, so after Dispose this method creates nothing new.
        /// </summary>
        public override void Initialize()
        {
            if (m_networkNodeProvider == null)
            {
                m_networkNodeProvider = new RedboxDmsModuleNetworkNodeProvider();
                InitializeNetworkNodeProvider(m_networkNodeProvider);
            }
        }

        public override void Dispose()
        {
            // Base disposal runs before the network node provider is released.
            base.Dispose();

            if (m_networkNodeProvider != null)
            {
                m_networkNodeProvider.Dispose();
            }
        }

        #endregion
    }

    #endregion

    #region XmsiDmsModuleProvider

    /// <summary>
    /// Same pattern as the Redbox provider, with the Xmsi module type node, node factory and
    /// network node provider.
    /// </summary>
    class XmsiDmsModuleProvider : VmProvider<XmsiDmsModuleNode, DmsModuleNetworkNode>
    {
        #region Private Attributes

        private XmsiDmsModuleNetworkNodeProvider m_networkNodeProvider;

        #endregion

        #region Constructor

        public XmsiDmsModuleProvider()
            : base(new XmsiDmsModuleTypeNode(), (s, p) => { return new XmsiDmsModuleNode(s, p); })
        {
        }

        #endregion

        #region Override of VmProvider members

        public override void Initialize()
        {
            if (m_networkNodeProvider == null)
            {
                m_networkNodeProvider = new XmsiDmsModuleNetworkNodeProvider();
                InitializeNetworkNodeProvider(m_networkNodeProvider);
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            if (m_networkNodeProvider != null)
            {
                m_networkNodeProvider.Dispose();
            }
        }

        #endregion
    }

    #endregion

    #region XtranDmsModuleProvider

    /// <summary>
    /// Same pattern as the other two providers, for Xtran modules.
    /// </summary>
    class XtranDmsModuleProvider : VmProvider<XtranDmsModuleNode, DmsModuleNetworkNode>
    {
        private XtranDmsModuleNetworkNodeProvider m_networkNodeProvider;

        public XtranDmsModuleProvider()
            : base(new XtranDmsModuleTypeNode(), (s, p) => { return new XtranDmsModuleNode(s, p); })
        {
        }

        public override void Initialize()
        {
            if (m_networkNodeProvider == null)
            {
                // Created only when the field is still null, so the provider is registered once
                // per instance.
                m_networkNodeProvider = new XtranDmsModuleNetworkNodeProvider();
                InitializeNetworkNodeProvider(m_networkNodeProvider);
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            if (m_networkNodeProvider != null)
            {
                m_networkNodeProvider.Dispose();
            }
        }
    }

    #endregion
}

/*
 * Keeps a navigator tree node in step with the communication interfaces of an XMSI module, with
 * one child tree node per Modbus, PROFIBUS, PROFINET or GOOSE interface found in the module's
 * CommunicationInterfaces collection. At construction, a table keyed by exact runtime type maps
 * each existing interface to a creator. The creator builds the graph node, wraps it in a tree
 * node, appends it to a shared child list, sets its parent and raises the child-added
 * notification. Four new-child actions reuse the same creators after adding a fresh or pasted
 * interface to the configuration. RemoveChildNode reverses the list, parent and notification
 * steps, and GetChildren exposes the shared list to the base class.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;
using ch.AlraBex.Lantaria.Common.Configuration;

using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
    /// <summary>
    /// Node that represents the communication interfaces of an XMSI module
    /// </summary>
    internal class DmsXmsiCommunicationInterfacesNode : HierarchicalTreeNode<DmsXmsiModuleGraphNode, DmsXmsiModule, DmsXmsiModuleTreeNode>
    {
        #region Fields
        /// <summary>
        /// Child tree nodes in creation order, held as object so GetChildren can cast them to
        /// whatever child type the base class requests; the constructor loop, the four
        /// Create...TreeNode methods and RemoveChildNode all read or change this one list.
        /// </summary>
        private readonly List<object> _communicationInterfaceNodes;
        /// <summary>
        /// Maps an exact runtime type to the creator for its tree node; filled by Initializer,
        /// which must run before the constructor loop reads it.
        /// </summary>
        private Dictionary<Type, Action<CommunicationInterface, IConfiguratorTreeFactory>> _treeNodeCreatorDictionary;
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the name of the tree node.
        /// </summary>
        public override string Name
        {
            // Display text is read from the Dms resource table, so it follows the resource culture
            // and not any value in the configuration.
            get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Grp_Title_DmsXmsiCommunicationInterfaces; }
        }

        /// <summary>
        /// Neither shown in the gallery nor flagged as a main node; together with IsFixedNode this
        /// keeps the group as a fixed container beneath its module.
        /// </summary>
        public override bool IsVisibleInGallery
        {
            get { return false; }
        }

        public override bool IsMainNode
        {
            get { return false; }
        }


        /// <summary>
        /// It gets the index of the node used by the sorter.
        /// </summary>
        public override int SortIndex
        {
            get
            {
                // Sort position 1 among this node's siblings under the module; the port nodes
                // beneath it all return 3, so among themselves they share one sort index.
                return 1;
            }
        }

        /// <summary>
        /// Returns true if this node is fixed in the navigator and cannot be moved at all.
        /// </summary>
        public override bool IsFixedNode
        {
            get { return true; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="DmsXmsiCommunicationInterfacesNode"/>.
        /// </summary>
        /// <param name="graphNode">The graphic device representation of this node.</param>
        /// <param name="factory">The GUI node factory.</param>
        public DmsXmsiCommunicationInterfacesNode(DmsXmsiModuleGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Must run first: the loop below reads _treeNodeCreatorDictionary, which would
            // otherwise still be null and throw NullReferenceException.
            Initializer();

            // The list must exist before the loop because each creator appends to it; capacity is
            // the interface count, e.g. 3 interfaces give capacity 3, though skipped types leave
            // the list shorter.
            _communicationInterfaceNodes = new List<object>(graphNode.ConfigurationObject.CommunicationInterfaces.Count);
            foreach (var communicationInterface in graphNode.ConfigurationObject.CommunicationInterfaces)
            {
                //create communication interface nodes
                Action<CommunicationInterface, IConfiguratorTreeFactory> handler;
                // Exact-type lookup: an interface whose runtime type has no entry, including a
                // subclass of one of the four types, gets no tree node and raises no error, yet
                // stays in the configuration.
                if (_treeNodeCreatorDictionary.TryGetValue(communicationInterface.GetType(), out handler))
                {
                    // The handler creates, registers and announces the child node; the node it
                    // builds is reached later only through _communicationInterfaceNodes.
                    handler(communicationInterface, factory);
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Tests the node against the four child node types in turn; the first match is removed
        /// from the child list, detached by clearing Parent and reported through
        /// NotifyChildRemoved, the reverse of the Create...TreeNode steps. A node of any other type
        /// is ignored, and the module's CommunicationInterfaces collection is not changed here.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            DmsXmsiProfibusPortNode profibusNode = node as DmsXmsiProfibusPortNode;
            if (profibusNode != null)
            {
                _communicationInterfaceNodes.Remove(profibusNode);
                profibusNode.Parent = null;
                NotifyChildRemoved(profibusNode);
                return;
            }

            DmsXmsiProfinetPortNode profinetNode = node as DmsXmsiProfinetPortNode;
            if (profinetNode != null)
            {
                _communicationInterfaceNodes.Remove(profinetNode);
                profinetNode.Parent = null;
                NotifyChildRemoved(profinetNode);
                return;
            }

            DmsXmsiModbusPortNode modbusNode = node as DmsXmsiModbusPortNode;
            if (modbusNode != null)
            {
                _communicationInterfaceNodes.Remove(modbusNode);
                modbusNode.Parent = null;
                NotifyChildRemoved(modbusNode);
                return;
            }

            DmsXmsiGooseInterfaceTreeNode gooseInterfaceNode = node as DmsXmsiGooseInterfaceTreeNode;
            if (gooseInterfaceNode != null)
            {
                _communicationInterfaceNodes.Remove(gooseInterfaceNode);
                gooseInterfaceNode.Parent = null;
                NotifyChildRemoved(gooseInterfaceNode);
            }

        }
        #endregion
        #region Protected members

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Lazy cast over the shared list, so enumeration sees later additions and removals,
            // and an entry that is not a TChild makes enumeration throw InvalidCastException.
            return _communicationInterfaceNodes.Cast<TChild>();
        }

        protected override Type[] GetPaneTypes()
        {
            // The group opens one parameter pane, the fieldbus ports pane, rather than a pane per
            // port type.
            return new[] { typeof(DmsXmsiFieldbusPortsPane) };
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // One new-child action per interface type, each with a fixed Guid, a create-new
            // callback and a paste callback. The two callbacks differ only in whether the
            // configuration object is built and named here or taken from the pasted node.
            var actions = new IConfiguratorTreeNodeAction[]
            {
                new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiProfibusPort,
                    new Guid("{EB1299CB-D7E7-4859-91C2-B0FBC26E96FB}"),
                    CreateNodeFromNewProfibusPort,
                    CreateNodeFromPastProfibusPort),
                new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiProfinetPort,
                    new Guid("{28F8C589-E866-475a-B0FD-94267F8D4BF3}"),
                    CreateNodeFromNewProfinetPort,
                    CreateNodeFromPastProfinetPort),
                new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiModbusPort,
                    new Guid("{45708531-A808-41cb-ADBA-79F104CABD9D}"),
                    CreateNodeFromNewModbusPort,
                    CreateNodeFromPastModbusPort),
                new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiGooseInterface,
                    new Guid("{5C4C350E-F289-4edf-A36F-CB51537F7466}"),
                    CreateNodeFromNewGooseInterface,
                    CreateNodeFromPastGooseInterface)
            };

            return actions;
        }

        #endregion
        
        #region Private methods

        //New profibus port
        private IConfiguratorTreeNode CreateNodeFromNewProfibusPort(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            // Sequence: the port is added to the module's collection, named by the action, then
            // wrapped; the tree node is listed, parented and announced inside
            // CreateProfibusPortTreeNode.
            var profibusPort = new DmsXmsiProfibusPort();
            this.Object.CommunicationInterfaces.Add(profibusPort);
            //create a new default name
            profibusPort.Name = sender.GetCreatedObjectName(this);

            return CreateProfibusPortTreeNode(profibusPort, factory);
        }

        //Past profibus port
        private IConfiguratorTreeNode CreateNodeFromPastProfibusPort(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // A pasted node of any other configuration type throws ArgumentException before the
            // module is touched, so a failed paste leaves both the configuration and the tree
            // unchanged.
            var profibusPort = configurationNode as DmsXmsiProfibusPort;
            if (profibusPort == null)
            {
                throw new ArgumentException("Expected profibus port configuration node", "configurationNode");
            }

            // The pasted port keeps its own name; only newly created ports receive a generated
            // name from the action.
            this.Object.CommunicationInterfaces.Add(profibusPort);
            return CreateProfibusPortTreeNode(profibusPort, factory);
        }

        // New profinet port
        private IConfiguratorTreeNode CreateNodeFromNewProfinetPort(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            // Same add, name and wrap sequence as the PROFIBUS case, with the node built by
            // CreateProfinetPortTreeNode.
            var profinetPort = new DmsXmsiProfinetPort();
            Object.CommunicationInterfaces.Add(profinetPort);
            //create a new default name
            profinetPort.Name = sender.GetCreatedObjectName(this);

            return CreateProfinetPortTreeNode(profinetPort, factory);
        }

        // Past profinet port
        private IConfiguratorTreeNode CreateNodeFromPastProfinetPort(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
            IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Type check before any change, as in the PROFIBUS paste, so a mismatched paste throws
            // with the module untouched.
            var profinetPort = configurationNode as DmsXmsiProfinetPort;
            if (profinetPort == null)
            {
                throw new ArgumentException("Expected PROFINET port configuration node", "configurationNode");
            }

            this.Object.CommunicationInterfaces.Add(profinetPort);
            return CreateProfinetPortTreeNode(profinetPort, factory);
        }

        //New modbus port
        private IConfiguratorTreeNode CreateNodeFromNewModbusPort(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            // Same add, name and wrap sequence as the other port types, ending in
            // CreateModbusPortTreeNode.
            var modbusPort = new DmsXmsiModbusPort();
            this.Object.CommunicationInterfaces.Add(modbusPort);
            //create a new default name
            modbusPort.Name = sender.GetCreatedObjectName(this);

            return CreateModbusPortTreeNode(modbusPort, factory);
        }

        //Past modbus port
        private IConfiguratorTreeNode CreateNodeFromPastModbusPort(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Rejects anything but a DmsXmsiModbusPort before adding it, so a wrong paste leaves
            // the collection unchanged.
            var modbusPort = configurationNode as DmsXmsiModbusPort;
            if (modbusPort == null)
            {
                throw new ArgumentException("Expected modbus port configuration node", "configurationNode");
            }

            this.Object.CommunicationInterfaces.Add(modbusPort);
            return CreateModbusPortTreeNode(modbusPort, factory);
        }

        //New Goose Interface
        private IConfiguratorTreeNode CreateNodeFromNewGooseInterface(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            // A GOOSE interface follows the same add, name and wrap sequence as the ports.
            var interfaceNew = new DmsXmsiGooseInterface();
            this.Object.CommunicationInterfaces.Add(interfaceNew);
            //create a new default name
            interfaceNew.Name = sender.GetCreatedObjectName(this);

            return CreateGooseInterfaceTreeNode(interfaceNew, factory);
        }

        //Past goose interface port
        private IConfiguratorTreeNode CreateNodeFromPastGooseInterface(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Only a DmsXmsiGooseInterface is accepted; any other node throws before the module's
            // collection is changed.
            var interfaceNew = configurationNode as DmsXmsiGooseInterface;
            if (interfaceNew == null)
            {
                throw new ArgumentException("Expected Goose Interface configuration node", "configurationNode");
            }

            this.Object.CommunicationInterfaces.Add(interfaceNew);
            return CreateGooseInterfaceTreeNode(interfaceNew, factory);
        }

        private DmsXmsiProfibusPortNode CreateProfibusPortTreeNode(DmsXmsiProfibusPort profibusPort,
                                                     IConfiguratorTreeFactory factory)
        {
            // GetNode receives the configuration object and a lambda that builds a
            // DmsXmsiProfibusPortGraphNode from it. The tree node is then appended to the child
            // list, attached through Parent and announced with NotifyChildAdded, in that order.
            var profibusPortNode = new DmsXmsiProfibusPortNode(ConfiguratorGraphFactory.GetNode(profibusPort, e => new DmsXmsiProfibusPortGraphNode(e)),
                                                     factory);
            _communicationInterfaceNodes.Add(profibusPortNode);
            profibusPortNode.Parent = this;
            NotifyChildAdded(profibusPortNode);
            return profibusPortNode;
        }

        // Create PROFINET port tree node
        private DmsXmsiProfinetPortNode CreateProfinetPortTreeNode(DmsXmsiProfinetPort profinetPort, IConfiguratorTreeFactory factory)
        {
            // Same list, Parent and NotifyChildAdded order as the PROFIBUS creator, using a
            // PROFINET graph node.
            var profinetPortNode = new DmsXmsiProfinetPortNode(ConfiguratorGraphFactory.GetNode(profinetPort, e => new DmsXmsiProfinetPortGraphNode(e)), factory);
            _communicationInterfaceNodes.Add(profinetPortNode);
            profinetPortNode.Parent = this;
            NotifyChildAdded(profinetPortNode);
            return profinetPortNode;
        }

        private DmsXmsiModbusPortNode CreateModbusPortTreeNode(DmsXmsiModbusPort modbusPort,
                                                     IConfiguratorTreeFactory factory)
        {
            // Same list, Parent and NotifyChildAdded order as the other creators, with a Modbus
            // graph node.
            var modbusPortNode = new DmsXmsiModbusPortNode(ConfiguratorGraphFactory.GetNode(modbusPort, e => new DmsXmsiModbusPortGraphNode(e)),
                                                     factory);
            _communicationInterfaceNodes.Add(modbusPortNode);
            modbusPortNode.Parent = this;
            NotifyChildAdded(modbusPortNode);
            return modbusPortNode;
        }

        private DmsXmsiGooseInterfaceTreeNode CreateGooseInterfaceTreeNode(DmsXmsiGooseInterface gooseInterface,
                                             IConfiguratorTreeFactory factory)
        {
            // The GOOSE interface uses GraphGooseInterface as its graph node type; the list,
            // parent and notification steps match the port creators.
            var gooseInterfaceNode = new DmsXmsiGooseInterfaceTreeNode(ConfiguratorGraphFactory.GetNode(gooseInterface, e => new GraphGooseInterface(e)),
                                                     factory);
            _communicationInterfaceNodes.Add(gooseInterfaceNode);
            gooseInterfaceNode.Parent = this;
            NotifyChildAdded(gooseInterfaceNode);
            return gooseInterfaceNode;
        }

        private void Initializer()
        {
            // Keys are exact concrete types, and each lambda casts the base CommunicationInterface
            // back to its key type. The cast cannot fail because the constructor only calls the
            // handler found under the object's own GetType().
            _treeNodeCreatorDictionary = new Dictionary<Type, Action<CommunicationInterface, IConfiguratorTreeFactory>>(){
                    {typeof(DmsXmsiModbusPort),  (communicationInterface, treeFactory) => CreateModbusPortTreeNode((DmsXmsiModbusPort) communicationInterface, treeFactory)},
                    {typeof(DmsXmsiProfibusPort),  (communicationInterface, treeFactory) => CreateProfibusPortTreeNode((DmsXmsiProfibusPort)communicationInterface, treeFactory)},
                    {typeof(DmsXmsiProfinetPort),  (communicationInterface, treeFactory) => CreateProfinetPortTreeNode((DmsXmsiProfinetPort)communicationInterface, treeFactory)},
                    {typeof (DmsXmsiGooseInterface), (communicationInterface, treeFactory) => CreateGooseInterfaceTreeNode((DmsXmsiGooseInterface) communicationInterface, treeFactory)}
            };
        }

        #endregion
    }
   
}

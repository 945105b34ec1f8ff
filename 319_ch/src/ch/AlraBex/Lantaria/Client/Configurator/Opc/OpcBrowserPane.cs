/*
 * User control that browses one named OPC server on one computer. On the left is a tree of
 * branches and items; on the right is a two-column property list for the selected item. The
 * constructor creates an OpcBrowser with the given host and server security settings and fills the
 * tree with the matching server's top-level branches and items. Deeper levels are loaded lazily:
 * selecting a branch node that has no children adds its child branches and items. Selecting an
 * item fills the property list. Every selection is forwarded through SelectionChanged before the
 * list is rebuilt.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
    using TreeNode = System.Windows.Forms.TreeNode;

    public partial class OpcBrowserPane : UserControl
    {
        readonly OpcBrowser _opcBrowser;
	
		/// <summary>
		/// Column positions in the information list; they match the order in which the designer
		/// adds the property and value columns.
		/// </summary>
		const int PROPERTY_COLUMN_INDEX = 0;
		const int VALUE_COLUMN_INDEX = 1;

        /// <summary>
        /// Indices into the designer's image list, whose four images are keyed at positions 0 to 3.
        /// </summary>
        const int OPC_FOLDER_ICON_INDEX = 0;
        const int OPC_SERVER_ICON_INDEX = 1;
        const int OPC_WRONG_ITEM_ICON_INDEX = 2;
        const int OPC_ITEM_ICON_INDEX = 3;

        public string ComputerToBrowse { get; }
        public string OpcServerName { get; }

        /// <summary>
        /// Re-raised for every AfterSelect of the explorer tree, with the tree as sender, before
        /// the information list is updated.
        /// </summary>
        public event TreeViewEventHandler SelectionChanged;


        /// <summary>
        /// Throws InvalidOperationException unless the selected node's Tag is an OpcItem.
        /// </summary>
        public OpcItem SelectedOpcItem
        {
            get
            {
                if (IsOpcTagSelected())
                    return m_tvExplorer.SelectedNode.Tag as OpcItem;

                throw new System.InvalidOperationException(StringTable.Get(5020));
            }
        }

        /// <summary>
        /// Variant types that count as supported: signed and unsigned integers, floats, decimal and
        /// bool. Any other type, for example VT_BSTR, gets the wrong-item icon.
        /// </summary>
        readonly List<VarEnum> _opcItemSupportedTypes = new List<VarEnum>()
        {
            VarEnum.VT_R4,
            VarEnum.VT_R8,
            VarEnum.VT_I1,
            VarEnum.VT_I2,
            VarEnum.VT_I4,
            VarEnum.VT_INT,
            VarEnum.VT_UI1,
            VarEnum.VT_UI2,
            VarEnum.VT_UI4,
            VarEnum.VT_UINT,
            VarEnum.VT_DECIMAL,
            VarEnum.VT_BOOL
        };


        /// <summary>
        /// The designer controls and the AfterSelect hook are set up first; the browser must exist
        /// before InitializeExplorer reads the server list.
        /// </summary>
        public OpcBrowserPane(string computerToBrowse, string opcServerName, OpcBrowserSecurityInformationConfiguration hostRights, OpcBrowserSecurityInformationConfiguration opcServerRights)
        {
            InitializeComponent();
            InitializeComponentsProperties();

            ComputerToBrowse = computerToBrowse;
            OpcServerName = opcServerName;
            _opcBrowser = new OpcBrowser(computerToBrowse, hostRights, opcServerRights);


            InitializeExplorer();
        }


        public bool IsOpcTagSelected()
        {
            // Returns false when nothing is selected, because the null-conditional makes the test
            // null.
            return m_tvExplorer.SelectedNode?.Tag is OpcItem;
        }

        public bool IsSupportedType(VarEnum type)
        {
            return _opcItemSupportedTypes.Contains(type);
        }


        void InitializeComponentsProperties()
        {
            m_tvExplorer.AfterSelect += OnExplorerTreeAfterSelect;
        }

        /// <summary>
        /// If no computer was given, the tree stays empty. Each server whose name exactly equals
        /// OpcServerName clears the tree and adds its own node, so if several servers match, only
        /// the last one remains.
        /// </summary>
        void InitializeExplorer()
        {
            if (ComputerToBrowse != null)
            {
                foreach (OpcServer element in _opcBrowser.GetOpcServers())
                {
                    if (element.Name == OpcServerName)
                    {
                        m_tvExplorer.Nodes.Clear();

                        TreeNode serverNode = new TreeNode(element.Name)
                        {
                            Tag = element,
                            ImageIndex = OPC_SERVER_ICON_INDEX,
                            SelectedImageIndex = OPC_SERVER_ICON_INDEX
                        };

                        m_tvExplorer.Nodes.Add(serverNode);

                        // Top-level branches are added without children, so their contents are
                        // loaded on first selection in OnExplorerTreeAfterSelect.
                        foreach (OpcBranch branch in element.Branch.Branches)
                        {
                            TreeNode branchNode = new TreeNode(branch.Name)
                            {
                                Tag = branch,
                                ImageIndex = GetIconIndex(),
                                SelectedImageIndex = GetIconIndex()
                            };

                            serverNode.Nodes.Add(branchNode);
                        }

                        foreach (OpcItem item in element.Branch.Items)
                        {
                            TreeNode itemNode = new TreeNode(item.Name)
                            {
                                Tag = item,
                                ImageIndex = GetIconIndex(item),
                                SelectedImageIndex = GetIconIndex(item)
                            };

                            serverNode.Nodes.Add(itemNode);
                        }
                    }
                }
            }
        }



		private void OnExplorerTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
            if (SelectionChanged != null)
                SelectionChanged(sender, e);

            m_tlInformationViewer.Nodes.Clear();

            if (e.Node.Tag is OpcBranch branch)
            {
                // The empty-children check stops a branch from being loaded twice. A branch that
                // really has no children is queried again each time it is selected.
                if (e.Node.Nodes.Count == 0)
                {
                    foreach (OpcBranch childBranch in branch.Branches)
                    {
                        TreeNode childBranchNode = new TreeNode(childBranch.Name)
                        {
                            Tag = childBranch,
                            ImageIndex = GetIconIndex(),
                            SelectedImageIndex = GetIconIndex()
                        };

                        e.Node.Nodes.Add(childBranchNode);
                    }

                    foreach (OpcItem item in branch.Items)
                    {
                        TreeNode childItemNode = new TreeNode(item.Name)
                        {
                            Tag = item,
                            ImageIndex = GetIconIndex(item),
                            SelectedImageIndex = GetIconIndex(item)
                        };

                        e.Node.Nodes.Add(childItemNode);
                    }
                }
            }
            else if (e.Node.Tag is OpcItem item)
            {
                m_tlInformationViewer.Nodes.Clear();

                // A row is added only when its value is non-null, except the canonical data type,
                // which is always shown.
                if (item.Name != null)
                    m_tlInformationViewer.Nodes.Add(CreateNewLine(Properties.Resources.OpcItemNameColumnTitle, item.Name));

                m_tlInformationViewer.Nodes.Add(CreateNewLine(Properties.Resources.OpcItemCanonicalDataTypeColumnTitle, item.ItemType.ToString()));

                if (item.ItemAccessRights != null)
                    m_tlInformationViewer.Nodes.Add(CreateNewLine(Properties.Resources.OpcItemAccessRightsColumnTitle, item.ItemAccessRights));

                if (item.ItemEngineeringUnitType != null)
                    m_tlInformationViewer.Nodes.Add(CreateNewLine(Properties.Resources.OpcItemEngineeringUnitTypeColumnTitle, item.ItemEngineeringUnitType));

                if (item.ItemEngineeringUnitInfo != null)
                    m_tlInformationViewer.Nodes.Add(CreateNewLine(Properties.Resources.OpcItemEngineeringUnitInfoColumnTitle, item.ItemEngineeringUnitInfo));

                if (item.ItemServerScanRate != null)
                    m_tlInformationViewer.Nodes.Add(CreateNewLine(Properties.Resources.OpcItemServerScanRateColumnTitle, item.ItemServerScanRate));

                // Properties without a description are skipped, and a null value is shown as an
                // empty cell.
                foreach (OpcBrowseElementProperty itemProperty in item.ItemProperties)
                    if (itemProperty.Description != null)
                        m_tlInformationViewer.Nodes.Add(CreateNewLine(itemProperty.Description,
                            itemProperty.Value != null ? itemProperty.Value.ToString() : string.Empty));
            }
        }

        int GetIconIndex()
        {
            return OPC_FOLDER_ICON_INDEX;
        }

        /// <summary>
        /// For example, a VT_R8 item maps to index 3 and a VT_BSTR item maps to index 2.
        /// </summary>
        int GetIconIndex(OpcItem element)
        {
            if (IsSupportedType(element.ItemType))
                return OPC_ITEM_ICON_INDEX;

            return OPC_WRONG_ITEM_ICON_INDEX;
        }

        /// <summary>
        /// Builds one list row: the name goes in the property column and the value in the value
        /// column.
        /// </summary>
        NTreeListNode CreateNewLine(string propertyName, string propertyValue)
        {
            NTreeListNode newNode = new NTreeListNode();
            newNode.SubItems.Add(new NTreeListNodeStringSubItem(propertyName) { Column = m_tlInformationViewer.Columns[PROPERTY_COLUMN_INDEX] });
            newNode.SubItems.Add(new NTreeListNodeStringSubItem(propertyValue) { Column = m_tlInformationViewer.Columns[VALUE_COLUMN_INDEX] });

            return newNode;
        }
    }
}

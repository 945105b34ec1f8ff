/*
 * Shows the name and description of a data-storage parent, plus two lists of its child folders and
 * groups, with each list row two-way bound to its child object. BindParameters fetches the edited
 * object, sets whether the text boxes are editable, and fills both lists through AddSubFolder and
 * AddGroup. UnbindParameters reverses every row binding, using the object kept in each subitem's
 * Tag, before it clears the lists. A cell click in either list activates the tree node stored on
 * that row.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class DataStorageFolderPane : ParameterBasePane
    {
        #region Constants
        /// <summary>
        /// These keys must equal the Name given to the columns in InitializeComponent, because
        /// AddSubFolder and AddGroup look the columns up by them.
        /// </summary>
        private const string NAME_COLUMN_NAME = "Name";
        private const string DESCRIPTION_COLUMN_NAME = "Description";

        #endregion

        #region Fields

        /// <summary>
        /// Replaced by each Bind/Unbind call; it may be a DataStorageFolder or any other
        /// IDataStorageParent, and that type decides whether the text boxes are editable.
        /// </summary>
        private IDataStorageParent m_folder;
        #endregion

        #region Constructors
        public DataStorageFolderPane()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden methods

        protected override void BindParameters()
        {
            base.BindParameters();

            m_folder = GetObject<IDataStorageParent>();
            // Only a DataStorageFolder gets editable name and description; for any other
            // IDataStorageParent both fields are shown read-only, matching RegisterControls, which
            // registers them against DataStorageFolder.
            m_txtName.ReadOnly = !(m_folder is DataStorageFolder);
            m_txtDescription.ReadOnly = !(m_folder is DataStorageFolder);

            foreach (DataStorageFolder folder in m_folder.Folders)
            {
                // A child the factory returns no node for is skipped, so the list can show fewer
                // rows than the collection holds.
                IHierarchicalTreeNode folderNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(folder, Node.View);
                if (folderNode != null)
                    AddSubFolder(folderNode);
            }

            foreach (DataStorageGroup item in  m_folder.DataGroups)
            {
                IHierarchicalTreeNode itemNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(item, Node.View);
                if (itemNode != null)
                    AddGroup(itemNode);
            }

        }

        /// <summary>
        /// Must run before the next BindParameters, since the lists are not cleared on bind and
        /// rows would otherwise pile up with live bindings.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            m_folder = GetObject<IDataStorageParent>();

            foreach (NTreeListNode node in m_lstSubFolders.Nodes)
            {
                // Index 0 is the name and index 1 the description, the order in which AddSubFolder
                // and AddGroup add them; the Tag holds the same object that was passed to Bind.
                Binder.Unbind(node.SubItems[0].Tag, "Name", node.SubItems[0] as LantariaTreeListNodeStringSubItem);
                Binder.Unbind(node.SubItems[1].Tag, "Description", node.SubItems[1] as LantariaTreeListNodeStringSubItem);
            }
            // Clearing comes after unbinding, because once the nodes are removed their subitems
            // and Tags can no longer be reached to release the bindings.
            m_lstSubFolders.Nodes.Clear();

            foreach (NTreeListNode node in m_lstGroups.Nodes)
            {
                Binder.Unbind(node.SubItems[0].Tag, "Name", node.SubItems[0] as LantariaTreeListNodeStringSubItem);
                Binder.Unbind(node.SubItems[1].Tag, "Description", node.SubItems[1] as LantariaTreeListNodeStringSubItem);
            }
            m_lstGroups.Nodes.Clear();
        }

        protected override void RegisterControls()
        {
            Type managedObjectType = typeof(DataStorageFolder);

            // Both text boxes are bound read-write to DataStorageFolder properties and tied to the
            // Admin role.
            ControlsManager.RegisterControl(m_txtName, "Name", managedObjectType, BindingType.ReadWrite, Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Admin); 

            ControlsManager.RegisterControl(m_txtDescription, "Description", managedObjectType, BindingType.ReadWrite, Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Admin);
        }

        /// <summary>
        /// Adds a sub folder 
        /// </summary>
        /// <param name="subFolderNode">The sub folder node.</param>
        private void AddSubFolder(IHierarchicalTreeNode subFolderNode)
        {
            // The explicit cast throws InvalidCastException if the tree node wraps anything other
            // than a DataStorageFolder.
            DataStorageFolder folder = (DataStorageFolder)subFolderNode.Object;

            // The row Tag keeps the tree node for OnItemNotify, while each subitem Tag keeps the
            // folder itself for UnbindParameters.
            NTreeListNode node = new NTreeListNode { Tag = subFolderNode };

            LantariaTreeListNodeStringSubItem nameSubItem = new LantariaTreeListNodeStringSubItem
            {
                Column = m_lstSubFolders.Columns[NAME_COLUMN_NAME],
                Tag = folder
            };
            Binder.Bind(folder, nameof(folder.Name), nameSubItem, true);
            node.SubItems.Add(nameSubItem);

            LantariaTreeListNodeStringSubItem descriptionSubItem = new LantariaTreeListNodeStringSubItem
            {
                Column = m_lstSubFolders.Columns[DESCRIPTION_COLUMN_NAME],
                Tag = folder
            };
            Binder.Bind(folder, nameof(folder.Description), descriptionSubItem, true);
            node.SubItems.Add(descriptionSubItem);

            m_lstSubFolders.Nodes.Add(node);
        }

        /// <summary>
        /// Adds a group folder 
        /// </summary>
        /// <param name="groupNode">The group node.</param>
        private void AddGroup(IHierarchicalTreeNode groupNode)
        {
            // Same layout as AddSubFolder, but for a DataStorageGroup row in the groups list; the
            // cast throws if the node wraps another type.
            DataStorageGroup group = (DataStorageGroup)groupNode.Object;

            NTreeListNode node = new NTreeListNode { Tag = groupNode };

            LantariaTreeListNodeStringSubItem nameSubItem = new LantariaTreeListNodeStringSubItem
            {
                Column = m_lstGroups.Columns[NAME_COLUMN_NAME],
                Tag = group
            };
            Binder.Bind(group, nameof(group.Name), nameSubItem, true);
            node.SubItems.Add(nameSubItem);

            LantariaTreeListNodeStringSubItem descriptionSubItem = new LantariaTreeListNodeStringSubItem
            {
                Column = m_lstGroups.Columns[DESCRIPTION_COLUMN_NAME],
                Tag = group
            };
            Binder.Bind(group, nameof(group.Description), descriptionSubItem, true);
            node.SubItems.Add(descriptionSubItem);

            m_lstGroups.Nodes.Add(node);
        }

        /// <summary>
        /// Shared by both lists; only CellContentClick is handled, and rows whose Tag is null or
        /// not an IHierarchicalTreeNode are ignored.
        /// </summary>
        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode == NItemsControl.eItemNotifyCodes.CellContentClick)
            {
                NTreeListNode node = data.Sender as NTreeListNode;
                if (node == null || node.Tag == null)
                    return;

                if (node.Tag is IHierarchicalTreeNode)
                    (node.Tag as IHierarchicalTreeNode).ActivateNode();
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private NSplitter m_spliter;
        private System.Windows.Forms.Label m_lblDescription;
        private NUIPanel m_pnlTop;
        private LantariaRichTextBox m_txtDescription;
        private NUIPanel m_pnlBottom;
        private System.Windows.Forms.TableLayoutPanel m_tableBottom;
        private System.Windows.Forms.TableLayoutPanel m_tableTop;
        private System.Windows.Forms.Label m_lblName;
        private LantariaTextBox m_txtName;
        private NGroupBox m_grpSubFolders;
        private NGroupBox m_grpGoups;
        private LantariaRadioButton m_rbnStatusDisable;
        private NTreeList m_lstSubFolders;
        private NTreeList m_lstGroups;

        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column Name here must stay equal to NAME_COLUMN_NAME or DESCRIPTION_COLUMN_NAME, or
        /// the column lookups in AddSubFolder and AddGroup will not find it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataStorageFolderPane));
            NTreeListColumn subFolderNameColumn = new NTreeListColumn();
            NTreeListColumn subFolderDescriptionColumn = new NTreeListColumn();
            NTreeListColumn groupNameColumn = new NTreeListColumn();
            NTreeListColumn groupDescriptionColumn = new NTreeListColumn();
            m_spliter = new NSplitter();
            m_lblDescription = new System.Windows.Forms.Label();
            m_pnlTop = new NUIPanel();
            m_tableTop = new System.Windows.Forms.TableLayoutPanel();
            m_lblName = new System.Windows.Forms.Label();
            m_txtName = new LantariaTextBox();
            m_grpSubFolders = new NGroupBox();
            m_lstSubFolders = new NTreeList();
            m_grpGoups = new NGroupBox();
            m_lstGroups = new NTreeList();
            m_txtDescription = new LantariaRichTextBox();
            m_pnlBottom = new NUIPanel();
            m_tableBottom = new System.Windows.Forms.TableLayoutPanel();
            m_rbnStatusDisable = new LantariaRadioButton();
            m_pnlTop.SuspendLayout();
            m_tableTop.SuspendLayout();
            m_grpSubFolders.SuspendLayout();
            m_grpGoups.SuspendLayout();
            m_pnlBottom.SuspendLayout();
            m_tableBottom.SuspendLayout();
            SuspendLayout();
            // 
            // m_spliter
            // 
            resources.ApplyResources(m_spliter, "m_spliter");
            m_spliter.MinimumSize = new System.Drawing.Size(34, 5);
            m_spliter.Name = "m_spliter";
            m_spliter.TabStop = false;
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(m_lblDescription, "m_lblDescription");
            m_lblDescription.Name = "m_lblDescription";
            // 
            // m_pnlTop
            // 
            m_pnlTop.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_pnlTop.Controls.Add(m_tableTop);
            resources.ApplyResources(m_pnlTop, "m_pnlTop");
            m_pnlTop.Name = "m_pnlTop";
            // 
            // m_tableTop
            // 
            resources.ApplyResources(m_tableTop, "m_tableTop");
            m_tableTop.Controls.Add(m_lblName, 0, 0);
            m_tableTop.Controls.Add(m_txtName, 1, 0);
            m_tableTop.Controls.Add(m_grpSubFolders, 0, 1);
            m_tableTop.Controls.Add(m_grpGoups, 0, 2);
            m_tableTop.Name = "m_tableTop";
            // 
            // m_lblName
            // 
            resources.ApplyResources(m_lblName, "m_lblName");
            m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            resources.ApplyResources(m_txtName, "m_txtName");
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = false;
            m_txtName.UseSystemPasswordChar = false;
            // 
            // m_grpSubFolders
            // 
            m_tableTop.SetColumnSpan(m_grpSubFolders, 3);
            m_grpSubFolders.Controls.Add(m_lstSubFolders);
            resources.ApplyResources(m_grpSubFolders, "m_grpSubFolders");
            m_grpSubFolders.Name = "m_grpSubFolders";
            m_grpSubFolders.TabStop = false;
            // 
            // m_lstSubFolders
            // 
            subFolderNameColumn.Header.Name = null;
            subFolderNameColumn.Header.Text = resources.GetString("resource.Text");
            subFolderNameColumn.Name = "Name";
            subFolderDescriptionColumn.Header.Name = null;
            subFolderDescriptionColumn.Header.Text = resources.GetString("resource.Text1");
            subFolderDescriptionColumn.Name = "Description";
            m_lstSubFolders.Columns.AddRange(new NTreeListColumn[] { subFolderNameColumn, subFolderDescriptionColumn });
            resources.ApplyResources(m_lstSubFolders, "m_lstSubFolders");
            m_lstSubFolders.EnableGroupBy = false;
            m_lstSubFolders.Name = "m_lstSubFolders";
            m_lstSubFolders.ItemNotify += new NLightUIItemNotifyEventHandler(OnItemNotify);
            // 
            // m_grpGoups
            // 
            m_tableTop.SetColumnSpan(m_grpGoups, 3);
            m_grpGoups.Controls.Add(m_lstGroups);
            resources.ApplyResources(m_grpGoups, "m_grpGoups");
            m_grpGoups.Name = "m_grpGoups";
            m_grpGoups.TabStop = false;
            // 
            // m_lstGroups
            // 
            groupNameColumn.Header.Name = null;
            groupNameColumn.Header.Text = resources.GetString("resource.Text2");
            groupNameColumn.Name = "Name";
            groupDescriptionColumn.Header.Name = null;
            groupDescriptionColumn.Header.Text = resources.GetString("resource.Text3");
            groupDescriptionColumn.Name = "Description";
            m_lstGroups.Columns.AddRange(new NTreeListColumn[] { groupNameColumn, groupDescriptionColumn });
            resources.ApplyResources(m_lstGroups, "m_lstGroups");
            m_lstGroups.Name = "m_lstGroups";
            m_lstGroups.ItemNotify += new NLightUIItemNotifyEventHandler(OnItemNotify);
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(m_txtDescription, "m_txtDescription");
            m_txtDescription.HiglightColor = RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = RtfColor.Black;
            m_txtDescription.Value = "";
            // 
            // m_pnlBottom
            // 
            m_pnlBottom.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_pnlBottom.Controls.Add(m_tableBottom);
            resources.ApplyResources(m_pnlBottom, "m_pnlBottom");
            m_pnlBottom.MinimumSize = new System.Drawing.Size(0, 50);
            m_pnlBottom.Name = "m_pnlBottom";
            // 
            // m_tableBottom
            // 
            resources.ApplyResources(m_tableBottom, "m_tableBottom");
            m_tableBottom.Controls.Add(m_lblDescription, 0, 0);
            m_tableBottom.Controls.Add(m_txtDescription, 0, 1);
            m_tableBottom.Name = "m_tableBottom";
            // 
            // m_rbnStatusDisable
            // 
            resources.ApplyResources(m_rbnStatusDisable, "m_rbnStatusDisable");
            m_rbnStatusDisable.ButtonProperties.BorderOffset = 2;
            m_rbnStatusDisable.Name = "m_rbnStatusDisable";
            m_rbnStatusDisable.Tag = "";
            // 
            // DataStorageFolderPane
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_spliter);
            Controls.Add(m_pnlTop);
            Controls.Add(m_pnlBottom);
            MinimumSize = new System.Drawing.Size(600, 350);
            Name = "DataStorageFolderPane";
            m_pnlTop.ResumeLayout(false);
            m_tableTop.ResumeLayout(false);
            m_tableTop.PerformLayout();
            m_grpSubFolders.ResumeLayout(false);
            m_grpGoups.ResumeLayout(false);
            m_pnlBottom.ResumeLayout(false);
            m_tableBottom.ResumeLayout(false);
            m_tableBottom.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

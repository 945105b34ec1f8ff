/*
 * Shows event items as rows of a Nevron tree list, one top-level node per item, with the item kept
 * in the node's Tag. The constructor builds the designer columns, looks them up by name into
 * fields, and only then creates the nested collection, so every column field is set before any row
 * can be made. Callers change rows only through EventItems, which has no storage of its own and
 * works directly on the tree list's Nodes. The Show* properties toggle column visibility, and
 * ApplySorting re-applies an active column sort.
 */
#nullable enable

using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Events.Obsolete;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    public class EventTreeList : UserControl
    {
        /// <summary>
        /// Created once in the constructor and handed out by EventItems; every add, remove and
        /// update of rows goes through it.
        /// </summary>
        private readonly EventCollection m_collection;
        /// <summary>
        /// These fields start as null! and are filled by InitializeColumns; the Show* properties,
        /// CreateNode and UpdateNode all rely on them being set.
        /// </summary>
        private NTreeListColumn m_colDataDomain = null!;
        private NTreeListColumn m_colServer = null!;
        private NTreeListColumn m_colMessage = null!;
        private NTreeListColumn m_colTimeStamp = null!;
        private NTreeListColumn m_colLevel = null!;
        private NTreeListColumn m_colPoint = null!;
        private NTreeListColumn m_colHardwareHierarchy = null!;
        private NTreeListColumn m_colMachineryHierarchy = null!;
        private NTreeListColumn m_colAcknowledge = null!;
        private IContainer? components = null;
        private NTreeList m_treeList = null!;

        public EventCollection EventItems => m_collection;

        /// <summary>
        /// Hiding a column only changes its visibility; the sub-items for that column are still
        /// created and, where UpdateNode sets them, still filled.
        /// </summary>
        public bool ShowDataDomain
        {
            get => m_colDataDomain.Visible;
            set => m_colDataDomain.Visible = value;
        }

        public bool ShowServer
        {
            get => m_colServer.Visible;
            set => m_colServer.Visible = value;
        }

        public bool ShowLevel
        {
            get => m_colLevel.Visible;
            set => m_colLevel.Visible = value;
        }

        public bool ShowPoint
        {
            get => m_colPoint.Visible;
            set => m_colPoint.Visible = value;
        }

        public bool ShowHardwareHierarchy
        {
            get => m_colHardwareHierarchy.Visible;
            set => m_colHardwareHierarchy.Visible = value;
        }

        public bool ShowMachineryHierarchy
        {
            get => m_colMachineryHierarchy.Visible;
            set => m_colMachineryHierarchy.Visible = value;
        }

        public bool ShowAcknowledge
        {
            get => m_colAcknowledge.Visible;
            set => m_colAcknowledge.Visible = value;
        }

        public EventTreeList()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates the columns that this looks up by
            // name.
            InitializeColumns();

            // Created last so that any row added through it finds the column fields already set.
            m_collection = new EventCollection(this);
        }

        public void ApplySorting()
        {
            // Picks the first column, in column order, whose SortMode is not None; if no column
            // has a sort mode, nothing is sorted.
            var column = m_treeList.Columns.Cast<NTreeListColumn>().Where(c => c.SortMode != TreeListSortMode.None).FirstOrDefault();
            if (column is not null)
            {
                m_treeList.SortColumn(column, column.SortMode);
            }
        }

        private void InitializeColumns()
        {
            // Each key must match the Name given to the column in InitializeComponent.
            m_colDataDomain = m_treeList.Columns["DataDomainColumn"];
            m_colServer = m_treeList.Columns["ServerColumn"];
            m_colMessage = m_treeList.Columns["MessageColumn"];
            m_colTimeStamp = m_treeList.Columns["TimeStampColumn"];
            m_colLevel = m_treeList.Columns["LevelColumn"];
            m_colPoint = m_treeList.Columns["PointColumn"];
            m_colHardwareHierarchy = m_treeList.Columns["HardwareHierarchyColumn"];
            m_colMachineryHierarchy = m_treeList.Columns["MachineryHierarchyColumn"];
            m_colAcknowledge = m_treeList.Columns["AcknowledgeColumn"];
        }
        
        /// <summary>
        /// Builds an empty row with one sub-item per column, each bound through its Column
        /// property; UpdateNode finds sub-items by that binding, not by position.
        /// </summary>
        private NTreeListNode CreateNode()
        {
            var dataDomainNodeSubItem = new NTreeListNodeStringSubItem()
            {
                Column = m_colDataDomain
            };

            var serverNodeSubItem = new NTreeListNodeStringSubItem()
            {
                Column = m_colServer
            };

            var messageNodeSubItem = new NTreeListNodeStringSubItem()
            {
                Column = m_colMessage
            };

            var levelImageSubStringItem = new NTreeListNodeImageSubItem()
            {
                Column = m_colLevel,
            };

            // The format is fixed when the node is made; for the en-US culture it becomes
            // "M/d/yyyy h:mm:ss tt", and later culture changes do not reach existing nodes.
            var culture = CultureInfo.CurrentUICulture.DateTimeFormat;
            var timeStampNodeSubItem = new NTreeListNodeDateTimeSubItem()
            {
                Column = m_colTimeStamp,
                FormatString = $"{culture.ShortDatePattern} {culture.LongTimePattern}"
            };

            var pointNodeSubItem = new NTreeListNodeStringSubItem()
            {
                Column = m_colPoint
            };

            var hardwareHierarchyNodeSubItem = new NTreeListNodeStringSubItem()
            {
                Column = m_colHardwareHierarchy
            };

            var machineryHierarchyNodeSubItem = new NTreeListNodeStringSubItem()
            {
                Column = m_colMachineryHierarchy
            };

            var acknowledgeNodeSubItem = new NTreeListNodeBooleanSubItem()
            {
                Column = m_colAcknowledge
            };

            var node = new NTreeListNode();
            node.SubItems.AddRange(new NTreeListNodeSubItem[]
            {
                dataDomainNodeSubItem,
                serverNodeSubItem,
                messageNodeSubItem,
                levelImageSubStringItem,
                timeStampNodeSubItem,
                pointNodeSubItem,
                hardwareHierarchyNodeSubItem,
                machineryHierarchyNodeSubItem,
                acknowledgeNodeSubItem
            });

            return node;
        }

        /// <summary>
        /// Tag is set first so that Contains, Remove, RemoveKey and TrySetValue can find the node
        /// by this item or its identifier. Each cast matches the sub-item type CreateNode made for
        /// that column. The server, point and hierarchy sub-items are left as they are.
        /// </summary>
        private void UpdateNode(NTreeListNode node, ILantariaEventItem item)
        {
            node.Tag = item;
            // The time stamp is converted to local time before display.
            foreach (var subItem in node.SubItems.Cast<NTreeListNodeSubItem>())
            {
                if (subItem.Column.Equals(m_colDataDomain))
                {
                    ((NTreeListNodeStringSubItem)subItem).Text = item.Configuration.DataDomain.ToLocalizedString();
                }
                else if (subItem.Column.Equals(m_colServer))
                {
                }
                else if (subItem.Column.Equals(m_colMessage))
                {
                    ((NTreeListNodeStringSubItem)subItem).Text = item.Message;
                }
                else if (subItem.Column.Equals(m_colLevel))
                {
                    ((NTreeListNodeImageSubItem)subItem).Image = item.Level.GetIcon();
                }
                else if (subItem.Column.Equals(m_colTimeStamp))
                {
                    ((NTreeListNodeDateTimeSubItem)subItem).Value = item.TimeStamp.ToLocalTime();
                }
                else if (subItem.Column.Equals(m_colPoint))
                {
                }
                else if (subItem.Column.Equals(m_colHardwareHierarchy))
                {
                }
                else if (subItem.Column.Equals(m_colMachineryHierarchy))
                {
                }
                else if (subItem.Column.Equals(m_colAcknowledge))
                {
                    ((NTreeListNodeBooleanSubItem)subItem).Value = item.Acknowledged;
                }
                else
                {
                    // Reached only by a sub-item bound to a column outside the nine fields; nodes
                    // from CreateNode never get here.
                    throw new NotSupportedException();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            NTreeListColumn dataDomainTreeListColumn = new NTreeListColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventTreeList));
            NTreeListColumn serverTreeListColumn = new NTreeListColumn();
            NTreeListColumn messageTreeListColumn = new NTreeListColumn();
            NTreeListColumn timeStampTreeListColumn = new NTreeListColumn();
            NTreeListColumn eventTypeTreeListColumn = new NTreeListColumn();
            NTreeListColumn pointTreeListColumn = new NTreeListColumn();
            NTreeListColumn hardwareHierarchyTreeListColumn = new NTreeListColumn();
            NTreeListColumn machineryHierarchyTreeListColumn = new NTreeListColumn();
            NTreeListColumn acknowledgeTreeListColumn = new NTreeListColumn();
            m_treeList = new NTreeList();
            SuspendLayout();
            // 
            // m_treeList
            // 
            m_treeList.AutoSizeColumns = false;
            dataDomainTreeListColumn.ContentAlign = System.Drawing.ContentAlignment.MiddleCenter;
            dataDomainTreeListColumn.Header.Name = resources.GetString("DataDomainColumn.Header.Name");
            dataDomainTreeListColumn.Header.Text = resources.GetString("DataDomainColumn.Header.Text");
            dataDomainTreeListColumn.Name = "DataDomainColumn";
            dataDomainTreeListColumn.Width = 50;
            serverTreeListColumn.Header.Name = resources.GetString("ServerColumn.Header.Name");
            serverTreeListColumn.Header.Text = resources.GetString("ServerColumn.Header.Text");
            serverTreeListColumn.MinimumWidth = 50;
            serverTreeListColumn.Name = "ServerColumn";
            serverTreeListColumn.Width = 180;
            messageTreeListColumn.CanGroupBy = false;
            messageTreeListColumn.Header.Name = resources.GetString("MessageColumn.Header.Name");
            messageTreeListColumn.Header.Text = resources.GetString("MessageColumn.Header.Text");
            messageTreeListColumn.Name = "MessageColumn";
            messageTreeListColumn.Width = 250;
            timeStampTreeListColumn.Header.Name = resources.GetString("TimeStampColumn.Header.Name");
            timeStampTreeListColumn.Header.Text = resources.GetString("TimeStampColumn.Header.Text");
            timeStampTreeListColumn.Name = "TimeStampColumn";
            eventTypeTreeListColumn.Header.Name = resources.GetString("LevelColumn.Header.Name");
            eventTypeTreeListColumn.Header.Text = resources.GetString("LevelColumn.Header.Text");
            eventTypeTreeListColumn.Name = "LevelColumn";
            pointTreeListColumn.Header.Name = resources.GetString("PointColumn.Header.Name");
            pointTreeListColumn.Header.Text = resources.GetString("PointColumn.Header.Text");
            pointTreeListColumn.Name = "PointColumn";
            hardwareHierarchyTreeListColumn.Header.Name = resources.GetString("HardwareHierarchyColumn.Header.Name");
            hardwareHierarchyTreeListColumn.Header.Text = resources.GetString("HardwareHierarchyColumn.Header.Text");
            hardwareHierarchyTreeListColumn.Name = "HardwareHierarchyColumn";
            machineryHierarchyTreeListColumn.Header.Name = resources.GetString("MachineryHierarchyColumn.Header.Name");
            machineryHierarchyTreeListColumn.Header.Text = resources.GetString("MachineryHierarchyColumn.Header.Text");
            machineryHierarchyTreeListColumn.Name = "MachineryHierarchyColumn";
            acknowledgeTreeListColumn.Header.Name = resources.GetString("AcknowledgeColumn.Header.Name");
            acknowledgeTreeListColumn.Header.Text = resources.GetString("AcknowledgeColumn.Header.Text");
            acknowledgeTreeListColumn.Name = "AcknowledgeColumn";
            m_treeList.Columns.AddRange(new NTreeListColumn[] {
            dataDomainTreeListColumn,
            serverTreeListColumn,
            messageTreeListColumn,
            timeStampTreeListColumn,
            eventTypeTreeListColumn,
            pointTreeListColumn,
            hardwareHierarchyTreeListColumn,
            machineryHierarchyTreeListColumn,
            acknowledgeTreeListColumn});
            resources.ApplyResources(m_treeList, "m_treeList");
            m_treeList.Name = "m_treeList";
            m_treeList.ShowRowHeader = false;
            // 
            // EventTreeList
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_treeList);
            Name = "EventTreeList";
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Presents the tree list's top-level nodes as a collection of the items stored in their
        /// Tags.
        /// </summary>
        public class EventCollection : ICollection<ILantariaEventItem>
        {
            private readonly EventTreeList m_treeList;

            /// <summary>
            /// Counts top-level nodes only, which is one per added item.
            /// </summary>
            public int Count => m_treeList.m_treeList.Nodes.Count;
            bool ICollection<ILantariaEventItem>.IsReadOnly => false;

            /// <summary>
            /// Internal, so only the owning control creates it, passing itself as the owner.
            /// </summary>
            internal EventCollection(EventTreeList treeList) => m_treeList = treeList;

            /// <summary>
            /// Appends a new row at the end without re-sorting; call ApplySorting afterwards to
            /// restore the order. Adding the same item twice gives two rows.
            /// </summary>
            public void Add(ILantariaEventItem item)
            {
                var node = m_treeList.CreateNode();
                m_treeList.UpdateNode(node, item);
                m_treeList.m_treeList.Nodes.Add(node);
            }

            public void Clear()
            {
                m_treeList.m_treeList.Nodes.Clear();
            }

            public bool Contains(ILantariaEventItem item)
            {
                // Compares with the == operator, not Equals, so a different instance describing
                // the same event is not found.
                return m_treeList.m_treeList.Nodes.Cast<NTreeNode>().FirstOrDefault(n => (n.Tag as ILantariaEventItem) == item) is not null;
            }

            public bool Remove(ILantariaEventItem item)
            {
                // Only the first matching node is removed; if the item was added twice, the other
                // row stays.
                var node = m_treeList.m_treeList.Nodes.Cast<NTreeNode>().FirstOrDefault(n => (n.Tag as ILantariaEventItem) == item);
                if (node is not null)
                {
                    m_treeList.m_treeList.Nodes.Remove(node);
                    return true;
                }
                return false;
            }

            public bool RemoveKey(ILantariaEventItemIdentifier identifier)
            {
                // Matches by Identifier.Equals instead of by instance; the null-conditional skips
                // nodes whose Tag is not an event item.
                var node = m_treeList.m_treeList.Nodes.Cast<NTreeNode>().FirstOrDefault(n => (n.Tag as ILantariaEventItem)?.Identifier.Equals(identifier) == true);
                if (node is not null)
                {
                    m_treeList.m_treeList.Nodes.Remove(node);
                    return true;
                }
                return false;
            }

            public bool TrySetValue(ILantariaEventItemIdentifier identifier, ILantariaEventItem item)
            {
                // Cast to NTreeListNode because UpdateNode needs it. A match gets the new item as
                // its Tag and refreshed cells, but the rows are not re-sorted.
                var node = m_treeList.m_treeList.Nodes.Cast<NTreeListNode>().FirstOrDefault(n => (n.Tag as ILantariaEventItem)?.Identifier.Equals(identifier) == true);
                if (node is not null)
                {
                    m_treeList.UpdateNode(node, item);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Copies a snapshot of the items in node order; the destination needs room for Count
            /// entries from arrayIndex on.
            /// </summary>
            void ICollection<ILantariaEventItem>.CopyTo(ILantariaEventItem[] array, int arrayIndex)
                => Array.Copy(m_treeList.m_treeList.Nodes.Cast<NTreeNode>().Select(n => n.Tag as ILantariaEventItem).ToArray(), 0, array, arrayIndex, m_treeList.m_treeList.Nodes.Count);

            /// <summary>
            /// Enumerates the live Nodes lazily, so rows changed during enumeration affect what it
            /// yields.
            /// </summary>
            IEnumerator<ILantariaEventItem> IEnumerable<ILantariaEventItem>.GetEnumerator()
                => m_treeList.m_treeList.Nodes.Cast<NTreeNode>().Select(n => n.Tag as ILantariaEventItem).GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<ILantariaEventItem>)this).GetEnumerator();
        }
    }
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
    /// <summary>
    /// Describes a list of points attached to a tachometer/speed sensor 
    /// </summary>
    /// <remarks>
    /// You must call this user controls to Initialize(...) method to initialize it. If this is not done
    /// the points list will stay empty.
    /// For update, you must rebind the list. 
    /// </remarks>
    public partial class AttachedPointsList : UserControl
    {
        #region Constructors

        /// <summary>
        /// Each column gets a comparer built with its own index, so sorting by any column compares
        /// that column's subitem. This must run after InitializeComponent, which creates the
        /// columns.
        /// </summary>
        public AttachedPointsList()
        {
            InitializeComponent();

            for (int i = 0; i < m_lstPoints.Columns.Count; i++)
            {
                this.m_lstPoints.Columns[i].Comparer = new TreeListItemComparer(new StandardSortComparer(), i);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the list of attached points
        /// </summary>
        /// <param name="points"></param>
        /// <see cref="Clear"/>
        /// <remarks>This method does not clear the list before populating it. For clearing the list, you have call the method Clear()</remarks>
        public void Initialize(IEnumerable<IPoint> points)
        {
            this.PopulateAttachedPoints(points);
        }

        /// <summary>
        /// Clear the list of attached points
        /// </summary>
        public void Clear()
        {
            // Bindings are released while the nodes are still in the list. ClearAllNodes comes
            // last because afterwards the nodes can no longer be reached.
            foreach (NTreeListNode node in m_lstPoints.Nodes)
            {
                this.UnbindAttachedPoint(node);
            }

            m_lstPoints.ClearAllNodes();
        }

        /// <summary>
        /// Bind a IEnumerable&lt;IPoint&gt; to the points list
        /// </summary>
        /// <param name="parent">Binding parent</param>
        /// <param name="collectionName">Name of the collection property</param>
        /// <exception cref="ArgumentNullException">The parent is null</exception>
        public void BindPointsWatcher(object parent, string collectionName)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // From now on, each change of the watched collection rebuilds the whole list through
            // OnPointsWatcherValueChanged.
            Binder.Bind(parent, collectionName, m_pointsWatcher, true);
        }

        /// <summary>
        /// Destroy a IEnumerable&lt;IPoint&gt; binding to the points list
        /// </summary>
        /// <param name="parent">Binding parent</param>
        /// <param name="collectionName">Name of the collection property</param>
        /// <exception cref="ArgumentNullException">The parent is null</exception>
        public void UnbindPointsWatcher(object parent, string collectionName)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            Binder.Unbind(parent, collectionName, m_pointsWatcher);
        }
        #endregion

        #region Private Helper Methods

        private void PopulateAttachedPoints(IEnumerable<IPoint> points)
        {
            // This removes the nodes without unbinding their subitems. Only Clear() releases the
            // per-point bindings.
            m_lstPoints.ClearAllNodes();

            foreach (var point in points)
            {
                this.AddAttachedPointListItem(point);
            }

            // The list is sorted once, by name, after every row has been added, using the comparer
            // set in the constructor.
            m_lstPoints.SortColumn(m_lstPoints.Columns[0], TreeListSortMode.Ascending);
        }

        /// <summary>
        /// Add one point in the atached points list
        /// </summary>
        /// <param name="point"></param>
        private void AddAttachedPointListItem(IPoint point)
        {
            // Null entries are skipped, so the list can have fewer rows than the input sequence.
            if (point == null)
            {
                return;
            }

            //initialize data
            NTreeListNode node = new NTreeListNode();
            // UnbindAttachedPoint reads the point back from Tag to find its bindings.
            node.Tag = point;

            //name
            LantariaTreeListNodeStringSubItem itemName = new LantariaTreeListNodeStringSubItem();
            itemName.Column = m_lstPoints.Columns["ColName"];
            Binder.Bind(point, PropertyNames.PortName, typeof(IPoint), itemName);

            //number
            LantariaTreeListNodeStringSubItem itemNumber = new LantariaTreeListNodeStringSubItem();
            itemNumber.Column = m_lstPoints.Columns["ColNumber"];

            // Only probes that have an angle get a bound number; other points leave this column
            // empty. The cast relies on every Probe point being an ISinglePoint, otherwise it
            // throws.
            if (point.PointType == PointType.SinglePoint && ((ISinglePoint)point).HasAngle)
            {
                Binder.Bind(point, PropertyNames.SensorSurveillanceSupervisorSensorAngle,
                    typeof(ISinglePoint), itemNumber);
            }


            //path
            LantariaTreeListNodeStringSubItem itemPath = new LantariaTreeListNodeStringSubItem();
            // The path text is computed once here and only changes when the list is repopulated.
            itemPath.Column = m_lstPoints.Columns["ColPath"];
            IEnumerable<IConfigurationNode> machineRefs;
            // Manual binding for the path -> readonly
            itemPath.Text = point.GetStringHierarchy(
                ConfigurationView.Hardware, true, false, true, out machineRefs);

            // add a new node in the list
            node.SubItems.AddRange(new NTreeListNodeSubItem[] { itemName, itemNumber, itemPath });
            m_lstPoints.Nodes.Add(node);
        }

        /// <summary>
        /// Unbind a point from its property
        /// </summary>
        /// <param name="node">the list node holding the point</param>
        private void UnbindAttachedPoint(NTreeListNode node)
        {
            if (node == null)
            {
                return;
            }

            var point = node.Tag as IPoint;

            if (point != null)
            {
                foreach (NTreeListNodeSubItem item in node.SubItems)
                {
                    // Subitems are matched by column reference, not by their position.
                    if (item.Column == m_lstPoints.Columns["ColName"])
                    {
                        Binder.Unbind(point,
                                      PropertyNames.PortName,
                                      typeof(IPoint),
                                      (LantariaTreeListNodeStringSubItem)item);
                    }
                    else if (item.Column == m_lstPoints.Columns["ColNumber"])
                    {
                        // This must mirror the condition used when binding, so only bindings that
                        // were actually made are released.
                        if (point.PointType == PointType.SinglePoint && ((ISinglePoint)point).HasAngle)
                        {
                            Binder.Unbind(point,
                                          PropertyNames.SensorSurveillanceSupervisorSensorAngle,
                                          typeof(ISinglePoint),
                                          (LantariaTreeListNodeStringSubItem)item);
                        }
                    }
                    else if (item.Column == m_lstPoints.Columns["ColPath"])
                    {
                        ((LantariaTreeListNodeStringSubItem)item).Text = null;
                    }
                }
            }
        }

        /// <summary>
        /// Action to execute when the <see cref="m_pointsWatcher"/> changed value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPointsWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // A null value or a value that is not a sequence of IPoint leaves the current list
            // untouched.
            IEnumerable<IPoint> points = args.Value as IEnumerable<IPoint>;

            if (points != null)
            {
                // Clear runs first so the old per-point bindings are released before the list is
                // rebuilt.
                this.Clear();
                this.Initialize(points);
            }
        }



        #endregion
    }
}

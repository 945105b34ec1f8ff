/*
 * Lists the points of the node's whole configuration that the machinery node could still take, and
 * lets the user pick one or more of them. The constructor fills the list once, and SelectedPoints
 * reads the chosen rows back through their Tag. OK is enabled only while a row is selected, and
 * the buttons' designer-set DialogResult tells the caller which one closed the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using LantariaConfiguration = ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration;

#pragma warning disable 1591

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

public partial class AddPointDialog : Old.LantariaForm
{
    
    public AddPointDialog(MachineryConfigurationNode node)
    {
        if (node == null)
            throw new ArgumentNullException(@"node");

        InitializeComponent();

        m_node = node;
        PopulatePoints();
        SetControlState();

        // Done after PopulatePoints so the width fits the filled hierarchy text.
        Hierarchy.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
    }

    public IEnumerable<IPoint> SelectedPoints
    {
        get
        {
            // Deferred over the current selection, so read it after ShowDialog returns and before
            // the form is disposed.
            return m_lstPoints.SelectedItems
                .Cast<ListViewItem>().Select(i => i.Tag as IPoint);
        }
    }

    private void PopulatePoints()
    {
        // Points come from the whole configuration, so the node must belong to an
        // LantariaConfiguration.
        var root = m_node.Root as LantariaConfiguration;
        if (root == null)
            throw new ArgumentException("Node does not have a valid root node !");

        var points = root.GetPoints();
            
        if (points.Count > 0)
        {
            foreach (var point in points)
            {
                // Skips points the node already holds and those that refuse association with it;
                // the list view sorts the rest ascending.
                if (!m_node.Points.Contains(point) && point.CanBeAssociated(m_node))
                    AddPoint(point);
            }
        }
    }

    private void AddPoint(IPoint point)
    {
        // Four cells for the four columns: name, angle only for single points that have one,
        // hardware hierarchy, and "X" when the point is already tied to some machinery node.
        var li = new ListViewItem(new string[]{
            point.Name,
            point.PointType == PointType.SinglePoint && ((ISinglePoint)point).HasAngle
                ?((ISinglePoint)point).Angle.ToString()
                :string.Empty,
            point.GetStringHierarchy(ConfigurationView.Hardware, true, false, true, out _),
            point.AssociatedMachineryNode == null ?string.Empty:@"X"
        }) {Tag = point};
        m_lstPoints.Items.Add(li);
    }

    private void SetControlState()
    {
        m_btnOk.Enabled = m_lstPoints.SelectedItems.Count > 0;
    }

    private void OnBtnOkClick(object sender, EventArgs e)
    {
        Close();
    }

    private void OnBtnCancelClick(object sender, EventArgs e)
    {
        Close();
    }

    private void OnLstPointsSelectedIndexChanged(object sender, EventArgs e)
    {
        SetControlState();
    }

    private readonly MachineryConfigurationNode m_node;
}

/*
 * Shows two tree views of system-manager nodes, hosts and devices, each on its own band of a
 * navigation pane. Assigning Providers empties both trees and gives each provider to the tree that
 * matches its NodesCategory. SelectedNodes and the SelectionChanged event always follow the band
 * that is currently visible. F5, or a refresh request from either tree, forces a full refresh on
 * every provider.
 */
using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using Nevron.UI.WinForm.Controls;

using System.Drawing;

using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Controls;

public partial class SystemExplorerView : UserControl
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("SystemManager.Controls.SystemExplorerView");

    private System.ComponentModel.IContainer components;
    private Nevron.UI.WinForm.Controls.NNavigationPane m_navigationPane;
    private Nevron.UI.WinForm.Controls.NNavigationPaneBand m_bndHosts;
    private Nevron.UI.WinForm.Controls.NNavigationPaneBand m_bndDevices;
    private SystemManagerTreeView m_treeHosts;
    private SystemManagerTreeView m_treeDevices;

    public event EventHandler SelectionChanged;

    public ISystemManagerRootNodeProvider[] Providers
    {
        get
        {
            // Union drops a provider that appears in both lists.
            return m_treeHosts.Providers.Union(m_treeDevices.Providers).ToArray();
        }
        set
        {
            // Both lists are emptied first, so an assignment replaces the providers rather than
            // adding to them.
            m_treeHosts.Providers.Clear();
            m_treeDevices.Providers.Clear();
            if (value != null)
            {
                foreach (var provider in value)
                {
                    switch (provider.NodesCategory)
                    {
                        case SystemManagerNodeCategory.Hosts:
                            m_treeHosts.Providers.Add(provider);
                            break;

                        case SystemManagerNodeCategory.Devices:
                            m_treeDevices.Providers.Add(provider);
                            break;

                        default:
                            // A provider of any other category stops the assignment with
                            // NotSupportedException, and providers already placed stay in their
                            // trees.
                            throw new System.NotSupportedException();
                    }
                }
            }
        }
    }

    public ISystemManagerNode[] SelectedNodes
    {
        get
        {
            // Only the tree on the visible band is asked, so nodes still selected in the hidden
            // tree are ignored.
            switch (GetSelectedCategory())
            {
                case SystemManagerNodeCategory.Hosts:
                    return m_treeHosts.SelectedNodes;

                case SystemManagerNodeCategory.Devices:
                    return m_treeDevices.SelectedNodes;

                default: throw new System.NotSupportedException();
            }
        }
    }

    public SystemExplorerView()
    {
        InitializeComponent();
    }

    public void ForceFullRefresh()
    {
        foreach (var provider in Providers)
        {
            provider.ForceFullRefresh();
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.F5)
        {
            // The key is still passed to the base handler afterwards, so F5 is not consumed here.
            this.ForceFullRefresh();
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    private SystemManagerNodeCategory GetSelectedCategory()
    {
        // Maps the selected band to its category; a band that is neither of the two throws
        // NotSupportedException.
        var selectedBand = this.m_navigationPane.Bands[this.m_navigationPane.SelectedIndex];
        if (selectedBand == this.m_bndHosts)
        {
            return SystemManagerNodeCategory.Hosts;
        }
        else if (selectedBand == this.m_bndDevices)
        {
            return SystemManagerNodeCategory.Devices;
        }
        else
        {
            throw new System.NotSupportedException();
        }
    }

    private void OnSelectionChanged(object sender, System.EventArgs e)
    {
        var selectedCategory = GetSelectedCategory();

        // Raise an event to notify that current selection changed
        if (SelectionChanged != null)
        {
            // A band switch always raises the event, while a tree's selection change raises it
            // only when that tree is on the visible band.
            if (sender == m_navigationPane
                || (selectedCategory == SystemManagerNodeCategory.Hosts && sender == m_treeHosts)
                || (selectedCategory == SystemManagerNodeCategory.Devices && sender == m_treeDevices))
            {
                SelectionChanged(this, System.EventArgs.Empty);
            }
        }
    }

    private void OnRefreshAsked(object sender, EventArgs e)
    {
        this.ForceFullRefresh();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Wires the band switch and both trees' selection changes to OnSelectionChanged, and both
    /// trees' RefreshAsked events to OnRefreshAsked.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemExplorerView));
        this.m_navigationPane = new Nevron.UI.WinForm.Controls.NNavigationPane();
        this.m_bndHosts = new Nevron.UI.WinForm.Controls.NNavigationPaneBand();
        this.m_treeHosts = new SystemManagerTreeView();
        this.m_bndDevices = new Nevron.UI.WinForm.Controls.NNavigationPaneBand();
        this.m_treeDevices = new SystemManagerTreeView();
        ((System.ComponentModel.ISupportInitialize)(this.m_navigationPane)).BeginInit();
        this.m_navigationPane.SuspendLayout();
        this.m_bndHosts.SuspendLayout();
        this.m_bndDevices.SuspendLayout();
        this.SuspendLayout();
        //
        // m_navigationPane
        //
        this.m_navigationPane.ButtonsPreferredHeight = -38;
        this.m_navigationPane.CaptionItem.Style.TextRenderMode = Nevron.UI.TextRenderMode.Default;
        this.m_navigationPane.CaptionItem.Text = resources.GetString("m_navigationPane.CaptionItem.Text");
        this.m_navigationPane.Controls.Add(this.m_bndHosts);
        this.m_navigationPane.Controls.Add(this.m_bndDevices);
        this.m_navigationPane.DisplayOptionsCommand = false;
        resources.ApplyResources(this.m_navigationPane, "m_navigationPane");
        this.m_navigationPane.Name = "m_navigationPane";
        this.m_navigationPane.SelectedIndex = 0;
        this.m_navigationPane.SelectedBandChanged += new System.EventHandler(this.OnSelectionChanged);
        //
        // m_bndHosts
        //
        this.m_bndHosts.Controls.Add(this.m_treeHosts);
        resources.ApplyResources(this.m_bndHosts, "m_bndHosts");
        this.m_bndHosts.Name = "m_bndHosts";
        //
        // m_treeHosts
        //
        resources.ApplyResources(this.m_treeHosts, "m_treeHosts");
        this.m_treeHosts.Name = "m_treeHosts";
        this.m_treeHosts.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
        this.m_treeHosts.RefreshAsked += new System.EventHandler(this.OnRefreshAsked);
        //
        // m_bndDevices
        //
        this.m_bndDevices.Controls.Add(this.m_treeDevices);
        resources.ApplyResources(this.m_bndDevices, "m_bndDevices");
        this.m_bndDevices.Name = "m_bndDevices";
        //
        // m_treeDevices
        //
        resources.ApplyResources(this.m_treeDevices, "m_treeDevices");
        this.m_treeDevices.Name = "m_treeDevices";
        this.m_treeDevices.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
        this.m_treeDevices.RefreshAsked += new System.EventHandler(this.OnRefreshAsked);
        //
        // SystemExplorerView
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_navigationPane);
        this.Name = "SystemExplorerView";
        ((System.ComponentModel.ISupportInitialize)(this.m_navigationPane)).EndInit();
        this.m_navigationPane.ResumeLayout(false);
        this.m_bndHosts.ResumeLayout(false);
        this.m_bndDevices.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}

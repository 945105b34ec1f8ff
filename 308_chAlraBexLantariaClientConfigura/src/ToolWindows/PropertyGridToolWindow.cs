/*
 * Hosts a PropertyGrid that edits the multi-edit wrappers handed in through SelectedObjects, and
 * links itself to whichever MultiEditGridContainer becomes the active node client. The constructor
 * subscribes to DocumentManager's node-change events and Dispose removes them; before a change the
 * outgoing container is unlinked and the selection cleared, after it the incoming container is
 * linked. A value change in any wrapper refreshes the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows
{
    public class PropertyGridToolWindow : UserControl
    {
        IContainer? components;

        PropertyGrid m_grid;

        public MultiEditConfigurationNodeWrapper[] SelectedObjects
        {
            get => [.. m_grid.SelectedObjects.OfType<MultiEditConfigurationNodeWrapper>()];
            // Previous wrappers are unhooked and disposed before the new ones are shown, so the
            // window owns the wrappers it is given; setting null, as on a node change, disposes
            // the current ones.
            set
            {
                if (m_grid.SelectedObject != null)
                {
                    foreach (var item in m_grid.SelectedObjects.OfType<MultiEditConfigurationNodeWrapper>())
                    {
                        item.PropertyValueChanged -= OnPropertyValueChanged;
                        item.Dispose();
                    }
                }
                m_grid.SelectedObjects = value;
                if (m_grid.SelectedObject != null)
                {
                    foreach (var item in m_grid.SelectedObjects.OfType<MultiEditConfigurationNodeWrapper>())
                    {
                        item.PropertyValueChanged += OnPropertyValueChanged;
                    }
                }
            }
        }

        public PropertyGridToolWindow()
        {
            InitializeComponent();

            // Both handlers are removed again in Dispose, so the manager stops calling into a
            // disposed window.
            DocumentManager.ActiveNodeChanged += OnActiveNodeChanged;
            DocumentManager.ActiveNodeChanging += OnActiveNodeChanging;
        }

        void OnActiveNodeChanged(object? sender, EventArgs e)
        {
            // Links this window only when the container is not already linked to it.
            if (DocumentManager.ActiveNodeClient is MultiEditGridContainer mgc && mgc.PropertyGridToolWindow != this)
            {
                mgc.PropertyGridToolWindow = this;
            }
        }

        void OnActiveNodeChanging(object? sender, EventArgs e)
        {
            if(DocumentManager.ActiveNodeClient is MultiEditGridContainer multiEditGridContainer)
            {
                multiEditGridContainer.PropertyGridToolWindow = null;
                SelectedObjects = null;
            }
        }

        /// <summary>
        /// Refreshes the whole grid so every shown value is read again after one wrapper changes.
        /// </summary>
        void OnPropertyValueChanged(object? sender, EventArgs e)
        {
            m_grid.Refresh();
        }

        public void Clear()
        {
            m_grid.SelectedObjects = [];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DocumentManager.ActiveNodeChanged -= OnActiveNodeChanged;
                DocumentManager.ActiveNodeChanging -= OnActiveNodeChanging;
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            m_grid = new PropertyGrid();
            SuspendLayout();
            m_grid.Dock = DockStyle.Fill;
            m_grid.Location = new System.Drawing.Point(0, 0);
            m_grid.Name = "m_grid";
            m_grid.PropertySort = PropertySort.NoSort;
            m_grid.Size = new System.Drawing.Size(636, 564);
            m_grid.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_grid);
            Name = "PropertyGridToolWindow";
            Size = new System.Drawing.Size(636, 564);
            ResumeLayout(false);
        }
    }
}

/*
 * A DevExpress user control that serves as the base for settings panes arranged as a tree, each
 * pane holding child panes keyed by their Id. AddSubPane stores a child and records this pane as
 * the child's ParentRootPane. Subclasses override Id and the load, check, process and cancel
 * hooks; the base hooks do nothing, and CheckChanges returns true. A pane asks its host to switch
 * panes by raising RedirectToPane with the target Guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    public class SettingsItemPaneBase : DevExpress.XtraEditors.XtraUserControl
    {
        SettingsItemPaneBase m_parentRootPane;

        private IContainer components;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event EventHandler<SettingsItemPaneBase, EventArgs<Guid>> RedirectToPane;

        [Browsable(false)]
        public virtual Guid Id
        {
            get
            {
                // In the designer each read returns a new Guid; at run time the base throws, so
                // every pane must override Id.
                if (DesignMode)
                {
                    return Guid.NewGuid();
                }
                throw new NotImplementedException();
            }
        }
        public string GroupName { get; set; }
        public bool IsRoot { get; set; }
        [Browsable(false)]
        public SettingsItemPaneBase ParentRootPane
        {
            get
            {
                // A root answers itself; a non-root answers the stored pane, which stays null
                // until it is added through AddSubPane.
                return IsRoot ? this : m_parentRootPane;
            }
            private set
            {
                if (IsRoot)
                {
                    throw new Exception("ParentRootPane cannot be set for root");
                }
                m_parentRootPane = value;
            }
        }
        public string SettingsItemName { get; set; }
        /// <summary>
        /// The spread builds a new list on each read, so changing it leaves the children unchanged.
        /// </summary>
        public List<SettingsItemPaneBase> PaneChilds => [.. m_settingsItemPanesChilds.Values];

        readonly Dictionary<Guid, SettingsItemPaneBase> m_settingsItemPanesChilds;

        protected SettingsItemPaneBase()
        {
            InitializeComponent();

            m_settingsItemPanesChilds = [];
            Padding = new Padding(5);
        }

        public virtual void LoadInitialValue() { }
        public virtual bool CheckChanges() { return true; }
        public virtual void ProcessChanges() { }
        public virtual void CancelOption() { }

        public void AddSubPane(SettingsItemPaneBase subPane)
        {
            // A null sub-pane is ignored, and a repeated Id throws.
            if (subPane is not null)
            {
                if (m_settingsItemPanesChilds.ContainsKey(subPane.Id))
                {
                    throw new Exception("already contains this pane");
                }
                m_settingsItemPanesChilds.Add(subPane.Id, subPane);
                subPane.ParentRootPane = this;
            }
        }

        protected void NotifyRedirectToPane(Guid paneGuid)
        {
            // With no subscribers the request is dropped.
            if (RedirectToPane is not null)
            {
                RedirectToPane(this, new EventArgs<Guid>(paneGuid));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsItemPaneBase));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "SettingsItemPanel";
            ResumeLayout(false);
        }
    }
}

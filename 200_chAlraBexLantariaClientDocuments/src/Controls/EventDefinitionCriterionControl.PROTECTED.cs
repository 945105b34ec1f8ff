/*
 * Edits an event-definitions filter criterion with a radio group above a tree: index 0 means all
 * events, index 1 means only the definitions picked in the tree. SetConfiguration fills the tree,
 * ShowModelInView copies a criterion into the controls, and ApplyViewToModel writes them back. The
 * tree is enabled only while index 1 is selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls {
    public class EventDefinitionCriterionControl : XtraUserControl {
        private IContainer components;

        public EventDefinitionCriterionControl() {
            InitializeComponent();
            // Syncs the tree's enabled state with the initial radio selection, since no change
            // event has fired yet.
            UpdateEnable();
        }

        public void SetConfiguration(IConfigurationRootNode configuration) {
            if (configuration != null) {
                // Keeps one definition per Id, the first seen; two entities sharing definition Id
                // 5 yield a single tree entry.
                m_tree.Definitions = configuration
                    .GetEventEntities()
                    .Select(e => e.Definition)
                    .GroupBy(d => d.Id)
                    .Select(g => g.First())
                    .ToArray();
            } else {
                // A null configuration gives an empty tree rather than a null list.
                m_tree.Definitions = new ILantariaEventDefinition[0];
            }
        }

        public void ShowModelInView(EventDefinitionsCriterion eventDefinitionsCriterion) {
            m_tree.SelectedDefinitions = eventDefinitionsCriterion.EventDefinitions.ToArray();
            // AllDefinitions true maps to !true, so 0 (All events); false maps to 1.
            m_rdoMode.SelectedIndex = Convert.ToInt32(!eventDefinitionsCriterion.AllDefinitions);
            m_tree.ExpandAll();
        }

        public void ApplyViewToModel(EventDefinitionsCriterion eventDefinitionsCriterion) {
            // Treats no selection (-1) as all definitions too.
            eventDefinitionsCriterion.AllDefinitions = m_rdoMode.SelectedIndex <= 0;

            // Cleared first so the list mirrors the tree exactly; tree selections are still copied
            // when mode is all.
            eventDefinitionsCriterion.EventDefinitions.Clear();
            foreach (ILantariaEventDefinition d in m_tree.SelectedDefinitions) {
                eventDefinitionsCriterion.EventDefinitions.Add(d);
            }
        }

        private void UpdateEnable() {
            m_tree.Enabled = (m_rdoMode.SelectedIndex == 1);
        }

        private void OnModeSelectedIndexChanged(object sender, EventArgs e) {
            UpdateEnable();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            m_rdoMode = new DevExpress.XtraEditors.RadioGroup();
            m_tree = new EventDefinitionTreeControl();
            m_panel = new EventDefinitionTreeControl();
            ((System.ComponentModel.ISupportInitialize)this.m_rdoMode.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // m_rdoMode
            // 
            this.m_rdoMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_rdoMode.Location = new System.Drawing.Point(0, 0);
            this.m_rdoMode.Name = "m_rdoMode";
            this.m_rdoMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_rdoMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All events"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Following event definitions")});
            this.m_rdoMode.Size = new System.Drawing.Size(722, 48);
            this.m_rdoMode.TabIndex = 0;
            this.m_rdoMode.SelectedIndexChanged += new System.EventHandler(this.OnModeSelectedIndexChanged);
            // 
            // m_tree
            // 
            this.m_tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tree.Location = new System.Drawing.Point(0, 48);
            this.m_tree.Name = "m_tree";
            this.m_tree.Size = new System.Drawing.Size(722, 388);
            this.m_tree.TabIndex = 1;
            // 
            // m_panel
            // 
            this.m_panel.Location = new System.Drawing.Point(420, 164);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(200, 100);
            this.m_panel.TabIndex = 1;
            // 
            // EventDefinitionCriterionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tree);
            this.Controls.Add(this.m_rdoMode);
            this.Name = "EventDefinitionCriterionControl";
            this.Size = new System.Drawing.Size(722, 436);
            ((System.ComponentModel.ISupportInitialize)(this.m_rdoMode.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private RadioGroup m_rdoMode;
        private EventDefinitionTreeControl m_tree;
        private EventDefinitionTreeControl m_panel;
    }
}

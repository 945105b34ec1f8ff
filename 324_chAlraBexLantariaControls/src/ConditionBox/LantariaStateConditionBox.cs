/*
 * Edits a LantariaStateCondition through three parts: an entity chosen in a reused
 * single-selection tree dialog, an operator combo box bound to the condition's Operator, and a
 * checkable list of the entity's state values. Assigning Condition unbinds the previous condition,
 * refreshes the label and dialog, binds the new one and clears the dirty flag. Two
 * BindingWatchers, bound read-only to Entity and Operator, react to changes by refilling the value
 * list and marking the box dirty. Checked values are written back to the condition only when the
 * value drop-down closes. The dialog gets items only once both Entities and Condition are set.
 */
#region Using Directives

using System;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.StateEntity;
using ch.AlraBex.Lantaria.Controls.Properties;
using ch.AlraBex.Lantaria.Forms;

using Nevron.UI.WinForm.Controls;

using DevExpress.XtraEditors;

#endregion

namespace ch.AlraBex.Lantaria.Controls.ConditionBox
{
    #region LantariaStateConditionBox

    /// <summary>
    /// LantariaStateConditionBox is a UI control for working with instances of <see cref="LantariaStateCondition"/>.
    /// Allows selecting of a <see cref="ILantariaStateEntity"/>, operator and a set of values.
    /// </summary>
    public class LantariaStateConditionBox : UserControl
    {
        #region Construction

        public LantariaStateConditionBox()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                PopulateOperatorComboBox();
            }

            // Lets several state values be ticked; OnStateValuesCloseDrop reads the checked items
            // back.
            m_cbxStateValues.ListProperties.CheckBoxes = true;

            m_stateEntitySelectionDialog = BuildSelectionTreeListDialog();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The dialog is refilled on every assignment, and again by the Condition setter, so
        /// Entities and Condition can be set in either order.
        /// </summary>
        public ILantariaStateEntity[] Entities
        {
            set
            {
                m_entities = value;

                PopulateSelectionTreeListDialog();
            }

            get
            {
                return m_entities;
            }
        }

        public LantariaStateCondition Condition
        {
            get
            {
                return m_condition;
            }
            set
            {
                // Must run before the new condition is stored; it releases the old condition's
                // bindings, and Binder throws if a target is bound twice to the same property.
                Unbind();
                m_condition = value;
                UpdateStateEntityLabelText();
                PopulateSelectionTreeListDialog();

                Bind();
                // Cleared only after Bind, so the box starts clean for the new condition even if
                // binding raised watcher events.
                m_isDirty = false;
                UpdateSize();
            }
        }

        /// <summary>
        /// Becomes true after an entity, operator or values edit; only assigning Condition resets
        /// it.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Populates the <see cref="StateEntitySelectionTreeList"/> with the list
        /// of dynamic configurations entities.
        /// </summary>
        private void PopulateSelectionTreeListDialog()
        {
            // Does nothing until both a condition and an entity list exist.
            if (m_condition != null && m_entities != null)
            {
                ((StateEntitySelectionTreeListModel)m_stateEntitySelectionDialog.Model).Views = m_condition.GetConfigurationViews(m_entities);
                ((StateEntitySelectionTreeListModel)m_stateEntitySelectionDialog.Model).Items = m_condition.FilterStateEntities(m_entities).ToArray();
                // The dialog is reused, so a condition without an entity clears the selection it
                // held before.
                if (m_condition.Entity != null)
                {
                    m_stateEntitySelectionDialog.Model.SelectedItems = new ILantariaStateEntity[] { m_condition.Entity };
                }
                else
                {
                    m_stateEntitySelectionDialog.Model.SelectedItems = new ILantariaStateEntity[0];
                }
            }
        }

        /// <summary>
        /// Initializes the selection tree list dialog.
        /// </summary>
        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            // Built once in the constructor and reused, limited to one leaf at a time with no
            // checkboxes.
            SelectionTreeListDialog dialog = new SelectionTreeListDialog();
            dialog.Text = Properties.Resources.Msg_SelectStateEntityTitle;

            StateEntitySelectionTreeListModel model = new StateEntitySelectionTreeListModel(dialog);
            model.MultiSelect = false;
            model.LeafSelectionOnly = true;
            model.ShowCheckBoxes = false;
            dialog.Model = model;

            return dialog;
        }

        private void Bind()
        {
            if (m_condition != null)
            {
                // The watchers are bound read-only so they only observe; the operator combo box is
                // bound writable so a choice there updates the condition.
                Binder.Bind(m_condition, "Entity", m_entityWatcher, true);
                Binder.Bind(m_condition, "Operator", m_cbxOperator);
                Binder.Bind(m_condition, "Operator", m_operatorWatcher, true);
                PopulateStatesListBox(m_condition);
                // Remembered so OnEntityChanged can tell when an entity is assigned for the first
                // time.
                m_wasEntityEmpty = (m_condition.Entity == null);
            }
        }

        /// <summary>
        /// Releases bindings in reverse order of Bind; Binder.Unbind skips targets that are not
        /// bound.
        /// </summary>
        private void Unbind()
        {
            if (m_condition != null)
            {
                Binder.Unbind(m_condition, "Operator", m_operatorWatcher);
                Binder.Unbind(m_condition, "Operator", m_cbxOperator);
                Binder.Unbind(m_condition, "Entity", m_entityWatcher);
            }
        }

        private void PopulateOperatorComboBox()
        {
            m_cbxOperator.ListBoxItems.Clear();
            foreach (LantariaStateCondition.ConditionOperator o in System.Enum.GetValues(typeof(LantariaStateCondition.ConditionOperator)))
            {
                NListBoxItem item = new NListBoxItem();
                // The resource key is "LantariaStateConditionBox.Operator." followed by the enum name.
                // When the key is missing, the key itself is used as the text.
                string text = m_resources.GetString(string.Format("LantariaStateConditionBox.Operator.{0}", o));
                if (string.IsNullOrEmpty(text))
                {
                    text = string.Format("LantariaStateConditionBox.Operator.{0}", o);
                }
                item.Text = text;
                // The enum value is kept in Tag so each item carries its operator.
                item.Tag = o;
                m_cbxOperator.ListBoxItems.Add(item);
            }
        }

        private void PopulateStatesListBox(LantariaStateCondition condition)
        {
            m_cbxStateValues.ListBoxItems.Clear();

            if (condition != null && condition.Entity != null)
            {
                bool first = true;
                foreach (ILantariaStateValue value in condition.Entity.Definition.StateValues)
                {
                    NListBoxItem item = new NListBoxItem();
                    item.Text = value.Name;
                    item.Tag = value;
                    item.Checked = condition.Values.Contains(value);
                    // Insert(0) reverses the definition order: values A, B, C appear as C, B, A.
                    m_cbxStateValues.ListBoxItems.Insert(0, item);
                    // Only the first checked value in definition order becomes the selected item.
                    if (first && item.Checked)
                    {
                        m_cbxStateValues.SelectedItem = value;
                        first = false;
                    }
                }
            }
        }

        private void UpdateSize()
        {
            // Keeps the control as wide as its table of four cells.
            this.Width = m_table.Width;
        }

        private void UpdateStateEntityLabelText()
        {
            if (m_condition != null && m_condition.Entity != null)
            {
                // Shows parent and entity names joined by a dot, e.g. "Axis" and "Ready" give
                // "Axis.Ready".
                m_txtStateEntity.Text = string.Format("{0}.{1}", m_condition.Entity.Parent.Name, m_condition.Entity.Name);
            }
            else
            {
                m_txtStateEntity.Text = string.Format("<{0}>", Properties.Resources.Msg_SelectStateEntity);
            }
        }

        /// <summary>
        /// Shows the selection tree list dialog.
        /// </summary>
        private void ShowStateEntitySelectionDialog()
        {
            // A cancelled dialog or a missing condition leaves everything unchanged.
            if (m_condition != null && m_stateEntitySelectionDialog.ShowDialog(this) == DialogResult.OK)
            {
                // FirstOrDefault yields null when nothing is selected, which clears the
                // condition's entity.
                m_condition.Entity = ((StateEntitySelectionTreeListModel)m_stateEntitySelectionDialog.Model).SelectedItems.FirstOrDefault();
                UpdateStateEntityLabelText();
                PopulateStatesListBox(m_condition);
                m_isDirty = true;
            }
        }

        #endregion

        #region Event Handling

        #region BindingWatcher Events

        /// <summary>
        /// Runs only while a condition is bound, since the watcher is bound to m_condition.
        /// </summary>
        private void OnEntityChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The default below is added only on the first change from no entity to an entity, and
            // only for a machine state that has no values yet.
            if (m_wasEntityEmpty && m_condition.Entity != null)
            {
                // Add a true-value to the condition by default (if it has no other value)
                if (m_condition.Values.Count == 0 && m_condition.Entity is IMachineState)
                {
                    m_condition.Values.Add(StatesDefinitionProvider.MachineState.True);
                }
                m_wasEntityEmpty = false;
            }
            // The value list is rebuilt for every entity change, since each entity has its own set
            // of state values.
            PopulateStatesListBox(m_condition);
            m_isDirty = true;
        }

        private void OnOperatorChanged(IBindable sender, BindableValueChangedArgs args)
        {
            m_isDirty = true;
        }

        #endregion

        /// <summary>
        /// Replaces all the condition's values with the checked items and marks the box dirty, even
        /// when nothing was toggled.
        /// </summary>
        private void OnStateValuesCloseDrop(object sender, EventArgs e)
        {
            if (m_condition == null)
            {
                return;
            }
            m_condition.Values.Clear();
            foreach (ILantariaStateValue value in m_cbxStateValues.ListBoxItems.OfType<NListBoxItem>()
                                                                    .Where(i => i.Checked)
                                                                    .Select(i => (ILantariaStateValue)i.Tag))
            {
                m_condition.Values.Add(value);
            }
            m_isDirty = true;
        }

        #region UI Event Handlers

        /// <summary>
        /// The button and the read-only text box both open the same dialog.
        /// </summary>
        private void OnBtnSelectStateEntityClick(object sender, EventArgs e)
        {
            ShowStateEntitySelectionDialog();
        }

        private void OnTxtStateEntityClick(object sender, EventArgs e)
        {
            ShowStateEntitySelectionDialog();
        }
        #endregion
        #endregion

        #region Disposals

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The table holds, from column 0 to 3: entity text, select button, operator box and state
        /// values box. Both watchers' ValueChanged events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaStateConditionBox));
            this.m_btnSelectStateEntity = new DevExpress.XtraEditors.SimpleButton();
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtStateEntity = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_cbxStateValues = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_cbxOperator = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_entityWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_operatorWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_table.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnSelectStateEntity
            // 
            resources.ApplyResources(this.m_btnSelectStateEntity, "m_btnSelectStateEntity");
            this.m_btnSelectStateEntity.Name = "m_btnSelectStateEntity";
            this.m_btnSelectStateEntity.Click += new System.EventHandler(this.OnBtnSelectStateEntityClick);
            // 
            // m_table
            // 
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.Controls.Add(this.m_cbxStateValues, 3, 0);
            this.m_table.Controls.Add(this.m_cbxOperator, 2, 0);
            this.m_table.Controls.Add(this.m_btnSelectStateEntity, 1, 0);
            this.m_table.Controls.Add(this.m_txtStateEntity, 0, 0);
            this.m_table.Name = "m_table";
            // 
            // m_txtStateEntity
            // 
            resources.ApplyResources(this.m_txtStateEntity, "m_txtStateEntity");
            this.m_txtStateEntity.Name = "m_txtStateEntity";
            this.m_txtStateEntity.ReadOnly = true;
            this.m_txtStateEntity.Click += new System.EventHandler(this.OnTxtStateEntityClick);
            // 
            // m_cbxStateValues
            // 
            resources.ApplyResources(this.m_cbxStateValues, "m_cbxStateValues");
            this.m_cbxStateValues.DropDownWidth = 0;
            this.m_cbxStateValues.Editable = false;
            this.m_cbxStateValues.FieldReadOnly = false;
            this.m_cbxStateValues.ImageList = null;
            this.m_cbxStateValues.Name = "m_cbxStateValues";
            this.m_cbxStateValues.SelectedIndex = -1;
            this.m_cbxStateValues.SelectedItem = null;
            this.m_cbxStateValues.SelectedValue = null;
            this.m_cbxStateValues.Sorted = false;
            this.m_cbxStateValues.UseAutoDropDownWidth = true;
            this.m_cbxStateValues.UseAutoFill = true;
            this.m_cbxStateValues.CloseDrop += new System.EventHandler(this.OnStateValuesCloseDrop);
            // 
            // m_cbxOperator
            // 
            resources.ApplyResources(this.m_cbxOperator, "m_cbxOperator");
            this.m_cbxOperator.DropDownWidth = 0;
            this.m_cbxOperator.Editable = false;
            this.m_cbxOperator.FieldReadOnly = false;
            this.m_cbxOperator.ForeColor = System.Drawing.Color.Green;
            this.m_cbxOperator.ImageList = null;
            this.m_cbxOperator.Name = "m_cbxOperator";
            this.m_cbxOperator.SelectedIndex = -1;
            this.m_cbxOperator.SelectedItem = null;
            this.m_cbxOperator.SelectedValue = null;
            this.m_cbxOperator.Sorted = false;
            this.m_cbxOperator.UseAutoDropDownWidth = true;
            this.m_cbxOperator.UseAutoFill = true;
            // 
            // m_entityWatcher
            // 
            this.m_entityWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnEntityChanged);
            // 
            // m_operatorWatcher
            // 
            this.m_operatorWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnOperatorChanged);
            // 
            // LantariaStateConditionBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_table);
            this.Name = "LantariaStateConditionBox";
            this.m_table.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #region Fields

// Constants
        private static readonly ResourceManager m_resources = new ResourceManager(typeof(Properties.Resources));

        private ILantariaStateEntity[] m_entities;
        private LantariaStateCondition m_condition;

        /// <summary>
        /// Read through IsDirty.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// True while the bound condition has no entity.
        /// </summary>
        private bool m_wasEntityEmpty;

// UI
        private readonly SelectionTreeListDialog m_stateEntitySelectionDialog;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Invisible targets bound to Entity and Operator whose ValueChanged events drive
        /// OnEntityChanged and OnOperatorChanged.
        /// </summary>
        private BindingWatcher m_entityWatcher;
        private BindingWatcher m_operatorWatcher;
        private DevExpress.XtraEditors.SimpleButton m_btnSelectStateEntity;
        private LantariaComboBox m_cbxOperator;
        private LantariaComboBox m_cbxStateValues;
        private System.Windows.Forms.TableLayoutPanel m_table;
        private Nevron.UI.WinForm.Controls.NTextBox m_txtStateEntity;
        #endregion
    }

    #endregion
}

/*
 * Provides a WinForms pane for editing one DmsLogicalFunction: its name, description, active
 * state, function id, logical operator with voting number, and the list of boolean inputs.
 * BindParameters fills the function-id combo for the concrete function type and sets the operator
 * radio. It also wraps each existing input in an InputInfo row for the grid, and UnbindParameters
 * clears those rows and the combo again. The add and remove buttons work through a selection
 * dialog whose candidate entities are rebuilt from the function's module on every bind. InputInfo
 * reads and writes the function's Inputs collection directly, so grid rows and model inputs stay
 * in step, and edits raise Helper.HasChanges. _isBinding keeps the radio updates made during
 * binding from counting as user changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes
{
    /// <summary>
    /// Not offered in the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class DmsLogicalFunctionPane : ParameterBasePane
    {
        // Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsLogicalFunctionPane));
        /// <summary>
        /// Built once in the constructor and reused for every add; only its candidate Items are
        /// swapped on each bind and unbind.
        /// </summary>
        private readonly SelectionTreeListDialog _inputsDialog;
        /// <summary>
        /// Data source of the inputs grid, with one row per model input that has a BooleanEntity;
        /// its ListChanged event keeps the remove button state current.
        /// </summary>
        private readonly BindingList<InputInfo> _inputsInfos = new BindingList<InputInfo>();
        /// <summary>
        /// True while BindParameters runs, so OnFunctionCheckedChange updates the model without
        /// marking the document as changed.
        /// </summary>
        private bool _isBinding;

        private IContainer components;
        private TableLayoutPanel m_tlpDescription;
        private LabelControl m_lblDescription;
        private LantariaMemoBox m_txtDescription;
        private SplitterControl m_splitterDescription;
        private TableLayoutPanel m_tlpMain;
        private TableLayoutPanel m_tlpLeft;
        private LantariaTextBox m_txtName;
        private LantariaTextBox m_txtType;
        private TableLayoutPanel m_tlpRight;
        private LantariaEnabledDisabledBox m_edbState;
        private GroupControl m_grpInput;
        private TableLayoutPanel m_tlpInputs;
        private SimpleButton m_btnAddInput;
        private SimpleButton m_btnRemoveInput;
        private GridControl m_grdInputs;
        private GridView m_grdViewInputs;
        private GridColumn m_colInputType;
        private GridColumn m_colInputName;
        private GridColumn m_colInputInverted;
        private RepositoryItemCheckEdit m_colInputInvertedCheckEdit;
        private GroupControl m_grpFunction;
        private TableLayoutPanel m_tlpFunction;
        private CheckEdit m_rdoFunctionVoting;
        private CheckEdit m_rdoFunctionOr;
        private LantariaSpinBox m_txtVotingNumber;
        private CheckEdit m_rdoFunctionAnd;
        private LantariaComboBox m_cbxFunctionId;
        private LabelControl m_lblFunctionId;
        private LabelControl m_lblName;
        private LabelControl m_lblState;
        private LabelControl m_lblType;
        private GridColumn m_colState;
        private GridColumn m_colHierarchy;

        public DmsLogicalFunctionPane()
        {
            InitializeComponent();
            // Items display one-based: a stored id of 0 shows as "1" and 3 shows as "4", formatted
            // with the invariant culture.
            m_cbxFunctionId.Initialize<int>(x => (x + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
            _inputsDialog = BuildSelectionTreeListDialog();
            _inputsDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.LogicalFunction_InputSelectionBoxTitle;
            // Subscribed before UpdatePane so every later add, remove or clear re-evaluates the
            // remove button; at this point the list is empty, so the button starts disabled.
            _inputsInfos.ListChanged += OnInputsInfosListChanged;
            UpdatePane();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(DmsLogicalFunction.Name));
            ControlsManager.RegisterControl(m_txtDescription, nameof(DmsLogicalFunction.Description));
            ControlsManager.RegisterControl(m_edbState, nameof(DmsLogicalFunction.IsActive), LantariaAccessRightsDefinitions.LantariaRole.Service, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxFunctionId, nameof(DmsLogicalFunction.FunctionId));
            ControlsManager.RegisterControl(m_txtType, nameof(DmsLogicalFunction.TypeName));
            // Buttons, radios and grid are registered without a property name; their values reach
            // the model through the handlers in this class instead.
            ControlsManager.RegisterControl(m_btnAddInput);
            ControlsManager.RegisterControl(m_btnRemoveInput);
            ControlsManager.RegisterControl(m_rdoFunctionAnd);
            ControlsManager.RegisterControl(m_rdoFunctionOr);
            ControlsManager.RegisterControl(m_rdoFunctionVoting);
            ControlsManager.RegisterControl(m_txtVotingNumber, nameof(DmsLogicalFunction.VotingNumber));
            ControlsManager.RegisterControl(m_grdInputs);
        }

        protected override void BindParameters()
        {
            // Set before the radios are touched, because checking one raises CheckedChanged
            // synchronously.
            _isBinding = true;
            DmsLogicalFunction logicalFunction = GetObject<DmsLogicalFunction>();
            PopulateSelectionTreeListDialog(logicalFunction);
            PopulateCbxFunctionId(logicalFunction);
            // An operator value outside these three cases leaves every radio as it was.
            switch (logicalFunction.Function)
            {
                case LogicalOperator.And:
                    m_rdoFunctionAnd.Checked = true;
                    break;
                case LogicalOperator.Or:
                    m_rdoFunctionOr.Checked = true;
                    break;
                case LogicalOperator.Voting:
                    m_rdoFunctionVoting.Checked = true;
                    break;
            }

            // Inputs whose BooleanEntity is null get no row. For the others, the InputInfo
            // constructor finds the entity already present and adds nothing to the model.
            if (logicalFunction.Inputs != null)
            {
                foreach (DmsLogicalFunctionInput input in logicalFunction.Inputs.Where(i => i.BooleanEntity != null))
                {
                    _inputsInfos.Add(new InputInfo(logicalFunction, input.BooleanEntity));
                }
            }

            // Assigned only after the list is filled, so the grid starts with the complete set of
            // rows.
            m_grdInputs.DataSource = _inputsInfos;
            base.BindParameters();
            // Cleared only after base binding, so changes raised during it are also suppressed.
            _isBinding = false;
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Clears the wrapper rows only; the function's Inputs collection is left untouched.
            _inputsInfos.Clear();
            // Emptying the items makes the next bind rebuild them for the next function's concrete
            // type.
            m_cbxFunctionId.Properties.Items.Clear();
            // Passing null leaves the dialog with an empty candidate array.
            PopulateSelectionTreeListDialog(null);
        }

        private void PopulateCbxFunctionId(DmsLogicalFunction logicalFunction)
        {
            // The id list is built only while the combo is empty, which means once per bind cycle,
            // since UnbindParameters empties it.
            if (m_cbxFunctionId.Properties.Items.Count == 0)
            {
                int[] functions;
                // The concrete function type picks the id set offered; any other type is logged
                // and rejected with NotSupportedException.
                if (logicalFunction is DmsXtranBasicLogicalFunction)
                {
                    functions = DmsXtranBasicLogicalFunction.FunctionIds;
                }
                else if (logicalFunction is DmsXtranAdvancedLogicalFunction)
                {
                    functions = DmsXtranAdvancedLogicalFunction.FunctionIds;
                }
                else if (logicalFunction is DmsXmsiBasicLogicalFunction)
                {
                    functions = DmsXmsiBasicLogicalFunction.FunctionIds;
                }
                else if (logicalFunction is DmsXmsiAdvancedLogicalFunction)
                {
                    functions = DmsXmsiAdvancedLogicalFunction.FunctionIds;
                }
                else
                {
                    _logger.Error("Unsupported logicalFunction type: {0}", logicalFunction.Type.ToString());
                    throw new NotSupportedException();
                }

                m_cbxFunctionId.SetItems(functions);
            }

            // A stored id that is not offered falls back to the first entry. For example, with
            // offered ids {0,1,2} and FunctionId 7, index 0 is selected.
            if (m_cbxFunctionId.Properties.Items.Contains(logicalFunction.FunctionId))
            {
                m_cbxFunctionId.SelectedValue = logicalFunction.FunctionId;
            }
            else
            {
                m_cbxFunctionId.SelectedIndex = 0;
            }

        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            SelectionTreeListDialog dialog = new SelectionTreeListDialog();
            // Multi-selection lets one dialog pass add several inputs at once.
            dialog.Model = new BooleanEntitySelectionTreeListModel<IBooleanEntity>(dialog) { MultiSelect = true };
            return dialog;
        }

        private void PopulateSelectionTreeListDialog(DmsLogicalFunction logicalFunction)
        {
            List<IBooleanEntity> list;
            // The null-conditional chain covers a null function (the unbind call), a missing
            // module and a missing measurement block; each gives an empty candidate list.
            if (logicalFunction?.Module?.MeasurementBlock != null)
            {
                list = new List<IBooleanEntity>();
                // Collects the block's boolean entities that pass the function's
                // IsSupportedForInput filter.
                logicalFunction.Module.MeasurementBlock.GetBooleanEntities(list, logicalFunction.IsSupportedForInput);
            }
            else
            {
                list = new List<IBooleanEntity>(0);
            }
            ((BooleanEntitySelectionTreeListModel<IBooleanEntity>)_inputsDialog.Model).Items = list.ToArray();
        }

        private void UpdatePane()
        {
            m_btnRemoveInput.Enabled = _inputsInfos.Count > 0;
        }

        #region Event Handlers
        /// <summary>
        /// Adds the dialog's selected entities that are not yet rows; creating each InputInfo also
        /// adds the entity to the model's Inputs.
        /// </summary>
        private void OnAddInputClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                if (_inputsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    DmsLogicalFunction logicalFunction = GetObject<DmsLogicalFunction>();
                    foreach (IBooleanEntity functionInput in ((BooleanEntitySelectionTreeListModel<IBooleanEntity>)_inputsDialog.Model).SelectedItems)
                    {
                        // Duplicates are detected by reference, and HasChanges is set only when a
                        // new row is actually added.
                        if (_inputsInfos.All(i => i.Object != functionInput))
                        {
                            _inputsInfos.Add(new InputInfo(logicalFunction, functionInput));
                            Helper.HasChanges = true;
                        }
                    }
                }
            }, _logger);
        }

        /// <summary>
        /// Removes the focused grid row together with its matching model input.
        /// </summary>
        private void OnRemoveInputClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // Maps the focused grid row to its index in _inputsInfos; a negative value,
                // meaning no focused data row, is filtered out below.
                int index = m_grdViewInputs.GetFocusedDataSourceRowIndex();
                if (index >= 0 && index < _inputsInfos.Count)
                {
                    DmsLogicalFunction logicalFunction = GetObject<DmsLogicalFunction>();
                    // Matches the model input by entity reference to the row's Object.
                    DmsLogicalFunctionInput input = logicalFunction?.Inputs.FirstOrDefault(i => i.BooleanEntity == _inputsInfos[index].Object);
                    if (input != null)
                    {
                        logicalFunction.Inputs.Remove(input);
                        Helper.HasChanges = true;
                    }

                    // The row is removed even if no model input matched. The resulting ListChanged
                    // disables the button once the last row is gone.
                    _inputsInfos.RemoveAt(index);
                }

            }, _logger);
        }

        /// <summary>
        /// Shared by all three radios, which are grouped by RadioGroupIndex. It can run for the
        /// radio being unchecked too, but it reads only the currently checked one, so every call
        /// writes the same operator.
        /// </summary>
        private void OnFunctionCheckedChange(object sender, EventArgs e)
        {
            DmsLogicalFunction logicalFunction = GetObject<DmsLogicalFunction>();
            if (m_rdoFunctionAnd.Checked)
            {
                logicalFunction.Function = LogicalOperator.And;
            }
            else if (m_rdoFunctionOr.Checked)
            {
                logicalFunction.Function = LogicalOperator.Or;
            }
            else if (m_rdoFunctionVoting.Checked)
            {
                logicalFunction.Function = LogicalOperator.Voting;
            }

            // The voting number is editable only while Voting is chosen.
            m_txtVotingNumber.Enabled = m_rdoFunctionVoting.Checked;

            if (_isBinding == false)
            {
                Helper.HasChanges = true;
            }
        }

        private void OnInputsInfosListChanged(object sender, ListChangedEventArgs e)
        {

            UpdatePane();
        }

        #endregion

        /// <summary>
        /// Releases designer-created components only on an explicit dispose, then defers to the
        /// base pane.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out the pane and attaches the button and radio handlers. The grid columns bind to
        /// InputInfo properties by name, and only Hierarchy and Inverted are left editable.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_tlpDescription = new TableLayoutPanel();
            m_lblDescription = new LabelControl();
            m_txtDescription = new LantariaMemoBox();
            m_splitterDescription = new SplitterControl();
            m_tlpMain = new TableLayoutPanel();
            m_tlpLeft = new TableLayoutPanel();
            m_lblFunctionId = new LabelControl();
            m_lblName = new LabelControl();
            m_cbxFunctionId = new LantariaComboBox();
            m_txtName = new LantariaTextBox();
            m_tlpRight = new TableLayoutPanel();
            m_lblType = new LabelControl();
            m_lblState = new LabelControl();
            m_edbState = new LantariaEnabledDisabledBox();
            m_txtType = new LantariaTextBox();
            m_grpInput = new GroupControl();
            m_tlpInputs = new TableLayoutPanel();
            m_btnAddInput = new SimpleButton();
            m_btnRemoveInput = new SimpleButton();
            m_grdInputs = new GridControl();
            m_grdViewInputs = new GridView();
            m_colInputType = new GridColumn();
            m_colHierarchy = new GridColumn();
            m_colInputName = new GridColumn();
            m_colInputInverted = new GridColumn();
            m_colInputInvertedCheckEdit = new RepositoryItemCheckEdit();
            m_colState = new GridColumn();
            m_grpFunction = new GroupControl();
            m_tlpFunction = new TableLayoutPanel();
            m_rdoFunctionVoting = new CheckEdit();
            m_rdoFunctionOr = new CheckEdit();
            m_txtVotingNumber = new LantariaSpinBox(components);
            m_rdoFunctionAnd = new CheckEdit();
            m_tlpDescription.SuspendLayout();
            ((ISupportInitialize)m_txtDescription.Properties).BeginInit();
            m_tlpMain.SuspendLayout();
            m_tlpLeft.SuspendLayout();
            ((ISupportInitialize)m_cbxFunctionId.Properties).BeginInit();
            ((ISupportInitialize)m_txtName.Properties).BeginInit();
            m_tlpRight.SuspendLayout();
            ((ISupportInitialize)m_edbState.Properties).BeginInit();
            ((ISupportInitialize)m_txtType.Properties).BeginInit();
            ((ISupportInitialize)m_grpInput).BeginInit();
            m_grpInput.SuspendLayout();
            m_tlpInputs.SuspendLayout();
            ((ISupportInitialize)m_grdInputs).BeginInit();
            ((ISupportInitialize)m_grdViewInputs).BeginInit();
            ((ISupportInitialize)m_colInputInvertedCheckEdit).BeginInit();
            ((ISupportInitialize)m_grpFunction).BeginInit();
            m_grpFunction.SuspendLayout();
            m_tlpFunction.SuspendLayout();
            ((ISupportInitialize)m_rdoFunctionVoting.Properties).BeginInit();
            ((ISupportInitialize)m_rdoFunctionOr.Properties).BeginInit();
            ((ISupportInitialize)m_txtVotingNumber.Properties).BeginInit();
            ((ISupportInitialize)m_rdoFunctionAnd.Properties).BeginInit();
            SuspendLayout();
            //
            // m_tlpDescription
            //
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = DockStyle.Bottom;
            m_tlpDescription.Location = new Point(12, 392);
            m_tlpDescription.Margin = new Padding(4, 3, 4, 3);
            m_tlpDescription.Name = nameof(m_tlpDescription);
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpDescription.Size = new Size(489, 115);
            m_tlpDescription.TabIndex = 13;
            //
            // m_lblDescription
            //
            m_lblDescription.Anchor = AnchorStyles.Left;
            m_lblDescription.Location = new Point(4, 7);
            m_lblDescription.Margin = new Padding(4, 3, 4, 3);
            m_lblDescription.Name = nameof(m_lblDescription);
            m_lblDescription.Size = new Size(57, 13);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = string.Empty;
            //
            // m_txtDescription
            //
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = DockStyle.Fill;
            m_txtDescription.Location = new Point(2, 31);
            m_txtDescription.Margin = new Padding(2, 3, 4, 1);
            m_txtDescription.Name = nameof(m_txtDescription);
            m_txtDescription.Size = new Size(483, 83);
            m_txtDescription.TabIndex = 1;
            //
            // m_splitterDescription
            //
            m_splitterDescription.Dock = DockStyle.Bottom;
            m_splitterDescription.Location = new Point(12, 382);
            m_splitterDescription.Margin = new Padding(4, 3, 4, 3);
            m_splitterDescription.MinExtra = 305;
            m_splitterDescription.MinSize = 40;
            m_splitterDescription.Name = nameof(m_splitterDescription);
            m_splitterDescription.Size = new Size(489, 10);
            m_splitterDescription.TabIndex = 14;
            m_splitterDescription.TabStop = false;
            //
            // m_tlpMain
            //
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_tlpLeft, 0, 0);
            m_tlpMain.Controls.Add(m_tlpRight, 2, 0);
            m_tlpMain.Controls.Add(m_grpInput, 0, 4);
            m_tlpMain.Controls.Add(m_grpFunction, 0, 2);
            m_tlpMain.Dock = DockStyle.Fill;
            m_tlpMain.Location = new Point(12, 12);
            m_tlpMain.Margin = new Padding(4, 3, 4, 3);
            m_tlpMain.Name = nameof(m_tlpMain);
            m_tlpMain.RowCount = 5;
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            m_tlpMain.RowStyles.Add(new RowStyle());
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMain.Size = new Size(489, 370);
            m_tlpMain.TabIndex = 15;
            //
            // m_tlpLeft
            //
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(m_lblFunctionId, 0, 1);
            m_tlpLeft.Controls.Add(m_lblName, 0, 0);
            m_tlpLeft.Controls.Add(m_cbxFunctionId, 1, 1);
            m_tlpLeft.Controls.Add(m_txtName, 1, 0);
            m_tlpLeft.Dock = DockStyle.Fill;
            m_tlpLeft.Location = new Point(0, 0);
            m_tlpLeft.Margin = new Padding(0);
            m_tlpLeft.Name = nameof(m_tlpLeft);
            m_tlpLeft.RowCount = 2;
            m_tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpLeft.Size = new Size(233, 55);
            m_tlpLeft.TabIndex = 25;
            //
            // m_lblFunctionId
            //
            m_lblFunctionId.Anchor = AnchorStyles.Left;
            m_lblFunctionId.Location = new Point(4, 35);
            m_lblFunctionId.Margin = new Padding(4, 3, 4, 3);
            m_lblFunctionId.Name = nameof(m_lblFunctionId);
            m_lblFunctionId.Size = new Size(58, 13);
            m_lblFunctionId.TabIndex = 42;
            m_lblFunctionId.Text = string.Empty;
            //
            // m_lblName
            //
            m_lblName.Anchor = AnchorStyles.Left;
            m_lblName.Location = new Point(4, 7);
            m_lblName.Margin = new Padding(4, 3, 4, 3);
            m_lblName.Name = nameof(m_lblName);
            m_lblName.Size = new Size(31, 13);
            m_lblName.TabIndex = 41;
            m_lblName.Text = string.Empty;
            //
            // m_cbxFunctionId
            //
            m_cbxFunctionId.BindingPropertyName = null;
            m_cbxFunctionId.Dock = DockStyle.Fill;
            m_cbxFunctionId.Location = new Point(68, 31);
            m_cbxFunctionId.Margin = new Padding(2, 3, 4, 1);
            m_cbxFunctionId.Name = nameof(m_cbxFunctionId);
            m_cbxFunctionId.Properties.AutoComplete = false;
            m_cbxFunctionId.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxFunctionId.SelectedValue = null;
            m_cbxFunctionId.Size = new Size(161, 20);
            m_cbxFunctionId.TabIndex = 40;
            //
            // m_txtName
            //
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = DockStyle.Fill;
            m_txtName.Location = new Point(68, 3);
            m_txtName.Margin = new Padding(2, 3, 4, 1);
            m_txtName.Name = nameof(m_txtName);
            m_txtName.Size = new Size(161, 20);
            m_txtName.TabIndex = 4;
            //
            // m_tlpRight
            //
            m_tlpRight.ColumnCount = 2;
            m_tlpRight.ColumnStyles.Add(new ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(m_lblType, 0, 1);
            m_tlpRight.Controls.Add(m_lblState, 0, 0);
            m_tlpRight.Controls.Add(m_edbState, 1, 0);
            m_tlpRight.Controls.Add(m_txtType, 1, 1);
            m_tlpRight.Dock = DockStyle.Fill;
            m_tlpRight.Location = new Point(256, 0);
            m_tlpRight.Margin = new Padding(0);
            m_tlpRight.Name = nameof(m_tlpRight);
            m_tlpRight.RowCount = 2;
            m_tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpRight.Size = new Size(233, 55);
            m_tlpRight.TabIndex = 26;
            //
            // m_lblType
            //
            m_lblType.Anchor = AnchorStyles.Left;
            m_lblType.Location = new Point(4, 35);
            m_lblType.Margin = new Padding(4, 3, 4, 3);
            m_lblType.Name = nameof(m_lblType);
            m_lblType.Size = new Size(28, 13);
            m_lblType.TabIndex = 43;
            m_lblType.Text = string.Empty;
            //
            // m_lblState
            //
            m_lblState.Anchor = AnchorStyles.Left;
            m_lblState.Location = new Point(4, 7);
            m_lblState.Margin = new Padding(4, 3, 4, 3);
            m_lblState.Name = nameof(m_lblState);
            m_lblState.Size = new Size(30, 13);
            m_lblState.TabIndex = 42;
            m_lblState.Text = string.Empty;
            //
            // m_edbState
            //
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = DockStyle.Fill;
            m_edbState.EditValue = false;
            m_edbState.Location = new Point(40, 3);
            m_edbState.Margin = new Padding(2, 3, 4, 1);
            m_edbState.Name = nameof(m_edbState);
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_edbState.Properties.DropDownRows = 2;
            m_edbState.SelectedValue = false;
            m_edbState.Size = new Size(189, 20);
            m_edbState.TabIndex = 22;
            //
            // m_txtType
            //
            m_txtType.BindingPropertyName = null;
            m_txtType.Dock = DockStyle.Fill;
            m_txtType.Enabled = false;
            m_txtType.Location = new Point(40, 31);
            m_txtType.Margin = new Padding(2, 3, 4, 1);
            m_txtType.Name = nameof(m_txtType);
            m_txtType.Size = new Size(189, 20);
            m_txtType.TabIndex = 5;
            //
            // m_grpInput
            //
            m_tlpMain.SetColumnSpan(m_grpInput, 3);
            m_grpInput.Controls.Add(m_tlpInputs);
            m_grpInput.Dock = DockStyle.Fill;
            m_grpInput.Location = new Point(4, 225);
            m_grpInput.Margin = new Padding(4, 3, 4, 3);
            m_grpInput.Name = nameof(m_grpInput);
            m_grpInput.Size = new Size(481, 142);
            m_grpInput.TabIndex = 29;
            m_grpInput.Text = string.Empty;
            //
            // m_tlpInputs
            //
            m_tlpInputs.ColumnCount = 3;
            m_tlpInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            m_tlpInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            m_tlpInputs.Controls.Add(m_btnAddInput, 1, 1);
            m_tlpInputs.Controls.Add(m_btnRemoveInput, 2, 1);
            m_tlpInputs.Controls.Add(m_grdInputs, 0, 0);
            m_tlpInputs.Dock = DockStyle.Fill;
            m_tlpInputs.Location = new Point(2, 23);
            m_tlpInputs.Margin = new Padding(4, 3, 4, 3);
            m_tlpInputs.Name = nameof(m_tlpInputs);
            m_tlpInputs.RowCount = 2;
            m_tlpInputs.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpInputs.RowStyles.Add(new RowStyle());
            m_tlpInputs.Size = new Size(477, 117);
            m_tlpInputs.TabIndex = 1;
            //
            // m_btnAddInput
            //
            m_btnAddInput.Location = new Point(295, 87);
            m_btnAddInput.Margin = new Padding(4, 3, 4, 3);
            m_btnAddInput.Name = nameof(m_btnAddInput);
            m_btnAddInput.Size = new Size(85, 27);
            m_btnAddInput.TabIndex = 3;
            m_btnAddInput.Text = string.Empty;
            m_btnAddInput.Click += OnAddInputClick;
            //
            // m_btnRemoveInput
            //
            m_btnRemoveInput.Location = new Point(388, 87);
            m_btnRemoveInput.Margin = new Padding(4, 3, 4, 3);
            m_btnRemoveInput.Name = nameof(m_btnRemoveInput);
            m_btnRemoveInput.Size = new Size(85, 27);
            m_btnRemoveInput.TabIndex = 4;
            m_btnRemoveInput.Text = string.Empty;
            m_btnRemoveInput.Click += OnRemoveInputClick;
            //
            // m_grdInputs
            //
            m_tlpInputs.SetColumnSpan(m_grdInputs, 3);
            m_grdInputs.Dock = DockStyle.Fill;
            m_grdInputs.EmbeddedNavigator.Margin = new Padding(4, 3, 4, 3);
            m_grdInputs.Location = new Point(4, 3);
            m_grdInputs.MainView = m_grdViewInputs;
            m_grdInputs.Margin = new Padding(4, 3, 4, 3);
            m_grdInputs.Name = nameof(m_grdInputs);
            m_grdInputs.RepositoryItems.AddRange(new RepositoryItem[] { m_colInputInvertedCheckEdit });
            m_grdInputs.Size = new Size(469, 78);
            m_grdInputs.TabIndex = 5;
            m_grdInputs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_grdViewInputs });
            //
            // m_grdViewInputs
            //
            m_grdViewInputs.Columns.AddRange(new GridColumn[] { m_colInputType, m_colHierarchy, m_colInputName, m_colInputInverted, m_colState });
            m_grdViewInputs.DetailHeight = 404;
            m_grdViewInputs.GridControl = m_grdInputs;
            m_grdViewInputs.Name = nameof(m_grdViewInputs);
            m_grdViewInputs.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            m_grdViewInputs.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            m_grdViewInputs.OptionsBehavior.AutoPopulateColumns = false;
            m_grdViewInputs.OptionsBehavior.AutoUpdateTotalSummary = false;
            m_grdViewInputs.OptionsCustomization.AllowFilter = false;
            m_grdViewInputs.OptionsCustomization.AllowGroup = false;
            m_grdViewInputs.OptionsView.ShowGroupPanel = false;
            m_grdViewInputs.OptionsView.ShowIndicator = false;
            //
            // m_colInputType
            //
            m_colInputType.Caption = nameof(InputInfo.Type);
            m_colInputType.FieldName = nameof(InputInfo.Type);
            m_colInputType.MinWidth = 23;
            m_colInputType.Name = nameof(m_colInputType);
            m_colInputType.OptionsColumn.AllowEdit = false;
            m_colInputType.Visible = true;
            m_colInputType.VisibleIndex = 0;
            m_colInputType.Width = 87;
            //
            // m_colHierarchy
            //
            m_colHierarchy.Caption = nameof(InputInfo.Hierarchy);
            m_colHierarchy.FieldName = nameof(InputInfo.Hierarchy);
            m_colHierarchy.MinWidth = 23;
            m_colHierarchy.Name = nameof(m_colHierarchy);
            m_colHierarchy.Visible = true;
            m_colHierarchy.VisibleIndex = 1;
            m_colHierarchy.Width = 87;
            //
            // m_colInputName
            //
            m_colInputName.Caption = nameof(InputInfo.Name);
            m_colInputName.FieldName = nameof(InputInfo.Name);
            m_colInputName.MinWidth = 23;
            m_colInputName.Name = nameof(m_colInputName);
            m_colInputName.OptionsColumn.AllowEdit = false;
            m_colInputName.Visible = true;
            m_colInputName.VisibleIndex = 2;
            m_colInputName.Width = 87;
            //
            // m_colInputInverted
            //
            m_colInputInverted.Caption = nameof(InputInfo.Inverted);
            m_colInputInverted.ColumnEdit = m_colInputInvertedCheckEdit;
            m_colInputInverted.FieldName = nameof(InputInfo.Inverted);
            m_colInputInverted.MinWidth = 23;
            m_colInputInverted.Name = nameof(m_colInputInverted);
            m_colInputInverted.Visible = true;
            m_colInputInverted.VisibleIndex = 3;
            m_colInputInverted.Width = 87;
            //
            // m_colInputInvertedCheckEdit
            //
            m_colInputInvertedCheckEdit.AutoHeight = false;
            m_colInputInvertedCheckEdit.Caption = string.Empty;
            m_colInputInvertedCheckEdit.Name = nameof(m_colInputInvertedCheckEdit);
            //
            // m_colState
            //
            m_colState.Caption = nameof(InputInfo.State);
            m_colState.FieldName = nameof(InputInfo.State);
            m_colState.MinWidth = 23;
            m_colState.Name = nameof(m_colState);
            m_colState.OptionsColumn.AllowEdit = false;
            m_colState.OptionsColumn.ReadOnly = true;
            m_colState.Visible = true;
            m_colState.VisibleIndex = 4;
            m_colState.Width = 87;
            //
            // m_grpFunction
            //
            m_tlpMain.SetColumnSpan(m_grpFunction, 3);
            m_grpFunction.Controls.Add(m_tlpFunction);
            m_grpFunction.Dock = DockStyle.Fill;
            m_grpFunction.Location = new Point(4, 81);
            m_grpFunction.Margin = new Padding(4, 3, 4, 3);
            m_grpFunction.Name = nameof(m_grpFunction);
            m_grpFunction.Size = new Size(481, 115);
            m_grpFunction.TabIndex = 30;
            m_grpFunction.Text = string.Empty;
            //
            // m_tlpFunction
            //
            m_tlpFunction.ColumnCount = 3;
            m_tlpFunction.ColumnStyles.Add(new ColumnStyle());
            m_tlpFunction.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88F));
            m_tlpFunction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpFunction.Controls.Add(m_rdoFunctionVoting, 0, 2);
            m_tlpFunction.Controls.Add(m_rdoFunctionOr, 0, 1);
            m_tlpFunction.Controls.Add(m_txtVotingNumber, 1, 2);
            m_tlpFunction.Controls.Add(m_rdoFunctionAnd, 0, 0);
            m_tlpFunction.Dock = DockStyle.Fill;
            m_tlpFunction.Location = new Point(2, 23);
            m_tlpFunction.Margin = new Padding(4, 3, 4, 3);
            m_tlpFunction.Name = nameof(m_tlpFunction);
            m_tlpFunction.RowCount = 4;
            m_tlpFunction.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpFunction.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpFunction.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_tlpFunction.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpFunction.Size = new Size(477, 90);
            m_tlpFunction.TabIndex = 1;
            //
            // m_rdoFunctionVoting
            //
            m_rdoFunctionVoting.Dock = DockStyle.Fill;
            m_rdoFunctionVoting.Location = new Point(4, 59);
            m_rdoFunctionVoting.Margin = new Padding(4, 3, 4, 3);
            m_rdoFunctionVoting.Name = nameof(m_rdoFunctionVoting);
            m_rdoFunctionVoting.Properties.Caption = string.Empty;
            m_rdoFunctionVoting.Properties.CheckStyle = CheckStyles.Radio;
            m_rdoFunctionVoting.Properties.RadioGroupIndex = 1;
            m_rdoFunctionVoting.Size = new Size(121, 22);
            m_rdoFunctionVoting.TabIndex = 6;
            m_rdoFunctionVoting.TabStop = false;
            m_rdoFunctionVoting.CheckedChanged += OnFunctionCheckedChange;
            //
            // m_rdoFunctionOr
            //
            m_rdoFunctionOr.Dock = DockStyle.Fill;
            m_rdoFunctionOr.Location = new Point(4, 31);
            m_rdoFunctionOr.Margin = new Padding(4, 3, 4, 3);
            m_rdoFunctionOr.Name = nameof(m_rdoFunctionOr);
            m_rdoFunctionOr.Properties.Caption = string.Empty;
            m_rdoFunctionOr.Properties.CheckStyle = CheckStyles.Radio;
            m_rdoFunctionOr.Properties.RadioGroupIndex = 1;
            m_rdoFunctionOr.Size = new Size(121, 22);
            m_rdoFunctionOr.TabIndex = 5;
            m_rdoFunctionOr.TabStop = false;
            m_rdoFunctionOr.CheckedChanged += OnFunctionCheckedChange;
            //
            // m_txtVotingNumber
            //
            m_txtVotingNumber.BindingPropertyName = null;
            m_txtVotingNumber.Dock = DockStyle.Fill;
            m_txtVotingNumber.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            m_txtVotingNumber.Location = new Point(131, 59);
            m_txtVotingNumber.Margin = new Padding(2, 3, 4, 1);
            m_txtVotingNumber.Name = nameof(m_txtVotingNumber);
            m_txtVotingNumber.Properties.Mask.EditMask = string.Empty;
            m_txtVotingNumber.Size = new Size(82, 20);
            m_txtVotingNumber.TabIndex = 3;
            //
            // m_rdoFunctionAnd
            //
            m_rdoFunctionAnd.Dock = DockStyle.Fill;
            m_rdoFunctionAnd.Location = new Point(4, 3);
            m_rdoFunctionAnd.Margin = new Padding(4, 3, 4, 3);
            m_rdoFunctionAnd.Name = nameof(m_rdoFunctionAnd);
            m_rdoFunctionAnd.Properties.Caption = string.Empty;
            m_rdoFunctionAnd.Properties.CheckStyle = CheckStyles.Radio;
            m_rdoFunctionAnd.Properties.RadioGroupIndex = 1;
            m_rdoFunctionAnd.Size = new Size(121, 22);
            m_rdoFunctionAnd.TabIndex = 4;
            m_rdoFunctionAnd.TabStop = false;
            m_rdoFunctionAnd.CheckedChanged += OnFunctionCheckedChange;
            //
            // DmsLogicalFunctionPane
            //
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tlpMain);
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpDescription);
            Margin = new Padding(5, 3, 5, 3);
            MinimumSize = new Size(513, 519);
            Name = nameof(DmsLogicalFunctionPane);
            Padding = new Padding(12, 12, 12, 12);
            Size = new Size(513, 519);
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            ((ISupportInitialize)m_txtDescription.Properties).EndInit();
            m_tlpMain.ResumeLayout(false);
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            ((ISupportInitialize)m_cbxFunctionId.Properties).EndInit();
            ((ISupportInitialize)m_txtName.Properties).EndInit();
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ((ISupportInitialize)m_edbState.Properties).EndInit();
            ((ISupportInitialize)m_txtType.Properties).EndInit();
            ((ISupportInitialize)m_grpInput).EndInit();
            m_grpInput.ResumeLayout(false);
            m_tlpInputs.ResumeLayout(false);
            ((ISupportInitialize)m_grdInputs).EndInit();
            ((ISupportInitialize)m_grdViewInputs).EndInit();
            ((ISupportInitialize)m_colInputInvertedCheckEdit).EndInit();
            ((ISupportInitialize)m_grpFunction).EndInit();
            m_grpFunction.ResumeLayout(false);
            m_tlpFunction.ResumeLayout(false);
            ((ISupportInitialize)m_rdoFunctionVoting.Properties).EndInit();
            ((ISupportInitialize)m_rdoFunctionOr.Properties).EndInit();
            ((ISupportInitialize)m_txtVotingNumber.Properties).EndInit();
            ((ISupportInitialize)m_rdoFunctionAnd.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        // Nested Types
        private class InputInfo
        {
            // Fields
            private readonly IBooleanEntity _input;
            /// <summary>
            /// Every row edits this function's Inputs directly, so rows and model inputs must refer
            /// to the same function.
            /// </summary>
            private readonly DmsLogicalFunction _logicalFunction;

            // Constructors
            public InputInfo(DmsLogicalFunction logicalFunction, IBooleanEntity input)
            {
                this._input = input ?? throw new ArgumentNullException(nameof(input));
                this._logicalFunction = logicalFunction ?? throw new ArgumentNullException(nameof(logicalFunction));
                // Creating a row adds a model input for the entity unless one already exists; new
                // inputs start non-inverted.
                if (_logicalFunction.Inputs.All(i => i.BooleanEntity != input))
                    _logicalFunction.Inputs.Add(new DmsLogicalFunctionInput { BooleanEntity = input, Inverted = false });

            }

            // Properties
            public string Hierarchy
            {
                // Uses the entity's path in the hardware configuration view, or an empty string
                // when it has no configuration node.
                get
                {
                    if (this._input.ConfigurationNode != null)
                        return this._input.ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);

                    return string.Empty;
                }
            }
            public string Name => this._input.Name;

            public string Type => this._input.TypeName;

            public bool Inverted
            {
                // Relies on the constructor's guarantee that a matching model input exists; First
                // throws if it has been removed in the meantime.
                get => this._logicalFunction.Inputs.First(i => i.BooleanEntity == this._input).Inverted;
                set
                {
                    this._logicalFunction.Inputs.First(i => i.BooleanEntity == this._input).Inverted = value;
                    // Any grid edit of the checkbox marks the document as changed, including one
                    // that sets the same value again.
                    Helper.HasChanges = true;
                }
            }

            /// <summary>
            /// Shows the entity's active flag as localized Enabled or Disabled text.
            /// </summary>
            public string State => this._input.IsActive ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Word_Enabled : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Word_Disabled;

            /// <summary>
            /// The add and remove handlers use this reference to compare rows with entities and
            /// model inputs.
            /// </summary>
            public IBooleanEntity Object => this._input;
        }
    }
}

/*
 * A DevExpress WinForms pane that edits a scalar data entity whose value comes from a math
 * expression over variables that point at other static data entities. Editors are tied to entity
 * properties by name in RegisterControls. BindParameters fetches the entity with GetObject, wraps
 * each variable in a VariableInfo, and puts them in one BindingList that feeds both the variables
 * grid and the test grid. UnbindParameters undoes each of those steps. The Add and Remove buttons
 * change entity.Variables and that list together and mark Helper.HasChanges. A help panel lists
 * expression-engine functions, constants and operators for insertion, and a test panel evaluates
 * the expression.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalraVik;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Winform;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// base.BindParameters and base.UnbindParameters are called partway through the overrides
    /// below, so the order of steps around them matters.
    /// </summary>
    public class ScalarDataEntityPane : ParameterBasePane
    {
        /// <summary>
        /// Passed to Helper.Execute by the Add and Remove handlers.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ScalarDataEntityPane));

        /// <summary>
        /// Built once in the constructor and reused for every bind. Only its model's Items change,
        /// through PopulateSelectionTreeListDialog.
        /// </summary>
        private readonly SelectionTreeListDialog _dataEntitySelectionDialog;
        /// <summary>
        /// Maps each help-list entry text to its description. OnMathAvailableChanged rebuilds it
        /// and OnMathAvailableListValueChanged reads it.
        /// </summary>
        private readonly Dictionary<string, string> _availableDescriptions = new Dictionary<string, string>();
        /// <summary>
        /// One row per entity variable, in the same order as entity.Variables. While a row is in
        /// the list, OnVariableInfoPropertyChanged is subscribed to it.
        /// </summary>
        private readonly BindingList<VariableInfo> _variableInfos = new BindingList<VariableInfo>();

        private IContainer components;
        private TableLayoutPanel m_tlpDescription;
        private SplitterControl m_splitterDescription;
        private LabelControl m_lblDescription;
        private LantariaMemoBox m_txtDescription;
        private TableLayoutPanel m_tlpMain;
        private TableLayoutPanel m_tlpRight;
        private TableLayoutPanel m_tlpLeft;
        private LabelControl m_lblState;
        private LabelControl m_lblOutputId;
        private LabelControl m_lblRectifier;
        private LabelControl m_lblName;
        private LabelControl m_lblDataType;
        private LabelControl m_lblPhysicalQuantity;
        private LabelControl m_lblUnit;
        private LantariaUnitComboBox m_cbxUnit;
        private LantariaTextBox m_txtName;
        private LantariaTextBox m_txtDataType;
        private GroupControl m_grpMath;
        private LantariaPhysicalQuantityComboBox m_cbxPhysicalQuantity;
        private LantariaEnabledDisabledBox m_cbxState;
        private LantariaEnablableTextBox m_txtOutputId;
        private LantariaRectifierComboBox m_cbxRectifier;
        private TableLayoutPanel m_tlpMathLeft;
        private TableLayoutPanel m_tlpMathRight;
        private LantariaRectifierComboBox m_cbxMathAvailable;
        private ListBoxControl m_lstMathAvailable;
        private DevExpress.Utils.ToolTipController m_toolTip;
        private LabelControl m_lblMathExpression;
        private LabelControl m_lblMathVariables;
        private SimpleButton m_btnMathVarRemove;
        private SimpleButton m_btnMathVarAdd;
        private LantariaMemoBox m_txtMathExpression;
        private DevExpress.XtraGrid.GridControl m_grdMathVariables;
        private GridView m_grdVariables;
        private GridColumn m_colMathVarName;
        private GridColumn m_colMathVarEntityName;
        private RepositoryItemTextEdit m_txtMathVarName;
        private LantariaRepositoryItemSelectionTreeListBox m_txtbtnMathVarDataEntity;
        private NavBarControl m_navBarControl;
        private NavBarGroup m_navBarGrpHelp;
        private NavBarGroupControlContainer m_navBarGrpContainerHelp;
        private NavBarGroupControlContainer m_navBarGrpContainerTest;
        private NavBarGroup m_navBarGrpTest;
        private SplitterControl m_splitter;
        private DevExpress.Utils.ImageCollection m_images;
        private TableLayoutPanel _tableLayoutPanelTest;
        private LabelControl m_lblTestResult;
        private LabelControl m_lblTestInputValues;
        private SimpleButton m_btnTestEvaluate;
        private DevExpress.XtraGrid.GridControl m_grdCtrlTest;
        private GridView m_grdViewTest;
        private GridColumn m_grdColTestVarName;
        private GridColumn m_grdColTestValue;
        private LantariaMemoBox m_txtTestResult;
        private GroupControl m_grpFullDisplayRange;
        private TableLayoutPanel m_tlpFullDisplayRange;
        private TableLayoutPanel m_tlpFullDisplayRangeLeft;
        private TableLayoutPanel m_tlpFullDisplayRangeRight;
        private LabelControl m_lblFullDisplayRangeMin;
        private LabelControl m_lblFullDisplayRangeMax;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbFullDisplayRangeMin;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbFullDisplayRangeMax;
        private GridColumn m_colMathVarPhysicalQuantity;
        private GroupControl m_grpAlarms;
        private AlarmsSetupControl m_alarmControl;
        private GridColumn m_colMathVarRectifier;
        private GridColumn m_colMathVarHierarchy;
        private GridColumn m_colMathVarUnit;
        private GridColumn m_colMathVarQualityName;
        private RepositoryItemTextEdit m_txtMathVarQualityName;
        private GridColumn m_colMatVarDataType;
        private RepositoryItemTextEdit m_txtEditDataType;
        private GridColumn m_grdColTestAngleValue;
        private RepositoryItemComboBox unitRepositoryItemComboBox;

        public ScalarDataEntityPane()
        {
            // Must run first, because every step below touches controls it creates.
            InitializeComponent();

            m_txtDataType.Text = DataType.Scalar.ToLocalizedString();

            _dataEntitySelectionDialog = BuildSelectionTreeListDialog();

            m_txtbtnMathVarDataEntity.CustomFormatter = LantariaRepositoryItemSelectionTreeListBox.FormatDataEntity;
            m_txtbtnMathVarDataEntity.Dialog = _dataEntitySelectionDialog;

            // GetText supplies the display text for each enum value, and SetItems fixes the order
            // to Functions, Constants, Operators.
            m_cbxMathAvailable.Initialize<MathAvailableElement>(GetText);
            m_cbxMathAvailable.SetItems(
                MathAvailableElement.Functions,
                MathAvailableElement.Constants,
                MathAvailableElement.Operators);
            // Selects Functions, the first item. The combo's SelectedValueChanged handler is
            // OnMathAvailableChanged, which fills the help list for the selected category.
            m_cbxMathAvailable.SelectedIndex = 0;

            // Both grids share the same list, so adding, removing or replacing a row shows up in
            // both at once.
            m_grdMathVariables.DataSource = _variableInfos;
            m_grdCtrlTest.DataSource = _variableInfos;
        }

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();

            // Write access means the current principal holds the Configurator role, built with the
            // configuration source prefix. The variables grid is editable only with that access,
            // and the alarm control applies its own rights.
            var hasWriteAccess = LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Configurator.ToString()));

            m_grdVariables.OptionsBehavior.Editable = hasWriteAccess;
            m_grdVariables.OptionsBehavior.ReadOnly = !hasWriteAccess;

            m_alarmControl.ApplyAccessRights();
        }

        protected override void RegisterControls()
        {
            // Each editor is tied to the entity property with the given name. Physical quantity is
            // registered twice: once for its combo and once for a listener, so
            // OnPhysicalQuantityChanged runs whenever it changes.
            ControlsManager.RegisterControl(m_txtName, nameof(ScalarDataEntity.Name));
            ControlsManager.RegisterControl(m_txtDescription, nameof(ScalarDataEntity.Description));
            ControlsManager.RegisterControl(m_cbxState, nameof(ScalarDataEntity.IsDisabled), LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxPhysicalQuantity, nameof(IDataEntity.PhysicalQuantity));
            ControlsManager.RegisterBindingConsumer(new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged), nameof(IDataEntity.PhysicalQuantity));
            ControlsManager.RegisterControl(m_cbxRectifier, nameof(IDataEntity.PreferredRectifier));
            ControlsManager.RegisterControl(m_cbxUnit, nameof(ScalarDataEntity.Unit));
            ControlsManager.RegisterControl(m_txtMathExpression, nameof(ScalarDataEntity.MathExpression));
            ControlsManager.RegisterControl(m_pvbFullDisplayRangeMin, nameof(ScalarDataEntity.MinFullDisplayValue));
            ControlsManager.RegisterControl(m_pvbFullDisplayRangeMax, nameof(ScalarDataEntity.MaxFullDisplayValue));

            // These three are registered without a property name. The output-ID box's bindable
            // parts are registered separately under their own member names.
            ControlsManager.RegisterControl(m_btnMathVarAdd);
            ControlsManager.RegisterControl(m_btnMathVarRemove);
            ControlsManager.RegisterControl(m_txtOutputId);
            ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledBindableObj, nameof(m_txtOutputId.EnabledBindableObj));
            ControlsManager.RegisterBindingConsumer(m_txtOutputId.DisabledTextBindableObj, nameof(m_txtOutputId.DisabledTextBindableObj));
            ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledTextBindableObj, nameof(m_txtOutputId.EnabledTextBindableObj));
        }

        protected override void BindParameters()
        {
            var value = GetObject<ScalarDataEntity>();

            // This and the dialog population run before base.BindParameters, so the rectifier
            // combo already holds the list for the entity's physical quantity when binding sets
            // its value.
            m_cbxRectifier.PopulateAccordingToPhysicalQuantity(value.PhysicalQuantity, true);

            PopulateSelectionTreeListDialog(value);

            base.BindParameters();

            // Each variable gets its own VariableInfo with the change handler attached. These must
            // be detached again in UnbindParameters.
            foreach (var variable in value.Variables)
            {
                var variableInfo = new VariableInfo(variable);
                variableInfo.PropertyChanged += OnVariableInfoPropertyChanged;
                _variableInfos.Add(variableInfo);
            }

            m_alarmControl.BindAlarms(value);

            // Done after the rows are added, so column widths fit the real content.
            m_grdVariables.BestFitColumns();
            m_grdVariables.CustomRowCellEditForEditing += OnGridVariablesCustomRowCellEdit;

            // Called with nulls only to set the Remove button's state from whatever row now has
            // focus.
            OnGridVariableFocusedRowChanged(null, null);
        }

        protected override void UnbindParameters()
        {
            var value = GetObject<ScalarDataEntity>();
            // Alarms are unbound before base.UnbindParameters, mirroring the bind order.
            m_alarmControl.UnbindAlarms(value);

            base.UnbindParameters();

            // Handlers are detached before Clear, so no discarded VariableInfo keeps calling back
            // into the pane.
            foreach (var variableInfo in _variableInfos)
            {
                variableInfo.PropertyChanged -= OnVariableInfoPropertyChanged;
            }

            _variableInfos.Clear();

            // Passing null empties the dialog's items, and passing null below resets the
            // rectifier, unit and range editors to no physical quantity.
            PopulateSelectionTreeListDialog(null);

            m_grdVariables.CustomRowCellEditForEditing -= OnGridVariablesCustomRowCellEdit;

            OnGridVariableFocusedRowChanged(null, null);

            OnPhysicalQuantityChanged(null);
        }

        private void OnVariableInfoPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a data entity change is handled. It matters when it flips the variable between
            // vector and non-vector. In that case the variable is rebuilt as the other kind,
            // because ScalarVariable and VectorVariable are separate types.
            if (e.PropertyName == nameof(VariableInfo.DataEntity))
            {
                var entity = GetObject<ScalarDataEntity>();
                var variableInfo = (VariableInfo)sender;
                // True when the variable kind and the entity kind disagree. For example, a
                // ScalarVariable whose new entity is an IVectorDataEntity becomes a
                // VectorVariable.
                if ((variableInfo.Variable is VectorVariable && !(variableInfo.DataEntity is IVectorDataEntity)) ||
                    (!(variableInfo.Variable is VectorVariable) && variableInfo.DataEntity is IVectorDataEntity))
                {
                    // CreateVariable picks a fresh name and the new entity's default unit. The
                    // name is then overwritten, so the user's name, quality name and test value
                    // survive. The test angle value and unit are not copied.
                    var newVariable = CreateVariable(entity, variableInfo.DataEntity);
                    newVariable.Name = variableInfo.Variable.Name;
                    newVariable.QualityName = variableInfo.Variable.QualityName;
                    newVariable.TestValue = variableInfo.Variable.TestValue;
                    var variableIndex = entity.Variables.IndexOf(variableInfo.Variable);

                    // The old row's handler is removed before it leaves the list. The new row gets
                    // the handler so later entity changes on it are handled too.
                    variableInfo.PropertyChanged -= OnVariableInfoPropertyChanged;
                    var newVariableInfo = new VariableInfo(newVariable);
                    newVariableInfo.PropertyChanged += OnVariableInfoPropertyChanged;

                    entity.Variables[variableIndex] = newVariable;

                    // Remove followed by Insert at the same index keeps the row where it was in
                    // both grids.
                    var index = _variableInfos.IndexOf(variableInfo);
                    _variableInfos.Remove(variableInfo);
                    _variableInfos.Insert(index, newVariableInfo);
                }
            }
        }

        private void OnGridViewTestShownEditor(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            // In the test grid, the Angle cell is read-only only for non-vector rows. Every other
            // editor, including Angle on vector rows, has ReadOnly reset to false each time it
            // opens.
            view.ActiveEditor.Properties.ReadOnly = view.FocusedColumn.FieldName == nameof(VariableInfo.TestAngleValue) && !((VariableInfo)view.GetRow(view.FocusedRowHandle)).HasAngle;
        }

        private static string GetText(MathAvailableElement element)
        {
            // Any value outside the three categories throws NotSupportedException.
            switch (element)
            {
                case MathAvailableElement.Functions:
                    return Properties.Resources.ScalarDataEntityPane_MathAvailableElement_Functions;
                case MathAvailableElement.Constants:
                    return Properties.Resources.ScalarDataEntityPane_MathAvailableElement_Constants;
                case MathAvailableElement.Operators:
                    return Properties.Resources.ScalarDataEntityPane_MathAvailableElement_Operators;
                default:
                    throw new NotSupportedException();
            }
        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var dialog = new SelectionTreeListDialog
            {
                Text = global::ch.AlraBex.Lantaria.Localization.Clients.Common.Common.MeasurementSelection
            };
            // The tree covers static data entities in the Hardware and Machinery views. Which
            // entities are actually offered is set later through Items.
            dialog.Model = new ConfigurationSelectionTreeListModel<IStaticDataEntity>(dialog,
                ConfigurationView.Hardware, ConfigurationView.Machinery);
            return dialog;
        }

        private void PopulateSelectionTreeListDialog(ScalarDataEntity entity)
        {
            IStaticDataEntity[] items;
            // With no entity or no root, the dialog offers nothing.
            var root = entity?.Root;
            if (root != null)
            {
                var entities = root.GetEntities<IStaticDataEntity>();
                // Dropping the entity's own Id keeps it from being picked as an input to itself.
                // entity.IsValidInput then filters the rest.
                entities.Remove(entity.Id);
                items = entities.Values.Where(entity.IsValidInput).ToArray();
            }
            else
            {
                items = Array.Empty<IStaticDataEntity>();
            }

            ((SelectionTreeListModel<IStaticDataEntity>)_dataEntitySelectionDialog.Model).Items = items;
        }

        private void OnPhysicalQuantityChanged(PhysicalQuantity quantity)
        {
            // A null quantity is passed straight through to all four editors, which
            // UnbindParameters relies on.
            m_cbxRectifier.PopulateAccordingToPhysicalQuantity(quantity, true);
            m_pvbFullDisplayRangeMin.Properties.PhysicalQuantity = quantity;
            m_pvbFullDisplayRangeMax.Properties.PhysicalQuantity = quantity;
            m_cbxUnit.PhysicalQuantity = quantity;
        }

        private void OnButtonAddClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // Adds one variable per selected item, in selection order, each with a generated
                // name. Cancelling the dialog changes nothing.
                if (_dataEntitySelectionDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var entity = GetObject<ScalarDataEntity>();
                    foreach (var dataEntity in ((SelectionTreeListModel<IStaticDataEntity>)_dataEntitySelectionDialog.Model).SelectedItems)
                    {
                        var variable = CreateVariable(entity, dataEntity);

                        entity.Variables.Add(variable);
                        Helper.HasChanges = true;

                        var variableInfo = new VariableInfo(variable);
                        variableInfo.PropertyChanged += OnVariableInfoPropertyChanged;
                        _variableInfos.Add(variableInfo);
                    }
                }
            }, _logger);
        }

        /// <summary>
        /// Names start at the current variable count and move up until unused. With three variables
        /// whose names include the one for index 3, index 3 is skipped and index 4 is tried next.
        /// The quality name is the name plus "_quality". A vector entity yields a VectorVariable
        /// and any other entity a ScalarVariable.
        /// </summary>
        private static StaticVariable CreateVariable(ScalarDataEntity basicMathDataEntity, IStaticDataEntity referencedDataEntity)
        {
            // The generated name starts from the current variable count and skips names in use.
            var nameIndex = basicMathDataEntity.Variables.Count;
            string name;
            do
            {
                name = AutoNaming.GetIndexToChars(nameIndex, nameIndex);
                nameIndex++;
            }
            while (basicMathDataEntity.Variables.Any(v => v.Name == name));
            StaticVariable variable;
            if (!(referencedDataEntity is IVectorDataEntity))
            {
                variable = new ScalarVariable();
            }
            else
            {
                variable = new VectorVariable();
            }
            variable.Name = name;
            variable.QualityName = name + "_quality";
            variable.DataEntity = referencedDataEntity;
            // The unit is null when the referenced entity has no physical quantity.
            variable.Unit = variable.DataEntity.PhysicalQuantity?.DefaultUnit;
            return variable;
        }

        private void OnButtonRemoveClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // A focused row outside the list, such as -1 when nothing is focused, does
                // nothing.
                var index = m_grdVariables.GetFocusedDataSourceRowIndex();
                if (index >= 0 && index < _variableInfos.Count)
                {
                    var entity = GetObject<ScalarDataEntity>();
                    // Without a bound entity, only the grid row is removed and no change is
                    // flagged.
                    if (entity != null)
                    {
                        entity.Variables.Remove(_variableInfos[index].Variable);
                        Helper.HasChanges = true;
                    }

                    // The handler is detached before RemoveAt, while the row can still be reached
                    // by index.
                    _variableInfos[index].PropertyChanged -= OnVariableInfoPropertyChanged;
                    _variableInfos.RemoveAt(index);
                }
            }, _logger);
        }

        private void OnGridVariableFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Remove is enabled only while a row has focus.
            m_btnMathVarRemove.Enabled = m_grdVariables.GetFocusedRow() != null;
        }

        private void OnGridVariablesCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // The unit column's combo is one repository item shared by every row. Its items are
            // refilled before each edit with the preferred unit symbols of that row's data entity.
            // When the entity has no physical quantity, the list is left empty.
            if (sender is GridView view && e.Column.FieldName == nameof(VariableInfo.Unit))
            {
                if (view.GetRowCellValue(e.RowHandle, nameof(VariableInfo.DataEntity)) is IDataEntity dataEntity)
                {
                    unitRepositoryItemComboBox.Items.Clear();
                    if (dataEntity.PhysicalQuantity != null)
                    {
                        foreach (var unit in dataEntity.PhysicalQuantity.PreferredUnits)
                        {
                            unitRepositoryItemComboBox.Items.Add(unit.Symbol);
                        }
                    }
                }
            }
        }

        private void OnMathAvailableChanged(object sender, EventArgs e)
        {
            MathAvailableElement selectedValue = (MathAvailableElement)m_cbxMathAvailable.SelectedValue;

            // A new expression object is built on every category change. Registering the extra
            // functions also yields docs, a map from function name to help text, which is
            // preferred over the engine's own description.
            TMtxExpression expr = new TMtxExpression();
            new LantariaJalraVikFunctions().RegisterFunctionsForHelp(expr, out var docs);

            TStringList availableList = new TStringList();
            TStringList availableDesc = new TStringList();
            switch (selectedValue)
            {
                case MathAvailableElement.Functions:
                    expr.GetFuncList(availableList, availableDesc, true);
                    break;
                case MathAvailableElement.Constants:
                    expr.GetConstList(availableList, availableDesc);
                    break;
                case MathAvailableElement.Operators:
                    expr.GetOperList(availableList, availableDesc);
                    break;
                default:
                    throw new NotSupportedException();
            }

            m_lstMathAvailable.Items.Clear();
            _availableDescriptions.Clear();
            // availableList and availableDesc are parallel, so index i pairs a name with its
            // description.
            for (int i = 0; i < availableList.Count; ++i)
            {
                var name = availableList.get_Strings(i);
                var description = availableDesc.get_Strings(i);
                m_lstMathAvailable.Items.Add(name);

                // Lookup uses the text before the first '(': an entry "foo(x)" is looked up as
                // "foo". Entries with no '(' are looked up whole.
                string[] nameSplit = name.Split('(');
                if (nameSplit.Length > 0 && docs.TryGetValue(nameSplit[0], out var doc))
                {
                    description = doc;
                }

                // Entry names must be unique within a category, since Dictionary.Add throws on a
                // repeated key.
                _availableDescriptions.Add(name, description);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void OnMathAvailableListValueChanged(object sender, EventArgs e)
        {
            // The hint appears at the mouse position. An unselected or unknown item shows an empty
            // hint.
            var selectedItem = m_lstMathAvailable.SelectedItem as string;
            if (selectedItem == null || !_availableDescriptions.TryGetValue(selectedItem, out var description))
            {
                description = string.Empty;
            }

            m_toolTip.ShowHint(description, MousePosition);
        }

        // ReSharper disable once UnusedParameter.Local
        private void OnMathAvailableListDoubleClick(object sender, EventArgs e)
        {
            // Inserts the selected entry at the caret only when the expression box is enabled,
            // replacing any selected text. The hint is hidden in every case.
            if (m_txtMathExpression.Enabled)
            {
                if (m_lstMathAvailable.SelectedItem is string selectedItem)
                {
                    m_txtMathExpression.Focus();
                    int oldOffset = m_txtMathExpression.SelectionStart;
                    m_txtMathExpression.SelectedText = selectedItem;
                    // The search covers only the inserted span. For example, with the caret at 4
                    // and "foo(x)" inserted, '(' is found at 7 and the caret moves to 8, between
                    // the parentheses. Without a '(' the caret goes just past the inserted text.
                    int parenthesisIndex = m_txtMathExpression.Text.IndexOf('(', oldOffset, selectedItem.Length);
                    if (parenthesisIndex >= 0)
                    {
                        m_txtMathExpression.SelectionStart = parenthesisIndex + 1;
                    }
                    else
                    {
                        m_txtMathExpression.SelectionStart = oldOffset + selectedItem.Length;
                    }

                    m_txtMathExpression.SelectionLength = 0;
                }
            }

            m_toolTip.HideHint();
        }

        // ReSharper disable once UnusedParameter.Local
        private void OnTestEvaluateClick(object sender, EventArgs e)
        {
            var entity = GetObject<ScalarDataEntity>();
            // The result text comes from the entity's own Evaluate. With no bound entity the box
            // is cleared.
            m_txtTestResult.Text = entity != null ? entity.Evaluate() : string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image collection and the tooltip controller.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler used above. Grid columns read
        /// VariableInfo properties through FieldName. AutoPopulateColumns is off, so only the
        /// listed columns appear. Data type, physical quantity and rectifier columns are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ScalarDataEntityPane));
            m_tlpDescription = new TableLayoutPanel();
            m_lblDescription = new LabelControl();
            m_txtDescription = new LantariaMemoBox();
            m_splitterDescription = new SplitterControl();
            m_tlpMain = new TableLayoutPanel();
            m_grpAlarms = new GroupControl();
            m_alarmControl = new AlarmsSetupControl();
            m_tlpRight = new TableLayoutPanel();
            m_cbxRectifier = new LantariaRectifierComboBox();
            m_lblState = new LabelControl();
            m_lblOutputId = new LabelControl();
            m_lblRectifier = new LabelControl();
            m_cbxState = new LantariaEnabledDisabledBox();
            m_txtOutputId = new LantariaEnablableTextBox();
            m_tlpLeft = new TableLayoutPanel();
            m_txtDataType = new LantariaTextBox();
            m_txtName = new LantariaTextBox();
            m_lblName = new LabelControl();
            m_lblDataType = new LabelControl();
            m_lblPhysicalQuantity = new LabelControl();
            m_cbxPhysicalQuantity = new LantariaPhysicalQuantityComboBox();
            m_lblUnit = new LabelControl();
            m_cbxUnit = new LantariaUnitComboBox();
            m_grpMath = new GroupControl();
            m_splitter = new SplitterControl();
            m_tlpMathLeft = new TableLayoutPanel();
            m_txtMathExpression = new LantariaMemoBox();
            m_lblMathExpression = new LabelControl();
            m_lblMathVariables = new LabelControl();
            m_btnMathVarRemove = new SimpleButton();
            m_btnMathVarAdd = new SimpleButton();
            m_grdMathVariables = new DevExpress.XtraGrid.GridControl();
            m_grdVariables = new GridView();
            m_colMathVarName = new GridColumn();
            m_txtMathVarName = new RepositoryItemTextEdit();
            m_colMathVarHierarchy = new GridColumn();
            m_colMathVarEntityName = new GridColumn();
            m_txtbtnMathVarDataEntity = new LantariaRepositoryItemSelectionTreeListBox();
            m_colMatVarDataType = new GridColumn();
            m_txtEditDataType = new RepositoryItemTextEdit();
            m_colMathVarPhysicalQuantity = new GridColumn();
            m_colMathVarRectifier = new GridColumn();
            m_colMathVarUnit = new GridColumn();
            unitRepositoryItemComboBox = new RepositoryItemComboBox();
            m_colMathVarQualityName = new GridColumn();
            m_txtMathVarQualityName = new RepositoryItemTextEdit();
            m_navBarControl = new NavBarControl();
            m_navBarGrpHelp = new NavBarGroup();
            m_navBarGrpContainerHelp = new NavBarGroupControlContainer();
            m_tlpMathRight = new TableLayoutPanel();
            m_cbxMathAvailable = new LantariaRectifierComboBox();
            m_lstMathAvailable = new ListBoxControl();
            m_navBarGrpContainerTest = new NavBarGroupControlContainer();
            _tableLayoutPanelTest = new TableLayoutPanel();
            m_txtTestResult = new LantariaMemoBox();
            m_grdCtrlTest = new DevExpress.XtraGrid.GridControl();
            m_grdViewTest = new GridView();
            m_grdColTestVarName = new GridColumn();
            m_grdColTestValue = new GridColumn();
            m_grdColTestAngleValue = new GridColumn();
            m_lblTestResult = new LabelControl();
            m_lblTestInputValues = new LabelControl();
            m_btnTestEvaluate = new SimpleButton();
            m_navBarGrpTest = new NavBarGroup();
            m_images = new DevExpress.Utils.ImageCollection(components);
            m_grpFullDisplayRange = new GroupControl();
            m_tlpFullDisplayRange = new TableLayoutPanel();
            m_tlpFullDisplayRangeLeft = new TableLayoutPanel();
            m_lblFullDisplayRangeMin = new LabelControl();
            m_pvbFullDisplayRangeMin = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            m_tlpFullDisplayRangeRight = new TableLayoutPanel();
            m_pvbFullDisplayRangeMax = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            m_lblFullDisplayRangeMax = new LabelControl();
            m_toolTip = new DevExpress.Utils.ToolTipController(components);
            m_tlpDescription.SuspendLayout();
            ((ISupportInitialize)m_txtDescription.Properties).BeginInit();
            m_tlpMain.SuspendLayout();
            ((ISupportInitialize)m_grpAlarms).BeginInit();
            m_grpAlarms.SuspendLayout();
            m_tlpRight.SuspendLayout();
            ((ISupportInitialize)m_cbxRectifier.Properties).BeginInit();
            ((ISupportInitialize)m_cbxState.Properties).BeginInit();
            m_tlpLeft.SuspendLayout();
            ((ISupportInitialize)m_txtDataType.Properties).BeginInit();
            ((ISupportInitialize)m_txtName.Properties).BeginInit();
            ((ISupportInitialize)m_cbxPhysicalQuantity.Properties).BeginInit();
            ((ISupportInitialize)m_cbxUnit.Properties).BeginInit();
            ((ISupportInitialize)m_grpMath).BeginInit();
            m_grpMath.SuspendLayout();
            m_tlpMathLeft.SuspendLayout();
            ((ISupportInitialize)m_txtMathExpression.Properties).BeginInit();
            ((ISupportInitialize)m_grdMathVariables).BeginInit();
            ((ISupportInitialize)m_grdVariables).BeginInit();
            ((ISupportInitialize)m_txtMathVarName).BeginInit();
            ((ISupportInitialize)m_txtbtnMathVarDataEntity).BeginInit();
            ((ISupportInitialize)m_txtEditDataType).BeginInit();
            ((ISupportInitialize)unitRepositoryItemComboBox).BeginInit();
            ((ISupportInitialize)m_txtMathVarQualityName).BeginInit();
            ((ISupportInitialize)m_navBarControl).BeginInit();
            m_navBarControl.SuspendLayout();
            m_navBarGrpContainerHelp.SuspendLayout();
            m_tlpMathRight.SuspendLayout();
            ((ISupportInitialize)m_cbxMathAvailable.Properties).BeginInit();
            ((ISupportInitialize)m_lstMathAvailable).BeginInit();
            m_navBarGrpContainerTest.SuspendLayout();
            _tableLayoutPanelTest.SuspendLayout();
            ((ISupportInitialize)m_txtTestResult.Properties).BeginInit();
            ((ISupportInitialize)m_grdCtrlTest).BeginInit();
            ((ISupportInitialize)m_grdViewTest).BeginInit();
            ((ISupportInitialize)m_images).BeginInit();
            ((ISupportInitialize)m_grpFullDisplayRange).BeginInit();
            m_grpFullDisplayRange.SuspendLayout();
            m_tlpFullDisplayRange.SuspendLayout();
            m_tlpFullDisplayRangeLeft.SuspendLayout();
            ((ISupportInitialize)m_pvbFullDisplayRangeMin.Properties).BeginInit();
            m_tlpFullDisplayRangeRight.SuspendLayout();
            ((ISupportInitialize)m_pvbFullDisplayRangeMax.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = DockStyle.Bottom;
            m_tlpDescription.Location = new Point(10, 1090);
            m_tlpDescription.Name = nameof(m_tlpDescription);
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpDescription.Size = new Size(1213, 100);
            m_tlpDescription.TabIndex = 1;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblDescription.Dock = DockStyle.Fill;
            m_lblDescription.Location = new Point(3, 3);
            m_lblDescription.Name = nameof(m_lblDescription);
            m_lblDescription.Size = new Size(1207, 18);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "Description";
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = DockStyle.Fill;
            m_txtDescription.EditValue = "";
            m_txtDescription.Location = new Point(2, 27);
            m_txtDescription.Margin = new Padding(2, 3, 3, 1);
            m_txtDescription.Name = nameof(m_txtDescription);
            m_txtDescription.Size = new Size(1208, 72);
            m_txtDescription.TabIndex = 1;
            // 
            // m_splitterDescription
            // 
            m_splitterDescription.Dock = DockStyle.Bottom;
            m_splitterDescription.Location = new Point(10, 1080);
            m_splitterDescription.Name = nameof(m_splitterDescription);
            m_splitterDescription.Size = new Size(1213, 10);
            m_splitterDescription.TabIndex = 2;
            m_splitterDescription.TabStop = false;
            // 
            // m_tlpMain
            // 
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_grpAlarms, 0, 6);
            m_tlpMain.Controls.Add(m_tlpRight, 2, 0);
            m_tlpMain.Controls.Add(m_tlpLeft, 0, 0);
            m_tlpMain.Controls.Add(m_grpMath, 0, 2);
            m_tlpMain.Controls.Add(m_grpFullDisplayRange, 0, 4);
            m_tlpMain.Dock = DockStyle.Fill;
            m_tlpMain.Location = new Point(10, 10);
            m_tlpMain.Name = nameof(m_tlpMain);
            m_tlpMain.RowCount = 7;
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 500F));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMain.RowStyles.Add(new RowStyle());
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 300F));
            m_tlpMain.Size = new Size(1213, 1070);
            m_tlpMain.TabIndex = 3;
            // 
            // m_grpAlarms
            // 
            m_tlpMain.SetColumnSpan(m_grpAlarms, 3);
            m_grpAlarms.Controls.Add(m_alarmControl);
            m_grpAlarms.Dock = DockStyle.Fill;
            m_grpAlarms.Location = new Point(3, 714);
            m_grpAlarms.Name = nameof(m_grpAlarms);
            m_grpAlarms.Size = new Size(1207, 353);
            m_grpAlarms.TabIndex = 34;
            m_grpAlarms.Text = "Alarms";
            // 
            // m_alarmControl
            // 
            m_alarmControl.Dock = DockStyle.Fill;
            m_alarmControl.Location = new Point(2, 23);
            m_alarmControl.Margin = new Padding(0);
            m_alarmControl.Name = nameof(m_alarmControl);
            m_alarmControl.Size = new Size(1203, 328);
            m_alarmControl.TabIndex = 2;
            // 
            // m_tlpRight
            // 
            m_tlpRight.ColumnCount = 2;
            m_tlpRight.ColumnStyles.Add(new ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(m_cbxRectifier, 1, 2);
            m_tlpRight.Controls.Add(m_lblState, 0, 0);
            m_tlpRight.Controls.Add(m_lblOutputId, 0, 1);
            m_tlpRight.Controls.Add(m_lblRectifier, 0, 2);
            m_tlpRight.Controls.Add(m_cbxState, 1, 0);
            m_tlpRight.Controls.Add(m_txtOutputId, 1, 1);
            m_tlpRight.Dock = DockStyle.Fill;
            m_tlpRight.Location = new Point(616, 0);
            m_tlpRight.Margin = new Padding(0);
            m_tlpRight.Name = nameof(m_tlpRight);
            m_tlpRight.RowCount = 4;
            m_tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpRight.Size = new Size(597, 96);
            m_tlpRight.TabIndex = 1;
            // 
            // m_cbxRectifier
            // 
            m_cbxRectifier.BindingPropertyName = null;
            m_cbxRectifier.Dock = DockStyle.Fill;
            m_cbxRectifier.Location = new Point(59, 51);
            m_cbxRectifier.Margin = new Padding(2, 3, 3, 1);
            m_cbxRectifier.Name = nameof(m_cbxRectifier);
            m_cbxRectifier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxRectifier.SelectedValue = null;
            m_cbxRectifier.Size = new Size(535, 20);
            m_cbxRectifier.TabIndex = 6;
            // 
            // m_lblState
            // 
            m_lblState.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblState.Dock = DockStyle.Fill;
            m_lblState.Location = new Point(3, 3);
            m_lblState.Name = nameof(m_lblState);
            m_lblState.Size = new Size(51, 18);
            m_lblState.TabIndex = 0;
            m_lblState.Text = "State";
            // 
            // m_lblOutputId
            // 
            m_lblOutputId.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblOutputId.Dock = DockStyle.Fill;
            m_lblOutputId.Location = new Point(3, 27);
            m_lblOutputId.Name = nameof(m_lblOutputId);
            m_lblOutputId.Size = new Size(51, 18);
            m_lblOutputId.TabIndex = 1;
            m_lblOutputId.Text = "Output ID";
            // 
            // m_lblRectifier
            // 
            m_lblRectifier.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblRectifier.Dock = DockStyle.Fill;
            m_lblRectifier.Location = new Point(3, 51);
            m_lblRectifier.Name = nameof(m_lblRectifier);
            m_lblRectifier.Size = new Size(51, 18);
            m_lblRectifier.TabIndex = 2;
            m_lblRectifier.Text = "Rectifier";
            // 
            // m_cbxState
            // 
            m_cbxState.BindingPropertyName = null;
            m_cbxState.Dock = DockStyle.Fill;
            m_cbxState.Location = new Point(59, 3);
            m_cbxState.Margin = new Padding(2, 3, 3, 1);
            m_cbxState.Name = nameof(m_cbxState);
            m_cbxState.Properties.AutoComplete = false;
            m_cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxState.SelectedValue = null;
            m_cbxState.Size = new Size(535, 20);
            m_cbxState.TabIndex = 3;
            // 
            // m_txtOutputId
            // 
            m_txtOutputId.Dock = DockStyle.Fill;
            m_txtOutputId.EnabledToolTip = "";
            m_txtOutputId.Location = new Point(57, 24);
            m_txtOutputId.Margin = new Padding(0);
            m_txtOutputId.Name = nameof(m_txtOutputId);
            m_txtOutputId.Size = new Size(540, 24);
            m_txtOutputId.TabIndex = 4;
            // 
            // m_tlpLeft
            // 
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(m_txtDataType, 1, 1);
            m_tlpLeft.Controls.Add(m_txtName, 1, 0);
            m_tlpLeft.Controls.Add(m_lblName, 0, 0);
            m_tlpLeft.Controls.Add(m_lblDataType, 0, 1);
            m_tlpLeft.Controls.Add(m_lblPhysicalQuantity, 0, 2);
            m_tlpLeft.Controls.Add(m_cbxPhysicalQuantity, 1, 2);
            m_tlpLeft.Controls.Add(m_lblUnit, 0, 3);
            m_tlpLeft.Controls.Add(m_cbxUnit, 1, 3);
            m_tlpLeft.Dock = DockStyle.Fill;
            m_tlpLeft.Location = new Point(0, 0);
            m_tlpLeft.Margin = new Padding(0);
            m_tlpLeft.Name = nameof(m_tlpLeft);
            m_tlpLeft.RowCount = 4;
            m_tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpLeft.Size = new Size(596, 96);
            m_tlpLeft.TabIndex = 0;
            // 
            // m_txtDataType
            // 
            m_txtDataType.BindingPropertyName = null;
            m_txtDataType.Dock = DockStyle.Fill;
            m_txtDataType.Enabled = false;
            m_txtDataType.Location = new Point(95, 27);
            m_txtDataType.Margin = new Padding(2, 3, 3, 1);
            m_txtDataType.Name = nameof(m_txtDataType);
            m_txtDataType.Properties.AutoHeight = false;
            m_txtDataType.Size = new Size(498, 20);
            m_txtDataType.TabIndex = 4;
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = DockStyle.Fill;
            m_txtName.Location = new Point(95, 3);
            m_txtName.Margin = new Padding(2, 3, 3, 1);
            m_txtName.Name = nameof(m_txtName);
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new Size(498, 20);
            m_txtName.TabIndex = 3;
            // 
            // m_lblName
            // 
            m_lblName.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblName.Dock = DockStyle.Fill;
            m_lblName.Location = new Point(3, 3);
            m_lblName.Name = nameof(m_lblName);
            m_lblName.Size = new Size(87, 18);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name";
            // 
            // m_lblDataType
            // 
            m_lblDataType.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblDataType.Dock = DockStyle.Fill;
            m_lblDataType.Location = new Point(3, 27);
            m_lblDataType.Name = nameof(m_lblDataType);
            m_lblDataType.Size = new Size(87, 18);
            m_lblDataType.TabIndex = 1;
            m_lblDataType.Text = "Data type";
            // 
            // m_lblPhysicalQuantity
            // 
            m_lblPhysicalQuantity.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblPhysicalQuantity.Dock = DockStyle.Fill;
            m_lblPhysicalQuantity.Location = new Point(3, 51);
            m_lblPhysicalQuantity.Name = nameof(m_lblPhysicalQuantity);
            m_lblPhysicalQuantity.Size = new Size(87, 18);
            m_lblPhysicalQuantity.TabIndex = 2;
            m_lblPhysicalQuantity.Text = "Physical quantity";
            // 
            // m_cbxPhysicalQuantity
            // 
            m_cbxPhysicalQuantity.BindingPropertyName = null;
            m_cbxPhysicalQuantity.Dock = DockStyle.Fill;
            m_cbxPhysicalQuantity.Location = new Point(95, 51);
            m_cbxPhysicalQuantity.Margin = new Padding(2, 3, 3, 1);
            m_cbxPhysicalQuantity.Name = nameof(m_cbxPhysicalQuantity);
            m_cbxPhysicalQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxPhysicalQuantity.Properties.Sorted = true;
            m_cbxPhysicalQuantity.SelectedValue = null;
            m_cbxPhysicalQuantity.Size = new Size(498, 20);
            m_cbxPhysicalQuantity.TabIndex = 5;
            // 
            // m_lblUnit
            // 
            m_lblUnit.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblUnit.Dock = DockStyle.Fill;
            m_lblUnit.Location = new Point(3, 75);
            m_lblUnit.Name = nameof(m_lblUnit);
            m_lblUnit.Size = new Size(87, 18);
            m_lblUnit.TabIndex = 2;
            m_lblUnit.Text = "Unit";
            // 
            // m_cbxUnit
            // 
            m_cbxUnit.BindingPropertyName = null;
            m_cbxUnit.Dock = DockStyle.Fill;
            m_cbxUnit.Location = new Point(96, 75);
            m_cbxUnit.Name = nameof(m_cbxUnit);
            m_cbxUnit.PhysicalQuantity = null;
            m_cbxUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxUnit.SelectedValue = null;
            m_cbxUnit.Size = new Size(497, 20);
            m_cbxUnit.TabIndex = 6;
            // 
            // m_grpMath
            // 
            m_grpMath.AutoSize = true;
            m_tlpMain.SetColumnSpan(m_grpMath, 3);
            m_grpMath.Controls.Add(m_splitter);
            m_grpMath.Controls.Add(m_tlpMathLeft);
            m_grpMath.Controls.Add(m_navBarControl);
            m_grpMath.Dock = DockStyle.Fill;
            m_grpMath.Location = new Point(3, 119);
            m_grpMath.Name = nameof(m_grpMath);
            m_grpMath.Size = new Size(1207, 494);
            m_grpMath.TabIndex = 2;
            m_grpMath.Text = "Math";
            // 
            // m_splitter
            // 
            m_splitter.Dock = DockStyle.Right;
            m_splitter.Location = new Point(862, 23);
            m_splitter.Name = nameof(m_splitter);
            m_splitter.Size = new Size(10, 469);
            m_splitter.TabIndex = 4;
            m_splitter.TabStop = false;
            // 
            // m_tlpMathLeft
            // 
            m_tlpMathLeft.ColumnCount = 3;
            m_tlpMathLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMathLeft.ColumnStyles.Add(new ColumnStyle());
            m_tlpMathLeft.ColumnStyles.Add(new ColumnStyle());
            m_tlpMathLeft.Controls.Add(m_txtMathExpression, 0, 5);
            m_tlpMathLeft.Controls.Add(m_lblMathExpression, 0, 4);
            m_tlpMathLeft.Controls.Add(m_lblMathVariables, 0, 0);
            m_tlpMathLeft.Controls.Add(m_btnMathVarRemove, 2, 2);
            m_tlpMathLeft.Controls.Add(m_btnMathVarAdd, 1, 2);
            m_tlpMathLeft.Controls.Add(m_grdMathVariables, 0, 1);
            m_tlpMathLeft.Dock = DockStyle.Fill;
            m_tlpMathLeft.Location = new Point(2, 23);
            m_tlpMathLeft.Margin = new Padding(0);
            m_tlpMathLeft.Name = nameof(m_tlpMathLeft);
            m_tlpMathLeft.Padding = new Padding(0, 0, 20, 0);
            m_tlpMathLeft.RowCount = 6;
            m_tlpMathLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMathLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 140F));
            m_tlpMathLeft.RowStyles.Add(new RowStyle());
            m_tlpMathLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMathLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMathLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMathLeft.Size = new Size(870, 469);
            m_tlpMathLeft.TabIndex = 1;
            // 
            // m_txtMathExpression
            // 
            m_txtMathExpression.BindingPropertyName = null;
            m_tlpMathLeft.SetColumnSpan(m_txtMathExpression, 3);
            m_txtMathExpression.Dock = DockStyle.Fill;
            m_txtMathExpression.EditValue = "";
            m_txtMathExpression.Location = new Point(2, 240);
            m_txtMathExpression.Margin = new Padding(2, 3, 3, 1);
            m_txtMathExpression.Name = nameof(m_txtMathExpression);
            m_txtMathExpression.Size = new Size(845, 228);
            m_txtMathExpression.TabIndex = 6;
            // 
            // m_lblMathExpression
            // 
            m_lblMathExpression.AutoSizeMode = LabelAutoSizeMode.None;
            m_tlpMathLeft.SetColumnSpan(m_lblMathExpression, 3);
            m_lblMathExpression.Dock = DockStyle.Fill;
            m_lblMathExpression.Location = new Point(3, 216);
            m_lblMathExpression.Name = nameof(m_lblMathExpression);
            m_lblMathExpression.Size = new Size(844, 18);
            m_lblMathExpression.TabIndex = 3;
            m_lblMathExpression.Text = "Expression";
            // 
            // m_lblMathVariables
            // 
            m_lblMathVariables.AutoSizeMode = LabelAutoSizeMode.None;
            m_tlpMathLeft.SetColumnSpan(m_lblMathVariables, 3);
            m_lblMathVariables.Dock = DockStyle.Fill;
            m_lblMathVariables.Location = new Point(3, 3);
            m_lblMathVariables.Name = nameof(m_lblMathVariables);
            m_lblMathVariables.Size = new Size(844, 18);
            m_lblMathVariables.TabIndex = 2;
            m_lblMathVariables.Text = "Variables";
            // 
            // m_btnMathVarRemove
            // 
            m_btnMathVarRemove.Dock = DockStyle.Fill;
            m_btnMathVarRemove.Location = new Point(772, 167);
            m_btnMathVarRemove.Name = nameof(m_btnMathVarRemove);
            m_btnMathVarRemove.Size = new Size(75, 23);
            m_btnMathVarRemove.TabIndex = 4;
            m_btnMathVarRemove.Text = "Remove";
            m_btnMathVarRemove.Click += OnButtonRemoveClick;
            // 
            // m_btnMathVarAdd
            // 
            m_btnMathVarAdd.Dock = DockStyle.Fill;
            m_btnMathVarAdd.Location = new Point(691, 167);
            m_btnMathVarAdd.Name = nameof(m_btnMathVarAdd);
            m_btnMathVarAdd.Size = new Size(75, 23);
            m_btnMathVarAdd.TabIndex = 5;
            m_btnMathVarAdd.Text = "Add";
            m_btnMathVarAdd.Click += OnButtonAddClick;
            // 
            // m_grdMathVariables
            // 
            m_tlpMathLeft.SetColumnSpan(m_grdMathVariables, 3);
            m_grdMathVariables.Dock = DockStyle.Fill;
            m_grdMathVariables.Location = new Point(3, 27);
            m_grdMathVariables.MainView = m_grdVariables;
            m_grdMathVariables.Name = nameof(m_grdMathVariables);
            m_grdMathVariables.RepositoryItems.AddRange(new RepositoryItem[] { m_txtMathVarName, m_txtbtnMathVarDataEntity, m_txtMathVarQualityName, m_txtEditDataType, unitRepositoryItemComboBox });
            m_grdMathVariables.Size = new Size(844, 134);
            m_grdMathVariables.TabIndex = 7;
            m_grdMathVariables.ViewCollection.AddRange(new BaseView[] { m_grdVariables });
            // 
            // m_grdVariables
            // 
            m_grdVariables.Columns.AddRange(new GridColumn[] { m_colMathVarName, m_colMathVarHierarchy, m_colMathVarEntityName, m_colMatVarDataType, m_colMathVarPhysicalQuantity, m_colMathVarRectifier, m_colMathVarUnit, m_colMathVarQualityName });
            m_grdVariables.FixedLineWidth = 3;
            m_grdVariables.GridControl = m_grdMathVariables;
            m_grdVariables.Name = nameof(m_grdVariables);
            m_grdVariables.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            m_grdVariables.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            m_grdVariables.OptionsBehavior.AutoPopulateColumns = false;
            m_grdVariables.OptionsBehavior.AutoUpdateTotalSummary = false;
            m_grdVariables.OptionsCustomization.AllowFilter = false;
            m_grdVariables.OptionsCustomization.AllowGroup = false;
            m_grdVariables.OptionsView.ShowGroupPanel = false;
            m_grdVariables.FocusedRowChanged += OnGridVariableFocusedRowChanged;
            // 
            // m_colMathVarName
            // 
            m_colMathVarName.Caption = "Name";
            m_colMathVarName.ColumnEdit = m_txtMathVarName;
            m_colMathVarName.FieldName = nameof(VariableInfo.Name);
            m_colMathVarName.Name = nameof(m_colMathVarName);
            m_colMathVarName.Visible = true;
            m_colMathVarName.VisibleIndex = 0;
            // 
            // m_txtMathVarName
            // 
            m_txtMathVarName.AutoHeight = false;
            m_txtMathVarName.Name = nameof(m_txtMathVarName);
            // 
            // m_colMathVarHierarchy
            // 
            m_colMathVarHierarchy.Caption = nameof(VariableInfo.Hierarchy);
            m_colMathVarHierarchy.FieldName = nameof(VariableInfo.Hierarchy);
            m_colMathVarHierarchy.Name = nameof(m_colMathVarHierarchy);
            m_colMathVarHierarchy.Visible = true;
            m_colMathVarHierarchy.VisibleIndex = 2;
            // 
            // m_colMathVarEntityName
            // 
            m_colMathVarEntityName.Caption = "Data entity";
            m_colMathVarEntityName.ColumnEdit = m_txtbtnMathVarDataEntity;
            m_colMathVarEntityName.FieldName = nameof(VariableInfo.DataEntity);
            m_colMathVarEntityName.Name = nameof(m_colMathVarEntityName);
            m_colMathVarEntityName.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            m_colMathVarEntityName.Visible = true;
            m_colMathVarEntityName.VisibleIndex = 4;
            // 
            // m_txtbtnMathVarDataEntity
            // 
            m_txtbtnMathVarDataEntity.AutoHeight = false;
            m_txtbtnMathVarDataEntity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_txtbtnMathVarDataEntity.Name = nameof(m_txtbtnMathVarDataEntity);
            // 
            // m_colMatVarDataType
            // 
            m_colMatVarDataType.Caption = "Data type";
            m_colMatVarDataType.ColumnEdit = m_txtEditDataType;
            m_colMatVarDataType.FieldName = nameof(VariableInfo.DataType);
            m_colMatVarDataType.Name = nameof(m_colMatVarDataType);
            m_colMatVarDataType.OptionsColumn.AllowEdit = false;
            m_colMatVarDataType.OptionsColumn.ReadOnly = true;
            m_colMatVarDataType.Visible = true;
            m_colMatVarDataType.VisibleIndex = 3;
            // 
            // m_txtEditDataType
            // 
            m_txtEditDataType.AutoHeight = false;
            m_txtEditDataType.Name = nameof(m_txtEditDataType);
            // 
            // m_colMathVarPhysicalQuantity
            // 
            m_colMathVarPhysicalQuantity.Caption = "Physical quantity";
            m_colMathVarPhysicalQuantity.FieldName = nameof(VariableInfo.PhysicalQuantity);
            m_colMathVarPhysicalQuantity.Name = nameof(m_colMathVarPhysicalQuantity);
            m_colMathVarPhysicalQuantity.OptionsColumn.AllowEdit = false;
            m_colMathVarPhysicalQuantity.OptionsColumn.ReadOnly = true;
            m_colMathVarPhysicalQuantity.Visible = true;
            m_colMathVarPhysicalQuantity.VisibleIndex = 5;
            // 
            // m_colMathVarRectifier
            // 
            m_colMathVarRectifier.Caption = "Rectifier";
            m_colMathVarRectifier.FieldName = nameof(VariableInfo.Rectifier);
            m_colMathVarRectifier.Name = nameof(m_colMathVarRectifier);
            m_colMathVarRectifier.OptionsColumn.AllowEdit = false;
            m_colMathVarRectifier.OptionsColumn.ReadOnly = true;
            m_colMathVarRectifier.Visible = true;
            m_colMathVarRectifier.VisibleIndex = 7;
            // 
            // m_colMathVarUnit
            // 
            m_colMathVarUnit.Caption = nameof(VariableInfo.Unit);
            m_colMathVarUnit.ColumnEdit = unitRepositoryItemComboBox;
            m_colMathVarUnit.FieldName = nameof(VariableInfo.Unit);
            m_colMathVarUnit.Name = nameof(m_colMathVarUnit);
            m_colMathVarUnit.Visible = true;
            m_colMathVarUnit.VisibleIndex = 6;
            // 
            // unitRepositoryItemComboBox
            // 
            unitRepositoryItemComboBox.AutoHeight = false;
            unitRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            unitRepositoryItemComboBox.DropDownRows = 20;
            unitRepositoryItemComboBox.Name = nameof(unitRepositoryItemComboBox);
            unitRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // m_colMathVarQualityName
            // 
            m_colMathVarQualityName.Caption = "Quality name";
            m_colMathVarQualityName.ColumnEdit = m_txtMathVarQualityName;
            m_colMathVarQualityName.FieldName = nameof(VariableInfo.QualityName);
            m_colMathVarQualityName.Name = nameof(m_colMathVarQualityName);
            m_colMathVarQualityName.Visible = true;
            m_colMathVarQualityName.VisibleIndex = 1;
            // 
            // m_txtMathVarQualityName
            // 
            m_txtMathVarQualityName.AutoHeight = false;
            m_txtMathVarQualityName.Name = nameof(m_txtMathVarQualityName);
            // 
            // m_navBarControl
            // 
            m_navBarControl.ActiveGroup = m_navBarGrpHelp;
            m_navBarControl.AllowDrop = false;
            m_navBarControl.Controls.Add(m_navBarGrpContainerHelp);
            m_navBarControl.Controls.Add(m_navBarGrpContainerTest);
            m_navBarControl.Dock = DockStyle.Right;
            m_navBarControl.DragDropFlags = NavBarDragDrop.None;
            m_navBarControl.Groups.AddRange(new NavBarGroup[] { m_navBarGrpHelp, m_navBarGrpTest });
            m_navBarControl.LargeImages = m_images;
            m_navBarControl.Location = new Point(872, 23);
            m_navBarControl.Name = nameof(m_navBarControl);
            m_navBarControl.OptionsNavPane.ExpandedWidth = 333;
            m_navBarControl.OptionsNavPane.ShowOverflowButton = false;
            m_navBarControl.OptionsNavPane.ShowOverflowPanel = false;
            m_navBarControl.OptionsNavPane.ShowSplitter = false;
            m_navBarControl.PaintStyleKind = NavBarViewKind.NavigationPane;
            m_navBarControl.Size = new Size(333, 469);
            m_navBarControl.SmallImages = m_images;
            m_navBarControl.TabIndex = 3;
            // 
            // m_navBarGrpHelp
            // 
            m_navBarGrpHelp.Caption = "Help";
            m_navBarGrpHelp.ControlContainer = m_navBarGrpContainerHelp;
            m_navBarGrpHelp.Expanded = true;
            m_navBarGrpHelp.GroupClientHeight = 207;
            m_navBarGrpHelp.GroupStyle = NavBarGroupStyle.ControlContainer;
            m_navBarGrpHelp.ImageOptions.LargeImageIndex = 0;
            m_navBarGrpHelp.ImageOptions.SmallImageIndex = 0;
            m_navBarGrpHelp.Name = nameof(m_navBarGrpHelp);
            // 
            // m_navBarGrpContainerHelp
            // 
            m_navBarGrpContainerHelp.Controls.Add(m_tlpMathRight);
            m_navBarGrpContainerHelp.Name = nameof(m_navBarGrpContainerHelp);
            m_navBarGrpContainerHelp.Size = new Size(333, 373);
            m_navBarGrpContainerHelp.TabIndex = 0;
            // 
            // m_tlpMathRight
            // 
            m_tlpMathRight.ColumnCount = 1;
            m_tlpMathRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMathRight.Controls.Add(m_cbxMathAvailable, 0, 0);
            m_tlpMathRight.Controls.Add(m_lstMathAvailable, 0, 1);
            m_tlpMathRight.Dock = DockStyle.Fill;
            m_tlpMathRight.Location = new Point(0, 0);
            m_tlpMathRight.Margin = new Padding(0);
            m_tlpMathRight.Name = nameof(m_tlpMathRight);
            m_tlpMathRight.RowCount = 2;
            m_tlpMathRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMathRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMathRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMathRight.Size = new Size(333, 373);
            m_tlpMathRight.TabIndex = 2;
            // 
            // m_cbxMathAvailable
            // 
            m_cbxMathAvailable.BindingPropertyName = null;
            m_cbxMathAvailable.Dock = DockStyle.Fill;
            m_cbxMathAvailable.Location = new Point(2, 3);
            m_cbxMathAvailable.Margin = new Padding(2, 3, 3, 1);
            m_cbxMathAvailable.Name = nameof(m_cbxMathAvailable);
            m_cbxMathAvailable.Properties.AutoComplete = false;
            m_cbxMathAvailable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxMathAvailable.SelectedValue = null;
            m_cbxMathAvailable.Size = new Size(328, 20);
            m_cbxMathAvailable.TabIndex = 7;
            m_cbxMathAvailable.SelectedValueChanged += OnMathAvailableChanged;
            // 
            // m_lstMathAvailable
            // 
            m_lstMathAvailable.Dock = DockStyle.Fill;
            m_lstMathAvailable.Location = new Point(3, 27);
            m_lstMathAvailable.Name = nameof(m_lstMathAvailable);
            m_lstMathAvailable.Size = new Size(327, 343);
            m_lstMathAvailable.TabIndex = 8;
            m_lstMathAvailable.SelectedIndexChanged += OnMathAvailableListValueChanged;
            m_lstMathAvailable.DoubleClick += OnMathAvailableListDoubleClick;
            // 
            // m_navBarGrpContainerTest
            // 
            m_navBarGrpContainerTest.Controls.Add(_tableLayoutPanelTest);
            m_navBarGrpContainerTest.Name = nameof(m_navBarGrpContainerTest);
            m_navBarGrpContainerTest.Size = new Size(333, 373);
            m_navBarGrpContainerTest.TabIndex = 1;
            // 
            // _tableLayoutPanelTest
            // 
            _tableLayoutPanelTest.ColumnCount = 2;
            _tableLayoutPanelTest.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelTest.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelTest.Controls.Add(m_txtTestResult, 0, 3);
            _tableLayoutPanelTest.Controls.Add(m_grdCtrlTest, 0, 1);
            _tableLayoutPanelTest.Controls.Add(m_lblTestResult, 0, 2);
            _tableLayoutPanelTest.Controls.Add(m_lblTestInputValues, 0, 0);
            _tableLayoutPanelTest.Controls.Add(m_btnTestEvaluate, 1, 4);
            _tableLayoutPanelTest.Dock = DockStyle.Fill;
            _tableLayoutPanelTest.Location = new Point(0, 0);
            _tableLayoutPanelTest.Name = nameof(_tableLayoutPanelTest);
            _tableLayoutPanelTest.RowCount = 5;
            _tableLayoutPanelTest.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableLayoutPanelTest.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanelTest.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableLayoutPanelTest.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            _tableLayoutPanelTest.RowStyles.Add(new RowStyle());
            _tableLayoutPanelTest.Size = new Size(333, 373);
            _tableLayoutPanelTest.TabIndex = 0;
            // 
            // m_txtTestResult
            // 
            m_txtTestResult.BindingPropertyName = null;
            _tableLayoutPanelTest.SetColumnSpan(m_txtTestResult, 2);
            m_txtTestResult.Dock = DockStyle.Fill;
            m_txtTestResult.EditValue = "";
            m_txtTestResult.Location = new Point(2, 287);
            m_txtTestResult.Margin = new Padding(2, 3, 3, 1);
            m_txtTestResult.Name = nameof(m_txtTestResult);
            m_txtTestResult.Properties.ReadOnly = true;
            m_txtTestResult.Size = new Size(328, 56);
            m_txtTestResult.TabIndex = 9;
            // 
            // m_grdCtrlTest
            // 
            _tableLayoutPanelTest.SetColumnSpan(m_grdCtrlTest, 2);
            m_grdCtrlTest.Dock = DockStyle.Fill;
            m_grdCtrlTest.Location = new Point(3, 27);
            m_grdCtrlTest.MainView = m_grdViewTest;
            m_grdCtrlTest.Name = nameof(m_grdCtrlTest);
            m_grdCtrlTest.Size = new Size(327, 230);
            m_grdCtrlTest.TabIndex = 8;
            m_grdCtrlTest.ViewCollection.AddRange(new BaseView[] { m_grdViewTest });
            // 
            // m_grdViewTest
            // 
            m_grdViewTest.Columns.AddRange(new GridColumn[] { m_grdColTestVarName, m_grdColTestValue, m_grdColTestAngleValue });
            m_grdViewTest.FixedLineWidth = 3;
            m_grdViewTest.GridControl = m_grdCtrlTest;
            m_grdViewTest.Name = nameof(m_grdViewTest);
            m_grdViewTest.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            m_grdViewTest.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            m_grdViewTest.OptionsBehavior.AutoPopulateColumns = false;
            m_grdViewTest.OptionsBehavior.AutoUpdateTotalSummary = false;
            m_grdViewTest.OptionsCustomization.AllowFilter = false;
            m_grdViewTest.OptionsCustomization.AllowGroup = false;
            m_grdViewTest.OptionsView.ShowGroupPanel = false;
            m_grdViewTest.ShownEditor += OnGridViewTestShownEditor;
            // 
            // m_grdColTestVarName
            // 
            m_grdColTestVarName.Caption = "Name";
            m_grdColTestVarName.FieldName = nameof(VariableInfo.Name);
            m_grdColTestVarName.Name = nameof(m_grdColTestVarName);
            m_grdColTestVarName.OptionsColumn.AllowEdit = false;
            m_grdColTestVarName.OptionsColumn.ReadOnly = true;
            m_grdColTestVarName.Visible = true;
            m_grdColTestVarName.VisibleIndex = 0;
            // 
            // m_grdColTestValue
            // 
            m_grdColTestValue.Caption = "Value";
            m_grdColTestValue.FieldName = nameof(VariableInfo.TestValue);
            m_grdColTestValue.Name = nameof(m_grdColTestValue);
            m_grdColTestValue.Visible = true;
            m_grdColTestValue.VisibleIndex = 1;
            // 
            // m_grdColTestAngleValue
            // 
            m_grdColTestAngleValue.Caption = "Angle";
            m_grdColTestAngleValue.FieldName = nameof(VariableInfo.TestAngleValue);
            m_grdColTestAngleValue.Name = nameof(m_grdColTestAngleValue);
            m_grdColTestAngleValue.Visible = true;
            m_grdColTestAngleValue.VisibleIndex = 2;
            // 
            // m_lblTestResult
            // 
            m_lblTestResult.AutoSizeMode = LabelAutoSizeMode.None;
            _tableLayoutPanelTest.SetColumnSpan(m_lblTestResult, 2);
            m_lblTestResult.Dock = DockStyle.Fill;
            m_lblTestResult.Location = new Point(3, 263);
            m_lblTestResult.Name = nameof(m_lblTestResult);
            m_lblTestResult.Size = new Size(327, 18);
            m_lblTestResult.TabIndex = 4;
            m_lblTestResult.Text = "Result";
            // 
            // m_lblTestInputValues
            // 
            m_lblTestInputValues.AutoSizeMode = LabelAutoSizeMode.None;
            _tableLayoutPanelTest.SetColumnSpan(m_lblTestInputValues, 2);
            m_lblTestInputValues.Dock = DockStyle.Fill;
            m_lblTestInputValues.Location = new Point(3, 3);
            m_lblTestInputValues.Name = nameof(m_lblTestInputValues);
            m_lblTestInputValues.Size = new Size(327, 18);
            m_lblTestInputValues.TabIndex = 3;
            m_lblTestInputValues.Text = "Input values";
            // 
            // m_btnTestEvaluate
            // 
            m_btnTestEvaluate.Dock = DockStyle.Fill;
            m_btnTestEvaluate.Location = new Point(255, 347);
            m_btnTestEvaluate.Name = nameof(m_btnTestEvaluate);
            m_btnTestEvaluate.Size = new Size(75, 23);
            m_btnTestEvaluate.TabIndex = 5;
            m_btnTestEvaluate.Text = "Evaluate";
            m_btnTestEvaluate.Click += OnTestEvaluateClick;
            // 
            // m_navBarGrpTest
            // 
            m_navBarGrpTest.Caption = "Test";
            m_navBarGrpTest.ControlContainer = m_navBarGrpContainerTest;
            m_navBarGrpTest.GroupClientHeight = 289;
            m_navBarGrpTest.GroupStyle = NavBarGroupStyle.ControlContainer;
            m_navBarGrpTest.ImageOptions.LargeImageIndex = 1;
            m_navBarGrpTest.ImageOptions.SmallImageIndex = 1;
            m_navBarGrpTest.Name = nameof(m_navBarGrpTest);
            // 
            // m_images
            // 
            m_images.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("m_images.ImageStream");
            m_images.Images.SetKeyName(0, "Help");
            m_images.Images.SetKeyName(1, "Test");
            // 
            // m_grpFullDisplayRange
            // 
            m_grpFullDisplayRange.AutoSize = true;
            m_tlpMain.SetColumnSpan(m_grpFullDisplayRange, 3);
            m_grpFullDisplayRange.Controls.Add(m_tlpFullDisplayRange);
            m_grpFullDisplayRange.Dock = DockStyle.Fill;
            m_grpFullDisplayRange.Location = new Point(3, 639);
            m_grpFullDisplayRange.Name = nameof(m_grpFullDisplayRange);
            m_grpFullDisplayRange.Size = new Size(1207, 49);
            m_grpFullDisplayRange.TabIndex = 3;
            m_grpFullDisplayRange.Text = "Full display range";
            // 
            // m_tlpFullDisplayRange
            // 
            m_tlpFullDisplayRange.AutoSize = true;
            m_tlpFullDisplayRange.ColumnCount = 3;
            m_tlpFullDisplayRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpFullDisplayRange.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tlpFullDisplayRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpFullDisplayRange.Controls.Add(m_tlpFullDisplayRangeLeft, 0, 0);
            m_tlpFullDisplayRange.Controls.Add(m_tlpFullDisplayRangeRight, 2, 0);
            m_tlpFullDisplayRange.Dock = DockStyle.Fill;
            m_tlpFullDisplayRange.Location = new Point(2, 23);
            m_tlpFullDisplayRange.Name = nameof(m_tlpFullDisplayRange);
            m_tlpFullDisplayRange.RowCount = 1;
            m_tlpFullDisplayRange.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpFullDisplayRange.Size = new Size(1203, 24);
            m_tlpFullDisplayRange.TabIndex = 0;
            // 
            // m_tlpFullDisplayRangeLeft
            // 
            m_tlpFullDisplayRangeLeft.AutoSize = true;
            m_tlpFullDisplayRangeLeft.ColumnCount = 2;
            m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new ColumnStyle());
            m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpFullDisplayRangeLeft.Controls.Add(m_lblFullDisplayRangeMin, 0, 0);
            m_tlpFullDisplayRangeLeft.Controls.Add(m_pvbFullDisplayRangeMin, 1, 0);
            m_tlpFullDisplayRangeLeft.Dock = DockStyle.Fill;
            m_tlpFullDisplayRangeLeft.Location = new Point(0, 0);
            m_tlpFullDisplayRangeLeft.Margin = new Padding(0);
            m_tlpFullDisplayRangeLeft.Name = nameof(m_tlpFullDisplayRangeLeft);
            m_tlpFullDisplayRangeLeft.RowCount = 1;
            m_tlpFullDisplayRangeLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpFullDisplayRangeLeft.Size = new Size(591, 24);
            m_tlpFullDisplayRangeLeft.TabIndex = 1;
            // 
            // m_lblFullDisplayRangeMin
            // 
            m_lblFullDisplayRangeMin.Dock = DockStyle.Fill;
            m_lblFullDisplayRangeMin.Location = new Point(3, 3);
            m_lblFullDisplayRangeMin.Name = nameof(m_lblFullDisplayRangeMin);
            m_lblFullDisplayRangeMin.Size = new Size(73, 18);
            m_lblFullDisplayRangeMin.TabIndex = 3;
            m_lblFullDisplayRangeMin.Text = "Minimum";
            // 
            // m_pvbFullDisplayRangeMin
            // 
            m_pvbFullDisplayRangeMin.AllowScientificNotationDisplay = default(ScientificNotationOption);
            m_pvbFullDisplayRangeMin.BindingPropertyName = null;
            m_pvbFullDisplayRangeMin.Dock = DockStyle.Fill;
            m_pvbFullDisplayRangeMin.HideAngleConventionPart = false;
            m_pvbFullDisplayRangeMin.Location = new Point(81, 3);
            m_pvbFullDisplayRangeMin.Margin = new Padding(2, 3, 3, 1);
            m_pvbFullDisplayRangeMin.Name = nameof(m_pvbFullDisplayRangeMin);
            m_pvbFullDisplayRangeMin.PhysicalQuantity = null;
            m_pvbFullDisplayRangeMin.Size = new Size(507, 20);
            m_pvbFullDisplayRangeMin.TabIndex = 4;
            m_pvbFullDisplayRangeMin.TabStop = false;
            m_pvbFullDisplayRangeMin.UseDefaultLookAndFeel = true;
            // 
            // m_tlpFullDisplayRangeRight
            // 
            m_tlpFullDisplayRangeRight.AutoSize = true;
            m_tlpFullDisplayRangeRight.ColumnCount = 2;
            m_tlpFullDisplayRangeRight.ColumnStyles.Add(new ColumnStyle());
            m_tlpFullDisplayRangeRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpFullDisplayRangeRight.Controls.Add(m_pvbFullDisplayRangeMax, 0, 0);
            m_tlpFullDisplayRangeRight.Controls.Add(m_lblFullDisplayRangeMax, 0, 0);
            m_tlpFullDisplayRangeRight.Dock = DockStyle.Fill;
            m_tlpFullDisplayRangeRight.Location = new Point(611, 0);
            m_tlpFullDisplayRangeRight.Margin = new Padding(0);
            m_tlpFullDisplayRangeRight.Name = nameof(m_tlpFullDisplayRangeRight);
            m_tlpFullDisplayRangeRight.RowCount = 1;
            m_tlpFullDisplayRangeRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpFullDisplayRangeRight.Size = new Size(592, 24);
            m_tlpFullDisplayRangeRight.TabIndex = 2;
            // 
            // m_pvbFullDisplayRangeMax
            // 
            m_pvbFullDisplayRangeMax.AllowScientificNotationDisplay = default(ScientificNotationOption);
            m_pvbFullDisplayRangeMax.BindingPropertyName = null;
            m_pvbFullDisplayRangeMax.Dock = DockStyle.Fill;
            m_pvbFullDisplayRangeMax.HideAngleConventionPart = false;
            m_pvbFullDisplayRangeMax.Location = new Point(85, 3);
            m_pvbFullDisplayRangeMax.Margin = new Padding(2, 3, 3, 1);
            m_pvbFullDisplayRangeMax.Name = nameof(m_pvbFullDisplayRangeMax);
            m_pvbFullDisplayRangeMax.PhysicalQuantity = null;
            m_pvbFullDisplayRangeMax.Size = new Size(504, 20);
            m_pvbFullDisplayRangeMax.TabIndex = 5;
            m_pvbFullDisplayRangeMax.TabStop = false;
            m_pvbFullDisplayRangeMax.UseDefaultLookAndFeel = true;
            // 
            // m_lblFullDisplayRangeMax
            // 
            m_lblFullDisplayRangeMax.Dock = DockStyle.Fill;
            m_lblFullDisplayRangeMax.Location = new Point(3, 3);
            m_lblFullDisplayRangeMax.Name = nameof(m_lblFullDisplayRangeMax);
            m_lblFullDisplayRangeMax.Size = new Size(77, 18);
            m_lblFullDisplayRangeMax.TabIndex = 4;
            m_lblFullDisplayRangeMax.Text = "Maximum";
            // 
            // ScalarDataEntityPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(m_tlpMain);
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpDescription);
            Margin = new Padding(4, 5, 4, 5);
            Name = nameof(ScalarDataEntityPane);
            Padding = new Padding(10);
            Size = new Size(1233, 1200);
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            ((ISupportInitialize)m_txtDescription.Properties).EndInit();
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            ((ISupportInitialize)m_grpAlarms).EndInit();
            m_grpAlarms.ResumeLayout(false);
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ((ISupportInitialize)m_cbxRectifier.Properties).EndInit();
            ((ISupportInitialize)m_cbxState.Properties).EndInit();
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            ((ISupportInitialize)m_txtDataType.Properties).EndInit();
            ((ISupportInitialize)m_txtName.Properties).EndInit();
            ((ISupportInitialize)m_cbxPhysicalQuantity.Properties).EndInit();
            ((ISupportInitialize)m_cbxUnit.Properties).EndInit();
            ((ISupportInitialize)m_grpMath).EndInit();
            m_grpMath.ResumeLayout(false);
            m_tlpMathLeft.ResumeLayout(false);
            m_tlpMathLeft.PerformLayout();
            ((ISupportInitialize)m_txtMathExpression.Properties).EndInit();
            ((ISupportInitialize)m_grdMathVariables).EndInit();
            ((ISupportInitialize)m_grdVariables).EndInit();
            ((ISupportInitialize)m_txtMathVarName).EndInit();
            ((ISupportInitialize)m_txtbtnMathVarDataEntity).EndInit();
            ((ISupportInitialize)m_txtEditDataType).EndInit();
            ((ISupportInitialize)unitRepositoryItemComboBox).EndInit();
            ((ISupportInitialize)m_txtMathVarQualityName).EndInit();
            ((ISupportInitialize)m_navBarControl).EndInit();
            m_navBarControl.ResumeLayout(false);
            m_navBarGrpContainerHelp.ResumeLayout(false);
            m_tlpMathRight.ResumeLayout(false);
            ((ISupportInitialize)m_cbxMathAvailable.Properties).EndInit();
            ((ISupportInitialize)m_lstMathAvailable).EndInit();
            m_navBarGrpContainerTest.ResumeLayout(false);
            _tableLayoutPanelTest.ResumeLayout(false);
            _tableLayoutPanelTest.PerformLayout();
            ((ISupportInitialize)m_txtTestResult.Properties).EndInit();
            ((ISupportInitialize)m_grdCtrlTest).EndInit();
            ((ISupportInitialize)m_grdViewTest).EndInit();
            ((ISupportInitialize)m_images).EndInit();
            ((ISupportInitialize)m_grpFullDisplayRange).EndInit();
            m_grpFullDisplayRange.ResumeLayout(false);
            m_grpFullDisplayRange.PerformLayout();
            m_tlpFullDisplayRange.ResumeLayout(false);
            m_tlpFullDisplayRange.PerformLayout();
            m_tlpFullDisplayRangeLeft.ResumeLayout(false);
            m_tlpFullDisplayRangeLeft.PerformLayout();
            ((ISupportInitialize)m_pvbFullDisplayRangeMin.Properties).EndInit();
            m_tlpFullDisplayRangeRight.ResumeLayout(false);
            m_tlpFullDisplayRangeRight.PerformLayout();
            ((ISupportInitialize)m_pvbFullDisplayRangeMax.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The three help-list categories. GetText and OnMathAvailableChanged both switch on these
        /// and throw for anything else.
        /// </summary>
        private enum MathAvailableElement
        {
            Functions,
            Constants,
            Operators
        }

        /// <summary>
        /// A grid row that wraps one StaticVariable. Setters write straight through to the variable
        /// and set Helper.HasChanges. The other columns are computed from the referenced data
        /// entity on each read.
        /// </summary>
        private class VariableInfo : LantariaViewModel
        {
            public string Name
            {
                get { return Variable.Name; }
                // This setter raises no PropertyChanged, so renaming never triggers the pane's
                // replacement logic.
                set
                {
                    Variable.Name = value;
                    Helper.HasChanges = true;
                }
            }

            public string QualityName
            {
                get { return Variable.QualityName; }
                set
                {
                    Variable.QualityName = value;
                    Helper.HasChanges = true;
                }
            }

            public string Hierarchy
            {
                // The entity's path in the Hardware view. It is empty when no entity is set.
                get
                {
                    if (Variable.DataEntity == null)
                    {
                        return string.Empty;
                    }

                    return Variable.DataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, true, false, out _, false, null, null);
                }
            }

            public IStaticDataEntity DataEntity
            {
                get { return Variable.DataEntity; }
                // PropertyChanged is raised after the write, and the pane may respond by replacing
                // this row with a new VariableInfo. Code after setting DataEntity should therefore
                // not assume this instance is still in the list.
                set
                {
                    Variable.DataEntity = value;
                    Helper.HasChanges = true;

                    RaisePropertyChanged(nameof(DataEntity));
                }
            }

            public float TestValue
            {
                get { return Variable.TestValue; }
                set
                {
                    Variable.TestValue = value;
                    Helper.HasChanges = true;
                }
            }

            public float TestAngleValue
            {
                // Reads NaN for non-vector variables. Setting it on them is ignored and does not
                // flag a change.
                get { return (Variable as VectorVariable)?.TestAngleValue ?? float.NaN; }
                set
                {
                    if (Variable is VectorVariable vectorVariable)
                    {
                        vectorVariable.TestAngleValue = value;
                        Helper.HasChanges = true;
                    }
                }
            }

            /// <summary>
            /// The test grid uses this to decide whether the Angle cell is editable.
            /// </summary>
            public bool HasAngle => Variable is VectorVariable;

            public string DataType => Variable is VectorVariable ? "Vector" : "Scalar";

            public string PhysicalQuantity
            {
                // Empty when there is no entity or the entity has no physical quantity.
                get
                {
                    if (Variable.DataEntity == null || Variable.DataEntity.PhysicalQuantity == null)
                    {
                        return string.Empty;
                    }

                    return Variable.DataEntity.PhysicalQuantity.Name;
                }
            }

            public string Unit
            {
                get { return Variable.Unit?.Symbol; }
                set
                {
                    // Looks up the chosen symbol among the entity's preferred units, which is the
                    // same list the unit combo is filled from. No match sets the unit to null. It
                    // expects both the data entity and its physical quantity to be present.
                    Variable.Unit = Variable.DataEntity.PhysicalQuantity.PreferredUnits.FirstOrDefault(u => u.Symbol.Equals(value));
                    Helper.HasChanges = true;
                }
            }

            public string Rectifier
            {
                // The abbreviation of the referenced entity's preferred rectifier. It is empty
                // when either is missing.
                get
                {
                    if (Variable.DataEntity == null || Variable.DataEntity.PreferredRectifier == null)
                    {
                        return string.Empty;
                    }

                    return Variable.DataEntity.PreferredRectifier.Abbreviation;
                }
            }

            public StaticVariable Variable { get; }

            public VariableInfo(StaticVariable variable)
            {
                // A null variable throws ArgumentNullException, so Variable is never null
                // afterwards.
                Variable = variable ?? throw new ArgumentNullException(nameof(variable));
            }
        }
    }
}

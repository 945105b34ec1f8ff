/*
 * Shows and edits one data storage group in a WinForms parameter pane: its name, description and
 * activation state, plus two tree lists of the group's rules and of its data entities.
 * BindParameters takes the group from the base pane, binds its state through a binding watcher,
 * fills both lists and then sets which controls are enabled. UnbindParameters undoes this in
 * mirrored order. Each list node keeps its model object in Tag so that unbinding can reach it
 * again. When the watched state changes, the watcher calls back into the pane, and it recomputes
 * enabled states from the group's ActivationState bit flags.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class DataStorageGroupPane : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        private const string RULE_NAME_COLUMN_NAME = "RuleName";
        private const string RULE_STATE_COLUMN_NAME = "RuleState";
        private const string RULE_TYPE_COLUMN_NAME = "RuleType";
        private const string ENTITY_NAME_COLUMN_NAME = "EntityName";
        private const string ENTITY_PB_COLUMN_NAME = "EntityProcessingBlock";
        private const string ENTITY_THRESHOLD_COLUMN_NAME = "EntityThreshold";
        
        /// <summary>
        /// Wraps m_lstRules so the tree list can be passed to UpdateEnabledState like the other
        /// controls. It is created in the constructor after InitializeComponent, which builds the
        /// list it wraps.
        /// </summary>
        readonly
        private ch.AlraBex.Lantaria.Controls.TreeList.TreeListEnabledWrapper m_rulesListWrapper;
        
        /// <summary>
        /// Wraps m_lstEntities for UpdateEnabledState, in the same way as m_rulesListWrapper.
        /// </summary>
        readonly
        private ch.AlraBex.Lantaria.Controls.TreeList.TreeListEnabledWrapper m_entitiesListWrapper;
        
        /// <summary>
        /// Disposed by Dispose(bool) when disposing and not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_bxState;
        private System.Windows.Forms.Label m_lblState;
        private System.Windows.Forms.Label m_lblName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
        private System.Windows.Forms.TableLayoutPanel m_tableDescription;
        /// <summary>
        /// Bound to a group property in BindParameters; its ValueChanged event, wired in
        /// InitializeComponent, runs OnStateEnabledChanged.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_stateWatcher;
        private System.Windows.Forms.Label m_lblStorageRules;
        private System.Windows.Forms.Label m_lblDataEntities;
        private System.Windows.Forms.Label m_lblSummaryStorageRules;
        private System.Windows.Forms.Label m_labelSummaryDataEntities;
        private Nevron.UI.WinForm.Controls.NTreeList m_lstRules;
        private Nevron.UI.WinForm.Controls.NTreeList m_lstEntities;
        
        /// <summary>
        /// InitializeComponent must run first, because the wrappers take m_lstRules and
        /// m_lstEntities, which it creates.
        /// </summary>
        public DataStorageGroupPane()
        {
            this.InitializeComponent();
            this.m_rulesListWrapper = new ch.AlraBex.Lantaria.Controls.TreeList.TreeListEnabledWrapper(this.m_lstRules);
            this.m_entitiesListWrapper = new ch.AlraBex.Lantaria.Controls.TreeList.TreeListEnabledWrapper(this.m_lstEntities);
        }
        
        /// <summary>
        /// The base binding runs first. The group's state is bound to the watcher, both lists are
        /// filled, and UpdateEnabledStates runs last so it applies to the controls as they now
        /// stand.
        /// </summary>
        protected override void BindParameters()
        {
            base.BindParameters();
            ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup group = base.GetObject<ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup>();
            ch.AlraBex.Lantaria.Controls.Binding.Binder.Bind(group, StringTable.Get(25488), this.m_stateWatcher, true);
            this.BindRuleList(group);
            this.BindEntitiesList(group);
            this.UpdateEnabledStates();
        }
        
        /// <summary>
        /// Reverses BindParameters: entity bindings, then rule bindings, then the state watcher.
        /// The lists are emptied here because BindRuleList and BindEntitiesList only append nodes,
        /// so a later bind would otherwise duplicate them.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            this.UnbindEntitiesList();
            this.UnbindRuleList();
            ch.AlraBex.Lantaria.Controls.Binding.Binder.Unbind(base.GetObject<ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup>(), StringTable.Get(25485), this.m_stateWatcher);
        }
        
        /// <summary>
        /// Registers the name, description and state controls against the DataStorageGroup type
        /// with BindingType.None. Name and description are registered for the Configurator role
        /// only, while the state box is also registered for the Service role.
        /// </summary>
        protected override void RegisterControls()
        {
            System.Type type = typeof(ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup);
            base.ControlsManager.RegisterControl(this.m_txtName, StringTable.Get(25530), type, ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement.BindingType.None, ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            base.ControlsManager.RegisterControl(this.m_txtDescription, StringTable.Get(25537), type, ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement.BindingType.None, ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            base.ControlsManager.RegisterControl(this.m_bxState, StringTable.Get(25580), type, ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement.BindingType.None, ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator, ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service);
        }
        
        /// <summary>
        /// Does nothing when the pane has no group object. Otherwise it reads the group's
        /// ActivationState flags and sets two groups of controls: the state label and box, then
        /// name, description and both lists with their headings.
        /// </summary>
        private void UpdateEnabledStates()
        {
            ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup group = base.GetObject<ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup>();
            if ((group != null))
            {
                // Mask 5 tests bits 1 and 4 together, and both must be set. For example, a state
                // of 5 or 7 gives true, which the next line turns to false and so disables the
                // state controls. A state of 1 or 4 gives false, which becomes true and leaves
                // them enabled.
                bool isEnabled = ((((int)(group.ActivationState)) & 5) == 5);
                isEnabled = !isEnabled;
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_lblState, isEnabled);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_bxState, isEnabled);
                // Bit 128 alone decides whether name, description and both lists are enabled. For
                // example, 0x85 enables them, while 0x05 disables them.
                bool groupState = ((((int)(group.ActivationState)) & 128) == 128);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_txtName, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_lblName, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_txtDescription, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_lblDescription, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_lblStorageRules, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_rulesListWrapper, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_lblDataEntities, groupState);
                ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane.UpdateEnabledState(this.m_entitiesListWrapper, groupState);
            }
        }
        
        /// <summary>
        /// Appends one node per rule in group.Rules, with no clearing first. Each node has a bound
        /// boolean state sub-item, a bound type sub-item and a plain-text abbreviation. Tag holds
        /// the rule for UnbindRuleList, and Notes holds the rule summary, which the list shows
        /// because its NotesStyle is Summary.
        /// </summary>
        private void BindRuleList(ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup group)
        {
            foreach (ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageRule rule in group.Rules)
            {
                ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeBooleanSubItem stateItem = new ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeBooleanSubItem();
                stateItem.Column = this.m_lstRules.Columns[StringTable.Get(25382)];
                // The check shown is the negation of the bound rule value.
                stateItem.IsInverted = true;
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Bind(rule, StringTable.Get(25462), stateItem, true);
                ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem typeItem = new ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem();
                typeItem.Column = this.m_lstRules.Columns[StringTable.Get(27089)];
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Bind(rule, StringTable.Get(28263), typeItem, true);
                ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem abbreviationItem = new ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem();
                abbreviationItem.Column = this.m_lstRules.Columns[StringTable.Get(28266)];
                // Set once from ShortTypeName and not bound, so it does not follow later changes
                // to the rule.
                abbreviationItem.Text = rule.ShortTypeName;
                Nevron.UI.WinForm.Controls.NTreeListNode ruleNode = new Nevron.UI.WinForm.Controls.NTreeListNode();
                ruleNode.Tag = rule;
                ruleNode.SubItems.Add(stateItem);
                ruleNode.SubItems.Add(typeItem);
                ruleNode.SubItems.Add(abbreviationItem);
                ruleNode.Notes = DataStorageRuleHelper.GetSummary(rule);
                this.m_lstRules.Nodes.Add(ruleNode);
            }
        }
        
        /// <summary>
        /// For each node, recovers the rule from Tag and unbinds the boolean and string sub-items
        /// chosen by column name. Enumerable.First throws InvalidOperationException if no sub-item
        /// of that type has a matching column name. Afterwards the nodes are cleared and the rules
        /// summary label is emptied.
        /// </summary>
        private void UnbindRuleList()
        {
            foreach (Nevron.UI.WinForm.Controls.NTreeListNode node in this.m_lstRules.Nodes)
            {
                ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageRule rule = ((ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageRule)(node.Tag));
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Unbind(rule, StringTable.Get(28561), System.Linq.Enumerable.First(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeBooleanSubItem>(node.SubItems), i => (i.Column.Name == StringTable.Get(20731)))));
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Unbind(rule, StringTable.Get(28576), System.Linq.Enumerable.First(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem>(node.SubItems), i => (i.Column.Name == StringTable.Get(20717)))));
                // Drops the node's reference to the rule before the node is cleared.
                node.Tag = null;
            }
            this.m_lstRules.ClearAllNodes();
            this.m_lblSummaryStorageRules.Text = string.Empty;
        }
        
        /// <summary>
        /// Appends one node per entry of group.AllEntities: bound name and processing-block
        /// sub-items, and a threshold text computed once here. Tag holds the entity for
        /// UnbindEntitiesList.
        /// </summary>
        private void BindEntitiesList(ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup group)
        {
            // Picks, among rules whose exact runtime type is ConditionalValueBasedLoggingRule (the
            // GetType comparison excludes subclasses), the one with the smallest DeltaValueFdr.
            // OrderBy is stable, so ties keep the earlier rule. The result is null if no such rule
            // exists.
            ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageRule representativeRule = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Where(group.Rules, r => r.GetType() == typeof(ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalValueBasedLoggingRule)), s => ((ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalValueBasedLoggingRule)(s)).DeltaValueFdr));
            foreach (ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity dataEntity in group.AllEntities)
            {
                string localThresholdString = string.Empty;
                ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IStaticDataEntity staticDataEntity = dataEntity as ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IStaticDataEntity;
                // A threshold is shown only for static entities whose max and min full display
                // values and default unit are all present. Every other entity keeps an empty
                // string.
                if (((staticDataEntity != null) 
                            && ((staticDataEntity.MaxFullDisplayValue != null) 
                            && ((staticDataEntity.MinFullDisplayValue != null) 
                            && (staticDataEntity.DefaultUnit != null)))))
                {
                    ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalValueBasedLoggingRule conditionalRule = ((ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalValueBasedLoggingRule)(representativeRule));
                    if ((conditionalRule != null))
                    {
                        // Takes DeltaValueFdr as a percentage of the full display range in
                        // reference units. For example, max 150, min 50 and DeltaValueFdr 2 give
                        // (150 - 50) / 100 * 2 = 2 reference units.
                        float localThreshold = ((((staticDataEntity.MaxFullDisplayValue.ConvertToReference().Value - staticDataEntity.MinFullDisplayValue.ConvertToReference().Value) / 100f)
                                    * conditionalRule.DeltaValueFdr.Value));
                        // Converts the reference-unit value into the default unit. The decimal
                        // cast sets how the number is printed, followed by a table string and the
                        // unit symbol.
                        localThresholdString = $"{(decimal)staticDataEntity.DefaultUnit.ConvertFromReference(localThreshold)}{StringTable.Get(28587)}{staticDataEntity.DefaultUnit.Symbol}";
                    }
                }
                // When bit 1 of the entity's ActivationState is set, all three sub-items get a
                // dark gray gradient text fill; otherwise their fill is null.
                bool entityState = ((((int)(dataEntity.ActivationState)) & 1) == 1);
                ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem entityNameItem = new ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem();
                entityNameItem.Column = this.m_lstEntities.Columns[StringTable.Get(28659)];
                entityNameItem.TextFillInfo = (entityState) ? (new Nevron.UI.WinForm.Controls.NFillInfo() { Color = System.Drawing.Color.DarkGray, FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient }) : (null);
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Bind(dataEntity, StringTable.Get(21503), entityNameItem, true);
                ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem entityPBItem = new ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem();
                entityPBItem.Column = this.m_lstEntities.Columns[StringTable.Get(21474)];
                entityPBItem.TextFillInfo = (entityState) ? (new Nevron.UI.WinForm.Controls.NFillInfo() { Color = System.Drawing.Color.DarkGray, FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient }) : (null);
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Bind(dataEntity, StringTable.Get(21259), entityPBItem, true);
                ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem entityThresholdItem = new ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem();
                entityThresholdItem.Column = this.m_lstEntities.Columns[StringTable.Get(21281)];
                entityThresholdItem.TextFillInfo = (entityState) ? (new Nevron.UI.WinForm.Controls.NFillInfo() { Color = System.Drawing.Color.DarkGray, FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient }) : (null);
                entityThresholdItem.Text = localThresholdString;
                Nevron.UI.WinForm.Controls.NTreeListNode entityNode = new Nevron.UI.WinForm.Controls.NTreeListNode();
                entityNode.Tag = dataEntity;
                entityNode.SubItems.Add(entityNameItem);
                entityNode.SubItems.Add(entityPBItem);
                entityNode.SubItems.Add(entityThresholdItem);
                this.m_lstEntities.Nodes.Add(entityNode);
                // Sets the label to the total entity count, not the running index, so every pass
                // writes the same text. With no entities the loop body never runs and the label
                // keeps its earlier text.
                this.m_labelSummaryDataEntities.Text = string.Format(ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources.StorageGroupsPane_ItemCount, System.Linq.Enumerable.Count(group.AllEntities));
            }
        }
        
        /// <summary>
        /// Mirrors UnbindRuleList for entities: it unbinds the two string sub-items found by column
        /// name, releases Tag, clears the nodes and empties the entities summary label. First
        /// throws if a matching sub-item is missing.
        /// </summary>
        private void UnbindEntitiesList()
        {
            foreach (Nevron.UI.WinForm.Controls.NTreeListNode node in this.m_lstEntities.Nodes)
            {
                ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity dataEntity = ((ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity)(node.Tag));
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Unbind(dataEntity, StringTable.Get(21329), System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem>(node.SubItems), i => (i.Column.Name == StringTable.Get(20510))));
                ch.AlraBex.Lantaria.Controls.Binding.Binder.Unbind(dataEntity, StringTable.Get(21314), System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Controls.TreeList.LantariaTreeListNodeStringSubItem>(node.SubItems), i => (i.Column.Name == StringTable.Get(20533))));
                node.Tag = null;
            }
            this.m_lstEntities.ClearAllNodes();
            this.m_labelSummaryDataEntities.Text = string.Empty;
        }
        
        /// <summary>
        /// Runs whenever the bound state value reported by m_stateWatcher changes, so the enabled
        /// controls follow the group's current ActivationState.
        /// </summary>
        private void OnStateEnabledChanged(ch.AlraBex.Lantaria.Controls.Binding.IBindable sender, ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedArgs args)
        {
            this.UpdateEnabledStates();
        }
        
        /// <summary>
        /// Disposes the component container only on an explicit dispose, then always lets the base
        /// class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the layout. Sizes and texts come from the resource file, and m_tableMain takes a
        /// grid: name and state in row 0, list headings in row 2, the lists in row 3 and the
        /// summaries in row 4. Rules sit in columns 0–1 and entities in columns 3–4. It also
        /// creates the three columns of each tree list, puts the description in its own panel and
        /// hooks the watcher's ValueChanged event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataStorageGroupPane));
            Nevron.UI.WinForm.Controls.NTreeListColumn nameColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn stateColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn typeColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn nodeNameColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn nodeProcessingBlockColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn nodeThresholdColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_bxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblStorageRules = new System.Windows.Forms.Label();
            this.m_lblDataEntities = new System.Windows.Forms.Label();
            this.m_lstRules = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_lstEntities = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_lblSummaryStorageRules = new System.Windows.Forms.Label();
            this.m_labelSummaryDataEntities = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_stateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_pnlMain.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            this.m_pnlDescription.SuspendLayout();
            this.m_tableDescription.SuspendLayout();
            this.SuspendLayout();
            // m_pnlMain
            this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.UseCustomScrollBars = true;
            // m_tableMain
            resources.ApplyResources(this.m_tableMain, "m_tableMain");
            this.m_tableMain.Controls.Add(this.m_bxState, 4, 0);
            this.m_tableMain.Controls.Add(this.m_lblState, 3, 0);
            this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableMain.Controls.Add(this.m_lblStorageRules, 0, 2);
            this.m_tableMain.Controls.Add(this.m_lblDataEntities, 3, 2);
            this.m_tableMain.Controls.Add(this.m_lstRules, 0, 3);
            this.m_tableMain.Controls.Add(this.m_lstEntities, 3, 3);
            this.m_tableMain.Controls.Add(this.m_lblSummaryStorageRules, 0, 4);
            this.m_tableMain.Controls.Add(this.m_labelSummaryDataEntities, 3, 4);
            this.m_tableMain.Name = "m_tableMain";
            // m_bxState
            resources.ApplyResources(this.m_bxState, "m_bxState");
            this.m_bxState.Name = "m_bxState";
            this.m_bxState.Value = false;
            // m_lblState
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // m_lblName
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // m_txtName
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // m_lblStorageRules
            this.m_tableMain.SetColumnSpan(this.m_lblStorageRules, 2);
            resources.ApplyResources(this.m_lblStorageRules, "m_lblStorageRules");
            this.m_lblStorageRules.Name = "m_lblStorageRules";
            // m_lblDataEntities
            this.m_tableMain.SetColumnSpan(this.m_lblDataEntities, 2);
            resources.ApplyResources(this.m_lblDataEntities, "m_lblDataEntities");
            this.m_lblDataEntities.Name = "m_lblDataEntities";
            // m_lstRules
            nameColumn.Header.Name = resources.GetString("resource.Header");
            nameColumn.Name = "nameColumn";
            nameColumn.Width = 20;
            stateColumn.Header.Name = resources.GetString("resource.Header1");
            stateColumn.Header.Text = resources.GetString("resource.Header2");
            stateColumn.Name = "stateColumn";
            typeColumn.Header.Name = resources.GetString("resource.Header3");
            typeColumn.Header.Text = resources.GetString("resource.Header4");
            typeColumn.Name = "typeColumn";
            this.m_lstRules.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
                        nameColumn,
                        stateColumn,
                        typeColumn});
            this.m_tableMain.SetColumnSpan(this.m_lstRules, 2);
            resources.ApplyResources(this.m_lstRules, "m_lstRules");
            this.m_lstRules.Name = "m_lstRules";
            this.m_lstRules.NotesStyle = Nevron.UI.WinForm.Controls.TreeListNodeNotesStyle.Summary;
            // m_lstEntities
            nodeNameColumn.Header.Name = resources.GetString("resource.Header5");
            nodeNameColumn.Header.Text = resources.GetString("resource.Header6");
            nodeNameColumn.Name = "nodeNameColumn";
            nodeProcessingBlockColumn.Header.Name = resources.GetString("resource.Header7");
            nodeProcessingBlockColumn.Header.Text = resources.GetString("resource.Header8");
            nodeProcessingBlockColumn.Name = "nodeProcessingBlockColumn";
            nodeThresholdColumn.Header.Name = resources.GetString("resource.Header9");
            nodeThresholdColumn.Header.Text = resources.GetString("resource.Header10");
            nodeThresholdColumn.Name = "nodeThresholdColumn";
            this.m_lstEntities.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
                        nodeNameColumn,
                        nodeProcessingBlockColumn,
                        nodeThresholdColumn});
            this.m_tableMain.SetColumnSpan(this.m_lstEntities, 2);
            resources.ApplyResources(this.m_lstEntities, "m_lstEntities");
            this.m_lstEntities.Name = "m_lstEntities";
            // m_lblSummaryStorageRules
            this.m_tableMain.SetColumnSpan(this.m_lblSummaryStorageRules, 2);
            resources.ApplyResources(this.m_lblSummaryStorageRules, "m_lblSummaryStorageRules");
            this.m_lblSummaryStorageRules.Name = "m_lblSummaryStorageRules";
            // m_labelSummaryDataEntities
            this.m_tableMain.SetColumnSpan(this.m_labelSummaryDataEntities, 2);
            resources.ApplyResources(this.m_labelSummaryDataEntities, "m_labelSummaryDataEntities");
            this.m_labelSummaryDataEntities.Name = "m_labelSummaryDataEntities";
            // m_txtDescription
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // m_lblDescription
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // m_pnlDescription
            this.m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.m_pnlDescription.Controls.Add(this.m_tableDescription);
            resources.ApplyResources(this.m_pnlDescription, "m_pnlDescription");
            this.m_pnlDescription.Name = "m_pnlDescription";
            this.m_pnlDescription.UseCustomScrollBars = true;
            // m_tableDescription
            resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
            this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tableDescription.Name = "m_tableDescription";
            // m_stateWatcher
            this.m_stateWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnStateEnabledChanged);
            // DataStorageGroupPane
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_pnlDescription);
            this.Name = "DataStorageGroupPane";
            this.m_pnlMain.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_pnlDescription.ResumeLayout(false);
            this.m_tableDescription.ResumeLayout(false);
            this.m_tableDescription.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

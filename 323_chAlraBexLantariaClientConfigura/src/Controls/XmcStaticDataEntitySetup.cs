/*
 * A WinForms user control that edits one static data entity: SetContext fills the data-type list
 * from a context object, Bind copies an entity into the editors through Binder, and Unbind
 * detaches them again. Handlers for the data-type, averaging-type and auto-naming controls send
 * user edits back through the context or straight onto the bound entity. A shared _isBinding flag
 * keeps those handlers from acting while Bind or Unbind is setting control values. SetContext has
 * to run before Bind and before any handler fires, because both use _context. The averaging
 * choices depend on the selected data type and on whether a machine entity uses frequency-domain
 * extraction.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
	/// <summary>
	/// Setup on trend data definition for XMC tools.
	/// </summary>
	public class XmcStaticDataEntitySetup : UserControl
	{
		/// <summary>
		/// Reads the checkbox, not the entity; after Bind the checkbox is bound to
		/// IsAutoNamingEnabled, so the two normally agree.
		/// </summary>
		public bool IsAutoNaming => m_ckbAutoNaming.Checked;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public XmcStaticDataEntitySetup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the current <see cref="IXmcStaticDataEntitySetupContext"/>.
		/// </summary>
		/// <param name="context">The current <see cref="IXmcStaticDataEntitySetupContext"/>.</param>
		public void SetContext(IXmcStaticDataEntitySetupContext context)
		{
			// The items are added to the existing list, not swapped in; ClearContext is what
			// empties the list.
			_context = context;
			foreach (var item in _context.GetAvailableDataAndOutputTypes())
			{
            	var newItem = new Nevron.UI.WinForm.Controls.NListBoxItem { Text = item.DisplayText, Tag = item.Value };
            	m_cbxDataType.ListBoxItems.Add(newItem);
			}

            // The choice is only enabled when there is something to pick: one available type gives
            // Count 1, so the combo stays disabled.
            m_cbxDataType.Enabled = m_cbxDataType.ListBoxItems.Count > 1;
		}

		/// <summary>
		/// Clears the <see cref="IXmcStaticDataEntitySetupContext"/>.
		/// </summary>
		public void ClearContext()
		{
            m_cbxDataType.ListBoxItems.Clear();
		}

		/// <summary>
		/// Binds the properties.
		/// </summary>
		/// <param name="entity"></param>
		public void Bind(XmcStaticDataEntity entity)
		{
			// A null entity binds nothing and leaves _currentEntity as it was.
			if (entity != null)
			{
				// Setting the selections below fires the ValueChanged handlers; this flag makes
				// them skip their context updates.
				_isBinding = true;

				try
				{
					// The context may correct the entity before its data type and averaging type
					// are read back below.
					_context.CheckAndUpdateEntity(entity);

					// Only a machine entity whose Extraction is frequency-domain gives true; any
					// other entity type gives false.
					var entityIsfrequencyDomain = (entity as XmcMachineStaticDataEntity)?.Extraction is XmcFrequencyDomainExtraction;
            		// Items are added to the list, not swapped in; Unbind clears this list, so
            		// each Bind expects the previous entity to have been unbound.
            		foreach (var item in _context.GetValidAveragingTypes(_context.GetDataAndOutputType(entity), entityIsfrequencyDomain).Select(t => new EnumerationItem<AveragingType>(t)))
            		{
                		var newItem = new Nevron.UI.WinForm.Controls.NListBoxItem { Text = item.DisplayText, Tag = item.Value };
                		m_cbxAveragingType.ListBoxItems.Add(newItem);
            		}
					
					var averagingType = _context.GetAveragingType(entity);

					// The selections are set after the averaging list is filled, so the chosen
					// value is already among its items.
					m_cbxDataType.SelectedItem = _context.GetDataAndOutputType(entity);
					m_cbxAveragingType.SelectedItem = averagingType;

					Binder.Bind(entity, nameof(XmcMachineStaticDataEntity.AveragingParameter), m_txtAveragingSetup);
					Helper.RegisterChangeNotification(m_txtAveragingSetup);
                	// The averaging parameter can only be edited when an averaging type other than
                	// None is selected.
                	m_txtAveragingSetup.Enabled = averagingType != AveragingType.None;

					Binder.Bind(entity, nameof(entity.PhysicalQuantity), m_txtPhysicalQuantity, true);
					Helper.RegisterChangeNotification(m_txtPhysicalQuantity);

					Binder.Bind(entity, nameof(entity.Name), m_txtName);
					Binder.Bind(entity, nameof(entity.Description), m_txtDescription);
					Helper.RegisterChangeNotification(m_txtName);

					// An unnamed entity gets a generated name, and HasChanges is raised even
					// though the user edited nothing.
					if (string.IsNullOrEmpty(entity.Name))
					{
						var defaultName = _context.BuildAutomaticName(entity);
						SetEntityName(entity, defaultName);
						Helper.HasChanges = true;
					}
					
					// Auto naming of trend data entity.
					Binder.Bind(entity, nameof(entity.IsAutoNamingEnabled), m_ckbAutoNaming);
					// The CheckedChanged handler is skipped while binding, so the read-only state
					// of the name box is set here by hand.
					m_txtName.ReadOnly = m_ckbAutoNaming.Checked;

					// The output-id box takes three bindings: its on/off state, the automatic id
					// text and the custom id text.
					Binder.Bind(entity, nameof(entity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
					Binder.Bind(entity, nameof(entity.AutoUserId), m_txtOutputId.DisabledTextBindableObj, true);
					Binder.Bind(entity, nameof(entity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);
					Binder.Bind(entity, nameof(entity.IsDisabled), m_edbOutputState);

					// Only entities that implement the full-display-range interface feed the range
					// editor; for the others it stays unbound.
					if (entity is ICustomFullDisplayRangeDataEntity dynamicDataEntity)
					{
						_fullDisplayRangeControl.Bind(dynamicDataEntity);
					}

					m_alarmControl.BindAlarms(entity);

					// The current entity is set last, so handlers that fire during binding still
					// see the previous entity or null.
					_currentEntity = entity;
					CheckCardType();
				}
				finally
				{
					// The flag is reset even if a binding step throws, so later user edits are
					// still handled.
					_isBinding = false;
				}
			}
		}

		/// <summary>
		/// Unbinds the properties.
		/// </summary>
		/// <param name="entity"></param>
		public void Unbind(XmcStaticDataEntity entity)
		{
			// The flag keeps the handlers quiet while controls are detached.
			_isBinding = true;

			try
			{
				if (entity != null)
				{
					// Detaches the editors in roughly the reverse order of Bind.
					m_alarmControl.UnbindAlarms(entity);
					_fullDisplayRangeControl.Unbind();

					Binder.Unbind(entity, nameof(entity.IsDisabled), m_edbOutputState);
					Binder.Unbind(entity, nameof(entity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
					Binder.Unbind(entity, nameof(entity.AutoUserId), m_txtOutputId.DisabledTextBindableObj);
					Binder.Unbind(entity, nameof(entity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);
					Binder.Unbind(entity, nameof(entity.IsAutoNamingEnabled), m_ckbAutoNaming);
					// The name box is made editable again so the next Bind starts from a known
					// state.
					m_txtName.ReadOnly = false;

					Helper.UnregisterChangeNotification(m_txtName);
					Binder.Unbind(entity, nameof(entity.Name), m_txtName);
					Binder.Unbind(entity, nameof(entity.Description), m_txtDescription);
					Helper.UnregisterChangeNotification(m_txtPhysicalQuantity);
					Binder.Unbind(entity, nameof(entity.PhysicalQuantity), m_txtPhysicalQuantity);
					Helper.UnregisterChangeNotification(m_txtAveragingSetup);
					Binder.Unbind(entity, nameof(XmcMachineStaticDataEntity.AveragingParameter), m_txtAveragingSetup);
					// Bind adds averaging items without clearing the list, so the list is emptied
					// here.
					m_cbxAveragingType.ListBoxItems.Clear();
				}

				// Cleared even for a null entity, so RefreshDataEntityPane and the handlers then
				// do nothing.
				_currentEntity = null;
			}
			finally
			{
				_isBinding = false;
			}
		}

		/// <summary>
		/// Registers each editor under a property key, the entity type, a binding mode and a role;
		/// the alarm and range sub-controls register their own editors.
		/// </summary>
		public void RegisterControls(IControlsManager controlsManager)
		{
			// A null manager throws before any control is registered.
			if (controlsManager == null)
			{
				throw new ArgumentNullException(nameof(controlsManager));
			}

			var type = typeof(XmcStaticDataEntity);
			
			controlsManager.RegisterControl(m_txtName, "Name", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_txtOutputId, "CustomUserId", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_cbxDataType, "DataType", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_edbOutputState, "IsDisabled", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_cbxAveragingType, "AveragingType", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_txtAveragingSetup, "Average", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_txtDescription, "Comment", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			controlsManager.RegisterControl(m_ckbAutoNaming, "AutoNaming", type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			m_alarmControl.RegisterControls(controlsManager);
			_fullDisplayRangeControl.RegisterControls(controlsManager);
		}

		/// <summary> 
		/// Applies access rights settings.
		/// </summary>
		public void ApplyAccessRights()
		{
			// Only the alarm sub-control applies access rights here.
			m_alarmControl.ApplyAccessRights();
		}

		/// <summary>
		/// Notifies the physical value changed.
		/// </summary>
		public void NotifyPhysicalValueChanged()
		{
			// The pane is refreshed first, then the alarm control is told about the change.
			RefreshDataEntityPane();
			m_alarmControl.NotifyPhysicalValueChanged();
		}

		/// <summary>
		/// Check the card type and applies the dependent checks.
		/// </summary>
		private void CheckCardType()
		{
		}

		/// <summary>
		/// Refresh the widgets after data changed.
		/// </summary>
		private void RefreshDataEntityPane()
		{
			// Does nothing when no entity is bound.
			if (_currentEntity != null)
			{
				((IBindable)m_txtPhysicalQuantity).Value = _currentEntity.PhysicalQuantity;
				// With auto naming on, a physical-quantity change rebuilds the name from the
				// context.
				if (m_ckbAutoNaming.Checked)
				{
					SetEntityName(_currentEntity, _context.BuildAutomaticName(_currentEntity));
				}

				// The range editor is unbound and then bound again so it reflects the entity's
				// current values; if the entity lacks the interface, it stays unbound.
				_fullDisplayRangeControl.Unbind();

				if (_currentEntity is ICustomFullDisplayRangeDataEntity entity)
				{
					_fullDisplayRangeControl.Bind(entity);
				}
			}
		}

		/// <summary>
		/// Writes the name and pulses the binder so the bound name box shows it; a null entity is
		/// ignored.
		/// </summary>
		private static void SetEntityName(XmcStaticDataEntity entity, string newName)
		{
			if (entity != null)
			{
				entity.Name = newName;
				Binder.Pulse(entity, nameof(entity.Name));
			}
		}

		/// <summary>
		/// Called when auto naming value changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnAutoNamingCheckedChanged(object sender, EventArgs e)
		{
			// Skipped while Bind or Unbind is setting the checkbox.
			if (!_isBinding)
			{
				var autoNaming = m_ckbAutoNaming.Checked;

				if (_currentEntity != null)
				{
					// Stored on the entity directly, since the checkbox binding alone is not
					// relied on here.
					_currentEntity.IsAutoNamingEnabled = autoNaming;
				}

				if (autoNaming && _currentEntity != null)
				{
					var name = _context.BuildAutomaticName(_currentEntity);
					// HasChanges is only raised when the generated name really differs from the
					// current one.
					if (_currentEntity.Name != name)
					{
						SetEntityName(_currentEntity, name);
						Helper.HasChanges = true;
					}
				}

				m_txtName.ReadOnly = autoNaming;
			}
		}

		/// <summary>
		/// Called when data type value changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnDataTypeChanged(IBindable sender, BindableValueChangedArgs args)
		{
			// Skipped while binding; Bind selects the data type itself.
			if (!_isBinding)
			{
				var entityIsfrequencyDomain = (_currentEntity as XmcMachineStaticDataEntity)?.Extraction is XmcFrequencyDomainExtraction;
				// Valid averaging types are worked out for the newly chosen data type taken from
				// args.
				var validAveragingTypes = _context.GetValidAveragingTypes((DataAndOutputType)args.Value, entityIsfrequencyDomain);
				var newAveragingType = AveragingType.None;

				// The previous averaging type is kept only if the new data type still allows it.
				// Example: the previous type is not in the new valid list, so the result falls
				// back to None.
				if (m_cbxAveragingType.SelectedItem is AveragingType previousAveragingType)
				{
					if (validAveragingTypes.Contains(previousAveragingType))
					{
						newAveragingType = previousAveragingType;
					}
				}
				
				// The context receives the new pair before the averaging list is rebuilt.
				_context.UpdateDataEntity((DataAndOutputType)m_cbxDataType.SelectedItem, newAveragingType);

				m_cbxAveragingType.ListBoxItems.Clear();
            	// The list is refilled with the valid types for the new data type.
            	foreach (var item in validAveragingTypes.Select(t => new EnumerationItem<AveragingType>(t)))
            	{
                	var newItem = new Nevron.UI.WinForm.Controls.NListBoxItem { Text = item.DisplayText, Tag = item.Value };
                	m_cbxAveragingType.ListBoxItems.Add(newItem);
            	}

            	// Selected after the refill, so the value is among the items.
            	m_cbxAveragingType.SelectedItem = newAveragingType;

				// Refreshes the name and range editor, since they may depend on the data type.
				RefreshDataEntityPane();
				CheckCardType();
			}
		}

		/// <summary>
		/// Called when average value changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnAverageTypeChanged(IBindable sender, BindableValueChangedArgs args)
		{
			// The context is only updated for a real user change with an AveragingType selected.
			if (!_isBinding && m_cbxAveragingType.SelectedItem is AveragingType value)
			{
				_context.UpdateDataEntity((DataAndOutputType)m_cbxDataType.SelectedItem, value);
			}

			// No selection, or one that is not an AveragingType, counts as None. This step and the
			// refresh run even while binding.
			var selectedAveragingType = m_cbxAveragingType.SelectedItem as AveragingType? ?? AveragingType.None;
            m_txtAveragingSetup.Enabled = selectedAveragingType != AveragingType.None;

			RefreshDataEntityPane();
		}

		/// <summary>
		/// Releases the resources used by the <see cref="T:System.ComponentModel.Component"/> class.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only on an explicit dispose, not from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmcStaticDataEntitySetup));
			this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
			this._fullDisplayRangeControl = new XmcFullDisplayRangeControl();
			this.m_grpAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
			this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
			this.m_txtOutputId = new ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
			this.m_lblOutputId = new System.Windows.Forms.Label();
			this.m_edbOutputState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
			this.m_lblOutputState = new System.Windows.Forms.Label();
			this.m_txtPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_lblAveragingSetup = new System.Windows.Forms.Label();
			this.m_txtAveragingSetup = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
			this.m_lblPhysicalQuantity = new System.Windows.Forms.Label();
			this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbxAveragingType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_cbxDataType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_lblAveragingType = new System.Windows.Forms.Label();
			this.m_lblDataType = new System.Windows.Forms.Label();
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_tlpName = new System.Windows.Forms.TableLayoutPanel();
			this.m_ckbAutoNaming = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
			this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_spliterDescription = new Nevron.UI.WinForm.Controls.NSplitter();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
			this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
			this.m_tableMain.SuspendLayout();
			this.m_grpAlarms.SuspendLayout();
			this.m_tlpRight.SuspendLayout();
			this.m_tlpLeft.SuspendLayout();
			this.m_tlpName.SuspendLayout();
			this.m_tableDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableMain
			// 
			this.m_tableMain.ColumnCount = 3;
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableMain.Controls.Add(this._fullDisplayRangeControl, 0, 2);
			this.m_tableMain.Controls.Add(this.m_grpAlarms, 0, 4);
			this.m_tableMain.Controls.Add(this.m_tlpRight, 2, 0);
			this.m_tableMain.Controls.Add(this.m_tlpLeft, 0, 0);
			this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableMain.Name = "m_tableMain";
			this.m_tableMain.Padding = new System.Windows.Forms.Padding(10);
			this.m_tableMain.RowCount = 5;
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableMain.Size = new System.Drawing.Size(650, 447);
			this.m_tableMain.TabIndex = 10;
			// 
			// _fullDisplayRangeControl
			// 
			this.m_tableMain.SetColumnSpan(this._fullDisplayRangeControl, 3);
			this._fullDisplayRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._fullDisplayRangeControl.Location = new System.Drawing.Point(10, 130);
			this._fullDisplayRangeControl.Margin = new System.Windows.Forms.Padding(0);
			this._fullDisplayRangeControl.Name = "_fullDisplayRangeControl";
			this._fullDisplayRangeControl.Size = new System.Drawing.Size(630, 80);
			this._fullDisplayRangeControl.TabIndex = 0;
			this._fullDisplayRangeControl.TabStop = false;
			// 
			// m_grpAlarms
			// 
			this.m_tableMain.SetColumnSpan(this.m_grpAlarms, 3);
			this.m_grpAlarms.Controls.Add(this.m_alarmControl);
			this.m_grpAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpAlarms.Location = new System.Drawing.Point(13, 237);
			this.m_grpAlarms.Name = "m_grpAlarms";
			this.m_grpAlarms.Size = new System.Drawing.Size(624, 197);
			this.m_grpAlarms.TabIndex = 4;
			this.m_grpAlarms.TabStop = false;
			this.m_grpAlarms.Text = "Alarms";
			// 
			// m_alarmControl
			// 
			this.m_alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_alarmControl.Location = new System.Drawing.Point(3, 16);
			this.m_alarmControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_alarmControl.Name = "m_alarmControl";
			this.m_alarmControl.Size = new System.Drawing.Size(618, 178);
			this.m_alarmControl.TabIndex = 1;
			// 
			// m_tlpRight
			// 
			this.m_tlpRight.ColumnCount = 2;
			this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpRight.Controls.Add(this.m_txtOutputId, 1, 1);
			this.m_tlpRight.Controls.Add(this.m_lblOutputId, 0, 1);
			this.m_tlpRight.Controls.Add(this.m_edbOutputState, 1, 0);
			this.m_tlpRight.Controls.Add(this.m_lblOutputState, 0, 0);
			this.m_tlpRight.Controls.Add(this.m_txtPhysicalQuantity, 1, 2);
			this.m_tlpRight.Controls.Add(this.m_lblAveragingSetup, 0, 3);
			this.m_tlpRight.Controls.Add(this.m_txtAveragingSetup, 1, 3);
			this.m_tlpRight.Controls.Add(this.m_lblPhysicalQuantity, 0, 2);
			this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpRight.Location = new System.Drawing.Point(335, 10);
			this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
			this.m_tlpRight.Name = "m_tlpRight";
			this.m_tlpRight.RowCount = 4;
			this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpRight.Size = new System.Drawing.Size(305, 96);
			this.m_tlpRight.TabIndex = 5;
			// 
			// m_txtOutputId
			// 
			this.m_txtOutputId.AutoSize = true;
			this.m_txtOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtOutputId.EnabledToolTip = "";
			this.m_txtOutputId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_txtOutputId.Location = new System.Drawing.Point(100, 27);
			this.m_txtOutputId.Name = "m_txtOutputId";
			this.m_txtOutputId.Size = new System.Drawing.Size(202, 18);
			this.m_txtOutputId.TabIndex = 35;
			// 
			// m_lblOutputId
			// 
			this.m_lblOutputId.AutoSize = true;
			this.m_lblOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblOutputId.Location = new System.Drawing.Point(3, 24);
			this.m_lblOutputId.Name = "m_lblOutputId";
			this.m_lblOutputId.Size = new System.Drawing.Size(91, 24);
			this.m_lblOutputId.TabIndex = 34;
			this.m_lblOutputId.Text = "Output ID";
			this.m_lblOutputId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_edbOutputState
			// 
			this.m_edbOutputState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_edbOutputState.Location = new System.Drawing.Point(99, 3);
			this.m_edbOutputState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_edbOutputState.Name = "m_edbOutputState";
			this.m_edbOutputState.Size = new System.Drawing.Size(203, 20);
			this.m_edbOutputState.TabIndex = 19;
			this.m_edbOutputState.Value = false;
			// 
			// m_lblOutputState
			// 
			this.m_lblOutputState.AutoSize = true;
			this.m_lblOutputState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblOutputState.Location = new System.Drawing.Point(3, 0);
			this.m_lblOutputState.Name = "m_lblOutputState";
			this.m_lblOutputState.Size = new System.Drawing.Size(91, 24);
			this.m_lblOutputState.TabIndex = 0;
			this.m_lblOutputState.Text = "OUTPUT";
			this.m_lblOutputState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_txtPhysicalQuantity
			// 
			this.m_txtPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtPhysicalQuantity.Enabled = true;
			this.m_txtPhysicalQuantity.FieldReadOnly = false;
			this.m_txtPhysicalQuantity.InformationMessage = "";
			this.m_txtPhysicalQuantity.IsForwardNavigation = false;
			this.m_txtPhysicalQuantity.Location = new System.Drawing.Point(99, 51);
			this.m_txtPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_txtPhysicalQuantity.Name = "m_txtPhysicalQuantity";
			this.m_txtPhysicalQuantity.NavigationName = null;
			this.m_txtPhysicalQuantity.ReadOnly = true;
			this.m_txtPhysicalQuantity.ShowNavigation = false;
			this.m_txtPhysicalQuantity.Size = new System.Drawing.Size(203, 20);
			this.m_txtPhysicalQuantity.TabIndex = 4;
			this.m_txtPhysicalQuantity.TabStop = false;
			this.m_txtPhysicalQuantity.UseDefaultLookAndFeel = true;
			this.m_txtPhysicalQuantity.UseSystemPasswordChar = false;
			// 
			// m_lblAveragingSetup
			// 
			this.m_lblAveragingSetup.AutoSize = true;
			this.m_lblAveragingSetup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblAveragingSetup.Location = new System.Drawing.Point(3, 72);
			this.m_lblAveragingSetup.Name = "m_lblAveragingSetup";
			this.m_lblAveragingSetup.Size = new System.Drawing.Size(91, 24);
			this.m_lblAveragingSetup.TabIndex = 2;
			this.m_lblAveragingSetup.Text = "Averaging Setup";
			this.m_lblAveragingSetup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_txtAveragingSetup
			// 
			this.m_txtAveragingSetup.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
			this.m_txtAveragingSetup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtAveragingSetup.Enabled = true;
			this.m_txtAveragingSetup.FieldReadOnly = false;
			this.m_txtAveragingSetup.InformationMessage = "";
			this.m_txtAveragingSetup.IsForwardNavigation = false;
			this.m_txtAveragingSetup.Location = new System.Drawing.Point(99, 75);
			this.m_txtAveragingSetup.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_txtAveragingSetup.Max = 2147483647D;
			this.m_txtAveragingSetup.Min = -2147483648D;
			this.m_txtAveragingSetup.Name = "m_txtAveragingSetup";
			this.m_txtAveragingSetup.NavigationName = null;
			this.m_txtAveragingSetup.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
			this.m_txtAveragingSetup.ReadOnly = false;
			this.m_txtAveragingSetup.ShowNavigation = false;
			this.m_txtAveragingSetup.Size = new System.Drawing.Size(203, 20);
			this.m_txtAveragingSetup.TabIndex = 5;
			this.m_txtAveragingSetup.UseDefaultLookAndFeel = false;
			this.m_txtAveragingSetup.UseSystemPasswordChar = false;
			// 
			// m_lblPhysicalQuantity
			// 
			this.m_lblPhysicalQuantity.AutoSize = true;
			this.m_lblPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblPhysicalQuantity.Location = new System.Drawing.Point(3, 48);
			this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
			this.m_lblPhysicalQuantity.Size = new System.Drawing.Size(91, 24);
			this.m_lblPhysicalQuantity.TabIndex = 1;
			this.m_lblPhysicalQuantity.Text = "PHYSICAL";
			this.m_lblPhysicalQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tlpLeft
			// 
			this.m_tlpLeft.ColumnCount = 2;
			this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpLeft.Controls.Add(this.m_cbxAveragingType, 1, 3);
			this.m_tlpLeft.Controls.Add(this.m_cbxDataType, 1, 2);
			this.m_tlpLeft.Controls.Add(this.m_lblAveragingType, 0, 3);
			this.m_tlpLeft.Controls.Add(this.m_lblDataType, 0, 2);
			this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
			this.m_tlpLeft.Controls.Add(this.m_tlpName, 1, 0);
			this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpLeft.Location = new System.Drawing.Point(10, 10);
			this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
			this.m_tlpLeft.Name = "m_tlpLeft";
			this.m_tlpLeft.RowCount = 4;
			this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.m_tlpLeft.Size = new System.Drawing.Size(305, 96);
			this.m_tlpLeft.TabIndex = 6;
			// 
			// m_cbxAveragingType
			// 
			this.m_cbxAveragingType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cbxAveragingType.DropDownWidth = 0;
			this.m_cbxAveragingType.Editable = false;
			this.m_cbxAveragingType.FieldReadOnly = false;
			this.m_cbxAveragingType.ImageList = null;
			this.m_cbxAveragingType.Location = new System.Drawing.Point(93, 75);
			this.m_cbxAveragingType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_cbxAveragingType.Name = "m_cbxAveragingType";
			this.m_cbxAveragingType.SelectedIndex = -1;
			this.m_cbxAveragingType.SelectedItem = null;
			this.m_cbxAveragingType.SelectedValue = null;
			this.m_cbxAveragingType.Size = new System.Drawing.Size(209, 20);
			this.m_cbxAveragingType.Sorted = false;
			this.m_cbxAveragingType.TabIndex = 5;
			this.m_cbxAveragingType.UseAutoDropDownWidth = true;
			this.m_cbxAveragingType.UseAutoFill = true;
			this.m_cbxAveragingType.ValueChanged += OnAverageTypeChanged;
			// 
			// m_cbxDataType
			// 
			this.m_cbxDataType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cbxDataType.DropDownWidth = 0;
			this.m_cbxDataType.Editable = false;
			this.m_cbxDataType.FieldReadOnly = false;
			this.m_cbxDataType.ImageList = null;
			this.m_cbxDataType.Location = new System.Drawing.Point(93, 51);
			this.m_cbxDataType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_cbxDataType.Name = "m_cbxDataType";
			this.m_cbxDataType.SelectedIndex = -1;
			this.m_cbxDataType.SelectedItem = null;
			this.m_cbxDataType.SelectedValue = null;
			this.m_cbxDataType.Size = new System.Drawing.Size(209, 20);
			this.m_cbxDataType.Sorted = false;
			this.m_cbxDataType.TabIndex = 4;
			this.m_cbxDataType.UseAutoDropDownWidth = true;
			this.m_cbxDataType.UseAutoFill = true;
			this.m_cbxDataType.ValueChanged += OnDataTypeChanged;
			// 
			// m_lblAveragingType
			// 
			this.m_lblAveragingType.AutoSize = true;
			this.m_lblAveragingType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblAveragingType.Location = new System.Drawing.Point(3, 72);
			this.m_lblAveragingType.Name = "m_lblAveragingType";
			this.m_lblAveragingType.Size = new System.Drawing.Size(85, 24);
			this.m_lblAveragingType.TabIndex = 2;
			this.m_lblAveragingType.Text = "Averaging";
			this.m_lblAveragingType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblDataType
			// 
			this.m_lblDataType.AutoSize = true;
			this.m_lblDataType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblDataType.Location = new System.Drawing.Point(3, 48);			
			this.m_lblDataType.Name = "m_lblDataType";
			this.m_lblDataType.Size = new System.Drawing.Size(85, 24);
			this.m_lblDataType.TabIndex = 1;
			this.m_lblDataType.Text = "DATATYPE";
			this.m_lblDataType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblName
			// 
			this.m_lblName.AutoSize = true;
			this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblName.Location = new System.Drawing.Point(3, 0);
			this.m_lblName.Name = "m_lblName";
			this.m_lblName.Size = new System.Drawing.Size(85, 24);
			this.m_lblName.TabIndex = 0;
			this.m_lblName.Text = "NAME";
			this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tlpName
			// 
			this.m_tlpName.ColumnCount = 2;
			this.m_tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpName.Controls.Add(this.m_ckbAutoNaming, 0, 0);
			this.m_tlpName.Controls.Add(this.m_txtName, 1, 0);
			this.m_tlpName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpName.Location = new System.Drawing.Point(91, 0);
			this.m_tlpName.Margin = new System.Windows.Forms.Padding(0);
			this.m_tlpName.Name = "m_tlpName";
			this.m_tlpName.RowCount = 1;
			this.m_tlpName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpName.Size = new System.Drawing.Size(214, 24);
			this.m_tlpName.TabIndex = 0;
			// 
			// m_ckbAutoNaming
			// 
			this.m_ckbAutoNaming.ButtonProperties.BorderOffset = 2;
			this.m_ckbAutoNaming.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ckbAutoNaming.Location = new System.Drawing.Point(3, 3);
			this.m_ckbAutoNaming.Name = "m_ckbAutoNaming";
			this.m_ckbAutoNaming.Size = new System.Drawing.Size(55, 18);
			this.m_ckbAutoNaming.TabIndex = 6;
			this.m_ckbAutoNaming.Text = "Auto";
			this.m_ckbAutoNaming.CheckedChanged += OnAutoNamingCheckedChanged;
			// 
			// m_txtName
			// 
			this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtName.Enabled = true;
			this.m_txtName.FieldReadOnly = false;
			this.m_txtName.InformationMessage = "";
			this.m_txtName.IsForwardNavigation = false;
			this.m_txtName.Location = new System.Drawing.Point(63, 3);
			this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.NavigationName = null;
			this.m_txtName.ReadOnly = false;
			this.m_txtName.ShowNavigation = false;
			this.m_txtName.Size = new System.Drawing.Size(148, 20);
			this.m_txtName.TabIndex = 3;
			this.m_txtName.UseDefaultLookAndFeel = true;
			this.m_txtName.UseSystemPasswordChar = false;
			// 
			// m_spliterDescription
			// 
			this.m_spliterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_spliterDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_spliterDescription.Location = new System.Drawing.Point(0, 447);
			this.m_spliterDescription.MinimumSize = new System.Drawing.Size(34, 5);
			this.m_spliterDescription.Name = "m_spliterDescription";
			this.m_spliterDescription.Size = new System.Drawing.Size(650, 5);
			this.m_spliterDescription.TabIndex = 12;
			this.m_spliterDescription.TabStop = false;
			// 
			// m_lblDescription
			// 
			this.m_lblDescription.AutoSize = true;
			this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblDescription.Location = new System.Drawing.Point(13, 0);
			this.m_lblDescription.Name = "m_lblDescription";
			this.m_lblDescription.Size = new System.Drawing.Size(624, 24);
			this.m_lblDescription.TabIndex = 0;
			this.m_lblDescription.Text = resources.GetString("m_lblDescription.Text");
			this.m_lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tableDescription
			// 
			this.m_tableDescription.ColumnCount = 1;
			this.m_tableDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
			this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
			this.m_tableDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_tableDescription.Location = new System.Drawing.Point(0, 452);
			this.m_tableDescription.Name = "m_tableDescription";
			this.m_tableDescription.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
			this.m_tableDescription.RowCount = 2;
			this.m_tableDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tableDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableDescription.Size = new System.Drawing.Size(650, 95);
			this.m_tableDescription.TabIndex = 11;
			// 
			// m_txtDescription
			// 
			this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.Yellow;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Location = new System.Drawing.Point(13, 27);
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.Size = new System.Drawing.Size(624, 55);
			this.m_txtDescription.TabIndex = 1;
			this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
			this.m_txtDescription.Value = "";
			// 
			// XmcStaticDataEntitySetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableMain);
			this.Controls.Add(this.m_spliterDescription);
			this.Controls.Add(this.m_tableDescription);
			this.MinimumSize = new System.Drawing.Size(650, 400);
			this.Name = "XmcStaticDataEntitySetup";
			this.Size = new System.Drawing.Size(650, 547);
			this.m_tableMain.ResumeLayout(false);
			this.m_grpAlarms.ResumeLayout(false);
			this.m_tlpRight.ResumeLayout(false);
			this.m_tlpRight.PerformLayout();
			this.m_tlpLeft.ResumeLayout(false);
			this.m_tlpLeft.PerformLayout();
			this.m_tlpName.ResumeLayout(false);
			this.m_tableDescription.ResumeLayout(false);
			this.m_tableDescription.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Set by SetContext; Bind and the handlers depend on it.
		/// </summary>
		private IXmcStaticDataEntitySetupContext _context;
		/// <summary>
		/// The entity currently bound; null before Bind and after Unbind.
		/// </summary>
		private XmcStaticDataEntity _currentEntity;

		/// <summary>
		/// True only while Bind or Unbind runs; the handlers check it to avoid writing back values
		/// the code itself is setting.
		/// </summary>
		private bool _isBinding;
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel m_tableMain;
		private Label m_lblOutputState;
		private Label m_lblPhysicalQuantity;
		private Label m_lblAveragingSetup;
		private LantariaTextBox m_txtPhysicalQuantity;
		private LantariaNumericTextBox m_txtAveragingSetup;
		private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl m_alarmControl;
		private Label m_lblName;
		private Label m_lblDataType;
		private Label m_lblAveragingType;
		private LantariaTextBox m_txtName;
		private LantariaComboBox m_cbxDataType;
		private LantariaComboBox m_cbxAveragingType;
		private LantariaCheckBox m_ckbAutoNaming;
		private LantariaEnabledDisabledBox m_edbOutputState;
		private Nevron.UI.WinForm.Controls.NGroupBox m_grpAlarms;
		private TableLayoutPanel m_tlpRight;
		private TableLayoutPanel m_tlpLeft;
		private TableLayoutPanel m_tlpName;
		private Label m_lblOutputId;
		private LantariaEnablableTextBox m_txtOutputId;
		private Nevron.UI.WinForm.Controls.NSplitter m_spliterDescription;
		private Label m_lblDescription;
		private TableLayoutPanel m_tableDescription;
		private LantariaRichTextBox m_txtDescription;
		private XmcFullDisplayRangeControl _fullDisplayRangeControl;
	}
}

/*
 * A WinForms user control that edits a data entity's full display range: a checkbox chooses
 * between custom and default values, and two physical-value boxes show the max and min. Bind
 * attaches an entity, sets the checkbox from UseCustomFullDisplayValues and binds the boxes to
 * either the custom or the default property pair. Unbind detaches whichever pair the flag
 * currently selects and resets the controls. Toggling the checkbox while an entity is bound runs
 * Unbind, changes the flag, then Bind again, and the shared _isBinding flag keeps the handler from
 * reacting to changes made during that work.
 */
using System;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public class XmcFullDisplayRangeControl : System.Windows.Forms.UserControl
    {
        #region Private Fields

        /// <summary>
        /// The entity currently bound. Null means none is bound, and Unbind and the checkbox
        /// handler then leave the entity alone.
        /// </summary>
        private ICustomFullDisplayRangeDataEntity _dataEntity;

        #endregion

        #region Private booleans

        /// <summary>
        /// True only while Bind or Unbind runs, so the checkbox handler returns early. It is
        /// cleared in finally blocks, so an exception cannot leave the handler suppressed.
        /// </summary>
        private bool _isBinding;

        #endregion //Private booleans


        #region Constructors

        public XmcFullDisplayRangeControl()
        {
            InitializeComponent();
        }

        #endregion //Constructors



        #region Public Methods

        /// <summary>
        /// Passing null only stores null and returns. It unbinds nothing itself, so removing an
        /// earlier entity's bindings is left to Unbind.
        /// </summary>
        public void Bind(ICustomFullDisplayRangeDataEntity dataEntity)
        {
            _dataEntity = dataEntity;
            if (_dataEntity == null)
            {
                return;
            }

            _isBinding = true;

            try
            {
                var isCustom = _dataEntity.UseCustomFullDisplayValues;

                // The handler is detached while Checked is set from the entity, on top of
                // _isBinding, so loading the value is never treated as a user toggle. The boxes
                // are enabled only when custom values are used.
                _ckbUseCustomFullDisplayRange.CheckedChanged -= OnUseCustomFullDisplayRangeCheckedChanged;
                _ckbUseCustomFullDisplayRange.Checked = isCustom;
                UpdateFullDisplayControlsEnabled(_ckbUseCustomFullDisplayRange.Checked);
                _ckbUseCustomFullDisplayRange.CheckedChanged += OnUseCustomFullDisplayRangeCheckedChanged;

                _pvxFullDisplayMax.PhysicalQuantity = _dataEntity.PhysicalQuantity;
                _pvxFullDisplayMin.PhysicalQuantity = _dataEntity.PhysicalQuantity;
                // Without a physical quantity on the entity, both boxes become read-only.
                _pvxFullDisplayMax.ReadOnly = _dataEntity.PhysicalQuantity == null;
                _pvxFullDisplayMin.ReadOnly = _dataEntity.PhysicalQuantity == null;

                // Unbind reads this same flag to choose which pair to detach. The flag must
                // therefore only change between Bind and Unbind through the handler's unbind, set,
                // rebind sequence.
                if (isCustom)
                {
                    // Bind to FullDisplay properties when custom is enabled
                    Binder.Bind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.CustomMaxFullDisplayValue), _pvxFullDisplayMax);
                    Binder.Bind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.CustomMinFullDisplayValue), _pvxFullDisplayMin);
                }
                else
                {
                    // Bind to Context values when custom is disabled
                    Binder.Bind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.DefaultMaxFullDisplayValue), _pvxFullDisplayMax, true);
                    Binder.Bind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.DefaultMinFullDisplayValue), _pvxFullDisplayMin, true);
                }
            }
            finally
            {
                _isBinding = false;
            }
        }

        /// <summary>
        /// Does nothing when no entity is bound.
        /// </summary>
        public void Unbind()
        {
            if (_dataEntity == null)
            {
                return;
            }

            _isBinding = true;

            try
            {
                if (_dataEntity.UseCustomFullDisplayValues)
                {
                    Binder.Unbind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.CustomMaxFullDisplayValue), _pvxFullDisplayMax);
                    Binder.Unbind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.CustomMinFullDisplayValue), _pvxFullDisplayMin);
                }
                else
                {
                    Binder.Unbind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.DefaultMaxFullDisplayValue), _pvxFullDisplayMax);
                    Binder.Unbind(_dataEntity, nameof(ICustomFullDisplayRangeDataEntity.DefaultMinFullDisplayValue), _pvxFullDisplayMin);
                }

                _ckbUseCustomFullDisplayRange.CheckedChanged -= OnUseCustomFullDisplayRangeCheckedChanged;
                // Leaves the control blank: unchecked, boxes disabled and physical quantities
                // cleared.
                _ckbUseCustomFullDisplayRange.Checked = false;
                UpdateFullDisplayControlsEnabled(_ckbUseCustomFullDisplayRange.Checked);
                _ckbUseCustomFullDisplayRange.CheckedChanged += OnUseCustomFullDisplayRangeCheckedChanged;

                _pvxFullDisplayMax.PhysicalQuantity = null;
                _pvxFullDisplayMin.PhysicalQuantity = null;
            }
            finally
            {
                // The entity reference is dropped even if unbinding throws.
                _dataEntity = null;
                _isBinding = false;
            }
        }

        /// <summary>
        /// Registers the checkbox and both boxes with the manager, each against an
        /// ICustomFullDisplayRangeDataEntity property name and the Service role. Both boxes are
        /// registered under the custom property names, whichever pair is bound.
        /// </summary>
        public void RegisterControls(IControlsManager controlsManager)
        {
            Type fullDisplayRangeDataEntityType = typeof(ICustomFullDisplayRangeDataEntity);

            controlsManager.RegisterControl(
                _ckbUseCustomFullDisplayRange,
                nameof(ICustomFullDisplayRangeDataEntity.UseCustomFullDisplayValues),
                fullDisplayRangeDataEntityType,
                BindingType.None,
                LantariaAccessRightsDefinitions.LantariaRole.Service);

            controlsManager.RegisterControl(
                _pvxFullDisplayMax,
                nameof(ICustomFullDisplayRangeDataEntity.CustomMaxFullDisplayValue),
                fullDisplayRangeDataEntityType,
                BindingType.None,
                LantariaAccessRightsDefinitions.LantariaRole.Service);

            controlsManager.RegisterControl(
                _pvxFullDisplayMin,
                nameof(ICustomFullDisplayRangeDataEntity.CustomMinFullDisplayValue),
                fullDisplayRangeDataEntityType,
                BindingType.None,
                LantariaAccessRightsDefinitions.LantariaRole.Service);
        }

        #endregion //Public Methods

        #region Private Methods

        /// <summary>
        /// Update the enabled state of Full Display range controls.
        /// </summary>
        private void UpdateFullDisplayControlsEnabled(bool enabled)
        {
            _pvxFullDisplayMin.Enabled = enabled;
            _pvxFullDisplayMax.Enabled = enabled;
        }

        /// <summary>
        /// Handle the checked state change of the use custom Full Display range checkbox.
        /// </summary>
        private void OnUseCustomFullDisplayRangeCheckedChanged(object sender, EventArgs e)
        {
            // Ignores CheckedChanged raised while Bind or Unbind is setting the checkbox.
            if (_isBinding)
            {
                return;
            }

            var isChecked = _ckbUseCustomFullDisplayRange.Checked;
            
            // Data entity was bound and change happen in control
            if (_dataEntity != null)
            {
                // Kept in a local because Unbind sets _dataEntity to null. For example, checking
                // the box detaches the Default pair under the old flag, sets the flag true, then
                // Bind attaches the Custom pair and enables the boxes.
                var dataEntity = _dataEntity;
                Unbind();
                dataEntity.UseCustomFullDisplayValues = isChecked;
                Bind(dataEntity);
            }

            // With no entity bound, only the boxes' enabled state follows the checkbox.
            UpdateFullDisplayControlsEnabled(isChecked); 
        }


        /// <summary>
        /// Builds the layout: a filling group box holding a three-column table, with the checkbox
        /// and max box on the left and the min box on the right. Both boxes start disabled, with no
        /// physical quantity.
        /// </summary>
        private void InitializeComponent()
        {
            _grpFullDisplayMode = new Nevron.UI.WinForm.Controls.NGroupBox();
            _tableFullDisplay = new System.Windows.Forms.TableLayoutPanel();
            _tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            _tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            _lblUseCustomFullDisplayRange = new System.Windows.Forms.Label();
            _lblFullDisplayMax = new System.Windows.Forms.Label();
            _ckbUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            _pvxFullDisplayMax = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            _lblFullDisplayMin = new System.Windows.Forms.Label();
            _pvxFullDisplayMin = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            _grpFullDisplayMode.SuspendLayout();
            _tableFullDisplay.SuspendLayout();
            _tableLayoutPanelLeft.SuspendLayout();
            _tableLayoutPanelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_pvxFullDisplayMax.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_pvxFullDisplayMin.Properties).BeginInit();
            SuspendLayout();
            // 
            // _grpFullDisplayMode
            // 
            _grpFullDisplayMode.Controls.Add(_tableFullDisplay);
            _grpFullDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
            _grpFullDisplayMode.Location = new System.Drawing.Point(0, 0);
            _grpFullDisplayMode.Name = "_grpFullDisplayMode";
            _grpFullDisplayMode.Size = new System.Drawing.Size(880, 98);
            _grpFullDisplayMode.TabIndex = 3;
            _grpFullDisplayMode.TabStop = false;
            _grpFullDisplayMode.Text = "Full Display Mode";
            // 
            // _tableFullDisplay
            // 
            _tableFullDisplay.ColumnCount = 3;
            _tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableFullDisplay.Controls.Add(_tableLayoutPanelLeft, 0, 0);
            _tableFullDisplay.Controls.Add(_tableLayoutPanelRight, 2, 0);
            _tableFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableFullDisplay.Location = new System.Drawing.Point(3, 16);
            _tableFullDisplay.Margin = new System.Windows.Forms.Padding(0);
            _tableFullDisplay.Name = "_tableFullDisplay";
            _tableFullDisplay.Padding = new System.Windows.Forms.Padding(10);
            _tableFullDisplay.RowCount = 2;
            _tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            _tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableFullDisplay.Size = new System.Drawing.Size(874, 79);
            _tableFullDisplay.TabIndex = 0;
            // 
            // _tableLayoutPanelLeft
            // 
            _tableLayoutPanelLeft.ColumnCount = 2;
            _tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelLeft.Controls.Add(_pvxFullDisplayMax, 1, 1);
            _tableLayoutPanelLeft.Controls.Add(_ckbUseCustomFullDisplayRange, 1, 0);
            _tableLayoutPanelLeft.Controls.Add(_lblFullDisplayMax, 0, 1);
            _tableLayoutPanelLeft.Controls.Add(_lblUseCustomFullDisplayRange, 0, 0);
            _tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelLeft.Location = new System.Drawing.Point(10, 10);
            _tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanelLeft.Name = "_tableLayoutPanelLeft";
            _tableLayoutPanelLeft.RowCount = 2;
            _tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelLeft.Size = new System.Drawing.Size(417, 48);
            _tableLayoutPanelLeft.TabIndex = 9;
            // 
            // _tableLayoutPanelRight
            // 
            _tableLayoutPanelRight.ColumnCount = 2;
            _tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelRight.Controls.Add(_pvxFullDisplayMin, 1, 1);
            _tableLayoutPanelRight.Controls.Add(_lblFullDisplayMin, 0, 1);
            _tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelRight.Location = new System.Drawing.Point(447, 10);
            _tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanelRight.Name = "_tableLayoutPanelRight";
            _tableLayoutPanelRight.RowCount = 2;
            _tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelRight.Size = new System.Drawing.Size(417, 48);
            _tableLayoutPanelRight.TabIndex = 10;
            // 
            // _lblUseCustomFullDisplayRange
            // 
            _lblUseCustomFullDisplayRange.AutoSize = true;
            _lblUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblUseCustomFullDisplayRange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblUseCustomFullDisplayRange.Location = new System.Drawing.Point(3, 0);
            _lblUseCustomFullDisplayRange.Name = "_lblUseCustomFullDisplayRange";
            _lblUseCustomFullDisplayRange.Size = new System.Drawing.Size(102, 24);
            _lblUseCustomFullDisplayRange.TabIndex = 4;
            _lblUseCustomFullDisplayRange.Text = "Use Custom Display";
            _lblUseCustomFullDisplayRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblFullDisplayMax
            // 
            _lblFullDisplayMax.AutoSize = true;
            _lblFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblFullDisplayMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblFullDisplayMax.Location = new System.Drawing.Point(3, 24);
            _lblFullDisplayMax.Name = "_lblFullDisplayMax";
            _lblFullDisplayMax.Size = new System.Drawing.Size(102, 24);
            _lblFullDisplayMax.TabIndex = 6;
            _lblFullDisplayMax.Text = "Max";
            _lblFullDisplayMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ckbUseCustomFullDisplayRange
            // 
            _ckbUseCustomFullDisplayRange.AutoSize = true;
            _ckbUseCustomFullDisplayRange.ButtonProperties.BorderOffset = 2;
            _ckbUseCustomFullDisplayRange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(111, 3);
            _ckbUseCustomFullDisplayRange.Name = "_ckbUseCustomFullDisplayRange";
            _ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(15, 14);
            _ckbUseCustomFullDisplayRange.TabIndex = 7;
            // 
            // _pvxFullDisplayMax
            // 
            _pvxFullDisplayMax.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            _pvxFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
            _pvxFullDisplayMax.Enabled = false;
            _pvxFullDisplayMax.HideAngleConventionPart = false;
            _pvxFullDisplayMax.Location = new System.Drawing.Point(110, 26);
            _pvxFullDisplayMax.Margin = new System.Windows.Forms.Padding(2);
            _pvxFullDisplayMax.Name = "_pvxFullDisplayMax";
            _pvxFullDisplayMax.PhysicalQuantity = null;
            _pvxFullDisplayMax.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            _pvxFullDisplayMax.Size = new System.Drawing.Size(305, 20);
            _pvxFullDisplayMax.TabIndex = 8;
            _pvxFullDisplayMax.TabStop = false;
            _pvxFullDisplayMax.UseDefaultLookAndFeel = false;
            // 
            // _lblFullDisplayMin
            // 
            _lblFullDisplayMin.AutoSize = true;
            _lblFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblFullDisplayMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblFullDisplayMin.Location = new System.Drawing.Point(3, 24);
            _lblFullDisplayMin.Name = "_lblFullDisplayMin";
            _lblFullDisplayMin.Size = new System.Drawing.Size(81, 24);
            _lblFullDisplayMin.TabIndex = 8;
            _lblFullDisplayMin.Text = "Min";
            _lblFullDisplayMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _pvxFullDisplayMin
            // 
            _pvxFullDisplayMin.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            _pvxFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
            _pvxFullDisplayMin.Enabled = false;
            _pvxFullDisplayMin.HideAngleConventionPart = false;
            _pvxFullDisplayMin.Location = new System.Drawing.Point(89, 26);
            _pvxFullDisplayMin.Margin = new System.Windows.Forms.Padding(2);
            _pvxFullDisplayMin.Name = "_pvxFullDisplayMin";
            _pvxFullDisplayMin.PhysicalQuantity = null;
            _pvxFullDisplayMin.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            _pvxFullDisplayMin.Size = new System.Drawing.Size(326, 20);
            _pvxFullDisplayMin.TabIndex = 9;
            _pvxFullDisplayMin.TabStop = false;
            _pvxFullDisplayMin.UseDefaultLookAndFeel = false;
            // 
            // XmcFullDisplayRangeControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_grpFullDisplayMode);
            Name = "XmcFullDisplayRangeControl";
            Size = new System.Drawing.Size(880, 98);
            _grpFullDisplayMode.ResumeLayout(false);
            _tableFullDisplay.ResumeLayout(false);
            _tableLayoutPanelLeft.ResumeLayout(false);
            _tableLayoutPanelLeft.PerformLayout();
            _tableLayoutPanelRight.ResumeLayout(false);
            _tableLayoutPanelRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_pvxFullDisplayMax.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_pvxFullDisplayMin.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the component container only when disposing from managed code and it exists,
        /// then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Private Methods

        #region Control Members

        private System.ComponentModel.IContainer components;

        private Nevron.UI.WinForm.Controls.NGroupBox _grpFullDisplayMode;
        private System.Windows.Forms.TableLayoutPanel _tableFullDisplay;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelLeft;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox _pvxFullDisplayMax;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox _ckbUseCustomFullDisplayRange;
        private System.Windows.Forms.Label _lblFullDisplayMax;
        private System.Windows.Forms.Label _lblUseCustomFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelRight;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox _pvxFullDisplayMin;
        private System.Windows.Forms.Label _lblFullDisplayMin;

        #endregion //Control Members
    }
}

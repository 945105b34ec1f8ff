/*
 * Binds a shaft centerline data entity to the pane's controls and keeps two read-only boxes
 * showing its DC gap reference. BindParameters loads the entity, fills the X and Y gap combo boxes
 * from the scalar entities of the X and Y processing blocks, shows the current DC gap reference
 * and subscribes to analysis parameter changes. UnbindParameters and Dispose remove that
 * subscription, and UnbindParameters also empties both gap lists. A binding listener on XGap keeps
 * the bearing clearance box's physical quantity in step with the selected X gap.
 */
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;
using System.Linq;
using System.Windows.Forms;
using DmsXtranShaftCenterlineDataEntity = ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranShaftCenterlineDataEntity;
using DmsXtranScalarDataEntity = ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranScalarDataEntity;
using DmsXtranProcessingBlock = ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranProcessingBlock;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    /// <summary>
    /// Pane that shows inside of a <see cref="DmsXtranShaftCenterlineDataEntity"/>.
    /// </summary>
    public partial class DmsXtranShaftCenterlineDataEntityPane : ParameterBasePane
    {
        /// <summary>
        /// Read once in the constructor and may be null; every use checks it first.
        /// </summary>
        private readonly ConfigurationSource _configurationSource;

        /// <summary>
        /// Registered as a consumer of XGap, so OnXGapChanged receives each newly bound X gap.
        /// </summary>
        private readonly BindingListener<DmsXtranScalarDataEntity> _xGapListener;

        /// <summary>
        /// Set in BindParameters; UpdateDcGapReference and the change handler dereference it and so
        /// rely on that call having run first.
        /// </summary>
        private DmsXtranShaftCenterlineDataEntity _dataEntity;

        public DmsXtranShaftCenterlineDataEntityPane() {
            InitializeComponent();
            _configurationSource = ConfigurationSourceHelper.ConfigurationSource;
            _xGapListener = new BindingListener<DmsXtranScalarDataEntity>(OnXGapChanged);

            // Maps a processing block to its Name, or to an empty string when there is no block.
            _lantariaTextBoxXProcessingBlock.BindingAdapter = new SimpleBindingAdapter<string, DmsXtranProcessingBlock>(
                xProcessingBlock => xProcessingBlock != null ? xProcessingBlock.Name : string.Empty);
            _lantariaTextBoxYProcessingBlock.BindingAdapter = new SimpleBindingAdapter<string, DmsXtranProcessingBlock>(
                yProcessingBlock => yProcessingBlock != null ? yProcessingBlock.Name : string.Empty);
            // The combo boxes show items by Name; the items themselves are supplied in
            // BindParameters.
            _cbxXGap.Initialize<IDmsScalarDataEntity>(w => w.Name);
            _cbxYGap.Initialize<IDmsScalarDataEntity>(w => w.Name);
        }

        protected override void RegisterControls() {
            ControlsManager.RegisterBindingConsumer(_xGapListener, nameof(DmsXtranShaftCenterlineDataEntity.XGap));
            ControlsManager.RegisterControl(_txtName, nameof(DmsXtranShaftCenterlineDataEntity.Name));

            ControlsManager.RegisterControl(_cbxState, nameof(DmsXtranShaftCenterlineDataEntity.IsDisabled), LantariaRole.SystemOperator, default(LantariaRole));
            ControlsManager.RegisterControl(_txtDescription, nameof(DmsXtranShaftCenterlineDataEntity.Description), LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_lantariaTextBoxXProcessingBlock, nameof(DmsXtranShaftCenterlineDataEntity.XGap), LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_lantariaTextBoxYProcessingBlock, nameof(DmsXtranShaftCenterlineDataEntity.YGap), LantariaRole.SystemOperator);
            
            ControlsManager.RegisterControl(_cbxXGap, nameof(DmsXtranShaftCenterlineDataEntity.XGap), LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_cbxYGap, nameof(DmsXtranShaftCenterlineDataEntity.YGap), LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_checkEditXGapInverted, nameof(DmsXtranShaftCenterlineDataEntity.XGapInverted), LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_checkEditYGapInverted, nameof(DmsXtranShaftCenterlineDataEntity.YGapInverted), LantariaRole.SystemOperator);
            // Bound to XGap as well; its physical quantity is set separately by
            // PopulateBearingClearancePhysicalQuantities and OnXGapChanged.
            ControlsManager.RegisterControl(_pvbBearingClearance, nameof(DmsXtranShaftCenterlineDataEntity.XGap), LantariaRole.SystemOperator);
        }
        /// <summary>
        /// The gap lists are filled before base.BindParameters, so they already hold the entities
        /// when the bound values are applied. If there is no dual shaft relative block, or one side
        /// has no processing block, that combo keeps whatever items it held before.
        /// </summary>
        protected override void BindParameters() {
            _dataEntity = GetObject<DmsXtranShaftCenterlineDataEntity>();
            var dsrProcessingBlock = _dataEntity.DualShaftRelativeProcessingBlock;
            if (dsrProcessingBlock != null) {
                var xProcessingBlock = dsrProcessingBlock.XProcessingBlock;
                if (xProcessingBlock != null) {
                    _cbxXGap.SetItems<IDmsScalarDataEntity>(xProcessingBlock.GetEntities<IDmsScalarDataEntity>().Values);
                }

                var yProcessingBlock = dsrProcessingBlock.YProcessingBlock;
                if (yProcessingBlock != null) {
                    _cbxYGap.SetItems<IDmsScalarDataEntity>(yProcessingBlock.GetEntities<IDmsScalarDataEntity>().Values);
                }
            }

            // Needs _dataEntity, which is why it runs after GetObject.
            UpdateDcGapReference();

            if (_configurationSource != null) {
                _configurationSource.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;
            }

            base.BindParameters();

            // Runs after the base binding, taking the unit from the X gap bound at that point; a
            // null XGap leaves the quantity null.
            PopulateBearingClearancePhysicalQuantities();
        }
        protected override void UnbindParameters() {
            if (_configurationSource != null) {
                _configurationSource.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
            }
            // Empties both lists so that a later bind to a different entity does not offer stale
            // gaps.
            _cbxXGap.SetItems<IDmsScalarDataEntity>(Array.Empty<IDmsScalarDataEntity>());
            _cbxYGap.SetItems<IDmsScalarDataEntity>(Array.Empty<IDmsScalarDataEntity>());

            base.UnbindParameters();
        }

        /// <summary>
        /// Clears both boxes first, so they stay empty unless exactly one matching item is found.
        /// Picks the entity's analysis parameters whose definition is DcGapReference and asks the
        /// source for them by identifier. For example, zero or two matches, or a single item that
        /// is not a Cartesian pair, leave both boxes blank.
        /// </summary>
        private void UpdateDcGapReference() {
            _lantariaTextBoxXDcGapReference.Text = string.Empty;
            _lantariaTextBoxYDcGapReference.Text = string.Empty;
            if (_configurationSource?.SupportAnalysisParameters != true) {
                return;
            }
            var analysisParameters =
                _configurationSource.GetAnalysisParameters(
                    _dataEntity.AnalysisParameterEntities.Values
                        .Where(e => Equals(e.Definition, AnalysisParameterDefinitionProvider.DcGapReference))
                        .Select(e => e.Identifier)
                        .ToArray());
            if (analysisParameters != null && analysisParameters.Count() == 1 &&
                analysisParameters.First() is CartesianPairAnalysisParameterItem item) {
                _lantariaTextBoxXDcGapReference.Text = AnalysisParameterItem.FormatValue(item.XValue, item.XRectifier);
                _lantariaTextBoxYDcGapReference.Text = AnalysisParameterItem.FormatValue(item.YValue, item.YRectifier);
            }
        }

        /// <summary>
        /// Reacts only to notifications for this entity's node id. On a non-UI thread it re-posts
        /// itself with BeginInvoke and returns; the posted call then runs on the UI thread, where
        /// InvokeRequired is false and the display is refreshed.
        /// </summary>
        private void OnAnalysisParameterItemChanged(ConfigurationSource sender, EventArgs<AnalysisParameterItemChangedNotification> args) {
            if (args.Data != null) {
                if (args.Data.ConfigurationNodeId.Equals(_dataEntity.Id)) {
                    if (InvokeRequired) {
                        Action<ConfigurationSource, EventArgs<AnalysisParameterItemChangedNotification>> d = OnAnalysisParameterItemChanged;
                        BeginInvoke(d, sender, args);
                        return;
                    }
                    UpdateDcGapReference();
                }
            }
        }

        private void PopulateBearingClearancePhysicalQuantities() {
            _pvbBearingClearance.PhysicalQuantity = _dataEntity?.XGap?.PhysicalQuantity;
        }

        /// <summary>
        /// Receives null when XGap is cleared, which also clears the physical quantity.
        /// </summary>
        private void OnXGapChanged(DmsXtranScalarDataEntity dataEntity) {
            _pvbBearingClearance.Properties.PhysicalQuantity = dataEntity?.PhysicalQuantity;
        }
    }
}

/*
 * A mimic control that shows the machine states of one dropped configuration node as a row of
 * indicators, each visible only while its state is active. Dropping a node replaces
 * ConfigurationNodes; HandleConfigurationNodesChanged then reads the node's state group into
 * StateEntities and rebuilds the indicators, keyed by state identifier. ReceiveStates later looks
 * up those indicators to show or hide them. Caption changes on the model reach the label through
 * ModelPropertyChanged on the UI thread. Property edits come through the type descriptor, and
 * SetValue routes each one to the control or to the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.MachineStateIndicator
{
    [Serializable]
    public partial class MimicMachineStateIndicator : BaseMimicConfigurationNodeComponent, IMimicRuntimeComponent,
                                                      IMimicStatesSubscriber
    {
        /// <summary>
        /// Maps each machine state's identifier to its indicator. It is rebuilt together with the
        /// flow panel's controls, so both hold the same set; ReceiveStates ignores states with no
        /// entry here.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntityIdentifier, SingleMachineStateUserControl> _machineStatesIndicators =
            new Dictionary<ILantariaStateEntityIdentifier, SingleMachineStateUserControl>();

        private readonly MimicMachineStateIndicatorModel _model;
        private readonly ICustomTypeDescriptor _typeDescriptor;

        /// <summary>
        /// The order matters: InitializeComponent creates the panel that InitializeControls clears,
        /// and the model must exist before the type descriptor wraps it. StateEntities is still
        /// null here, so the first rebuild leaves the panel empty.
        /// </summary>
        public MimicMachineStateIndicator()
        {
            InitializeComponent();
            _model = new MimicMachineStateIndicatorModel();
            Model = _model;
            InitializeControls();
            _typeDescriptor = new MimicMachineStateIndicatorTypeDescriptor(this, _model);
            UpdateMachineStateIndicators();
            Model.PropertyChanged += ModelPropertyChanged;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        public override string ComponentName => Properties.Resources.MimicMachineStateIndicatorToolLabel;

        #region Component methods

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first means the model no longer holds a reference to this control
            // through the handler.
            Model.PropertyChanged -= ModelPropertyChanged;

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        public override ICustomTypeDescriptor CustomTypeDescriptor => _typeDescriptor;

        #endregion

        #region Backcolor

        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color BackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        /// <summary>
        /// Needed because the type descriptor lists model properties next to the control's own, so
        /// one property grid edits two objects.
        /// </summary>
        public override void SetValue(PropertyDescriptor descriptor, object value)
        {
            // Properties default to the control itself; descriptors whose component type is the
            // machine state indicator model are applied to the model instead.
            object searchObject = this;

            //Check if the descriptor comes from the machine state indicator model
            if (descriptor.ComponentType == typeof(MimicMachineStateIndicatorModel))
            {
                searchObject = _model;
            }

            descriptor.SetValue(searchObject, value);
        }

        #endregion

        #region Drop handling

        /// <summary>
        /// Only the first dropped node is used, and it replaces any earlier node. With Automatic
        /// caption behaviour the caption follows the node name. An empty drop, an inactive node, or
        /// a node without a state group only shows a warning.
        /// </summary>
        public override void HandleDrop(DragDropArgs args)
        {
            var newConfigurationNode = args.ConfigurationNodes.FirstOrDefault();
            if (newConfigurationNode != null
                && CanDropNode(newConfigurationNode))
            {
                ConfigurationNodes = new[] {newConfigurationNode};
                if (_model.CaptionBehavior == MimicAutomaticManual.Automatic)
                {
                    _model.Caption = newConfigurationNode.Name;
                }

                UpdateMachineStateIndicators();
            }
            else
            {
                LantariaMessageBox.ShowWarning(this,
                                          Properties.Resources.MimicMachineStateIndicatorNodeNotSupported);
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The predicate passed here leaves out Button controls.
            PrepareNavigationEvents(
                                    PostNavigationMessages, c => !(c is Button));
        }

        /// <summary>
        /// Indicators start hidden and become visible only through ReceiveStates. Entities that are
        /// not IMachineState are skipped. A duplicate identifier would make Dictionary.Add throw.
        /// </summary>
        private void InitializeControls()
        {
            this.InvokeIfRequired(() =>
                                      {
                                          //Recreate the indicators for machine state.
                                          _machineStatesFlowLayoutPanel.Controls.Clear();
                                          _machineStatesIndicators.Clear();
                                          if (StateEntities != null)
                                          {
                                              foreach (var stateEntity in StateEntities.OfType<IMachineState>())
                                              {
                                                  var indicator = new SingleMachineStateUserControl
                                                  {
                                                      MachineStateName = stateEntity.EntityName,
                                                      MachineStateColor = stateEntity.Color,
                                                      Visible = false
                                                  };
                                                  _machineStatesIndicators.Add(stateEntity.Identifier, indicator);
                                                  _machineStatesFlowLayoutPanel.Controls.Add(indicator);
                                              }
                                          }
                                      });
        }

        #region Event Handler

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke queues the work and returns, so the thread that raised the change does
            // not wait for the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker) (() => ProcessPropertyChange(e)));
                return;
            }

            ProcessPropertyChange(e);
        }

        /// <summary>
        /// Only these three property names have an effect; all others are ignored. Switching to
        /// Automatic with no node, or switching to Manual, leaves the caption as it is.
        /// </summary>
        private void ProcessPropertyChange(PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_model.ShowCaption):
                    _captionLabel.Visible = _model.ShowCaption;
                    break;

                case nameof(_model.Caption):
                    _captionLabel.Text = _model.Caption;
                    break;

                case nameof(_model.CaptionBehavior):
                    if (_model.CaptionBehavior == MimicAutomaticManual.Automatic)
                    {
                        var configurationNode = ConfigurationNodes.FirstOrDefault();

                        if (configurationNode != null)
                        {
                            _model.Caption = configurationNode.Name;
                        }
                    }

                    break;
            }
        }

        private static bool CanDropNode(IConfigurationNode node)
        {
            // This matches what GetMachineStateEntities needs: a node that owns a state group.
            return node != null && node.IsActive && node is IStateGroupOwner;
        }

        private void UpdateMachineStateIndicators()
        {
            InitializeControls();
        }

        #endregion

        #region IMimicRuntimeComponent implementation

        /// <summary>
        /// Start and Stop only flip this flag. ReceiveLiveData returns false on every call, so live
        /// data never changes the display.
        /// </summary>
        public bool IsRunning { get; private set; }

        public void Start(MimicRuntimeContext context)
        {
            IsRunning = true;
        }

        public void Stop()
        {
            IsRunning = false;
        }

        public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
        {
            return false;
        }

        #endregion

        public IEnumerable<ILantariaStateEntity> StateEntities { get; private set; }

        //Recursively retrieves all children from the starting point - Like a daisy chain.
        public List<IConfigurationNode> RecursivelyGetChildren(IConfigurationNode node)
        {
            // The starting node is not included. Direct children come first, then each child's
            // descendants. For a root with children A and B, where A has child A1, the result is
            // A, B, A1.
            var children = node.GetChildren().ToList();
            var allChildren = new List<IConfigurationNode>(children);
            foreach (var child in children)
            {
                allChildren.AddRange(RecursivelyGetChildren(child));
            }

            return allChildren;
        }

        public void ReceiveStates(IEnumerable<ILantariaStateItem> stateItems)
        {
            // Items are applied in order of TimeStampBegin, so for one entity the item that began
            // last decides. An indicator is shown only for an open item whose value equals
            // MachineState.True. Example: an open True item at t1 and a closed item at t2 > t1
            // leave it hidden.
            this.InvokeIfRequired(() =>
                                      {
                                          //Update the state of the indicators
                                          foreach (var state in stateItems.OrderBy(s => s.TimeStampBegin))
                                          {
                                              if (_machineStatesIndicators.TryGetValue(state.EntityIdentifier,
                                                                                       out var indicator))
                                              {
                                                  indicator.Visible = state.StateValue.Equals(
                                                                                              StatesDefinitionProvider.MachineState.True) && !state.IsClosed;
                                              }
                                          }
                                      });
        }

        protected override void HandleConfigurationNodesChanged()
        {
            // StateEntities must be fetched first, because InitializeControls builds the
            // indicators from it.
            StateEntities = GetMachineStateEntities();
            InitializeControls();
        }

        /// <summary>
        /// Returns an empty list when there is no node, when the node does not own a state group,
        /// or when its group is null. Only direct children of the group that are IMachineState are
        /// returned.
        /// </summary>
        private List<IMachineState> GetMachineStateEntities()
        {
            var configurationNode = ConfigurationNodes.FirstOrDefault();

            if (configurationNode == null)
            {
                return new List<IMachineState>();
            }

            if (configurationNode is IStateGroupOwner statesOwner)
            {
                var statesGroup = statesOwner.GetStatesGroup();
                if (statesGroup != null)
                {
                    return statesGroup.GetChildren().OfType<IMachineState>().ToList();
                }
            }

            return new List<IMachineState>();
        }
    }
}

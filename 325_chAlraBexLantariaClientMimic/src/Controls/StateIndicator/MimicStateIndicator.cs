/*
 * Design-time half of the state indicator control. It owns a MimicStateIndicatorModel with the
 * caption settings and exposes both the control and the model through a custom type descriptor. A
 * dropped, active state entity becomes its only configuration node. Model property changes are
 * moved onto the UI thread and copied to the caption and state-name labels. The list of state
 * value descriptors is built lazily from the first state entity's definition, giving each value a
 * color that differs from those already chosen. A new drop discards the list so it is rebuilt for
 * the new entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor;
using ch.AlraBex.Lantaria.Colors;
using Color = System.Drawing.Color;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    [Serializable]
    public partial class MimicStateIndicator : BaseMimicConfigurationNodeComponent, IMimicRuntimeComponent, IMimicStatesSubscriber
    {
        /// <summary>
        /// The same model instance is handed to the base class as Model and to the type descriptor,
        /// so edits made through either one land here.
        /// </summary>
        private readonly MimicStateIndicatorModel _model;
        private readonly ICustomTypeDescriptor _typeDescriptor;
        /// <summary>
        /// Null means "build from the current state entity on the next get".
        /// </summary>
        private List<MimicStateValueDescriptor> _stateValueDescriptors;

        [MimicUserProperty(nameof(BackgroundColor))]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color BackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        [MimicUserProperty(nameof(StateValueDescriptors))]
        [Editor(typeof(StateValuesDescriptorsEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        public List<MimicStateValueDescriptor> StateValueDescriptors
        {
            get
            {
                // With no state entity yet, an empty list is cached here and kept until a drop
                // sets the field back to null.
                if (_stateValueDescriptors == null)
                {
                    _stateValueDescriptors = new List<MimicStateValueDescriptor>();
                    ILantariaStateEntity firstConfigNode = StateEntities?.FirstOrDefault();

                    if (firstConfigNode != null)
                    {
                        // Colors picked so far are collected so each new pick is compared against
                        // them; the order of StateValues therefore decides which value gets which
                        // color.
                        List<Color> alreadyUsedColors = new List<Color>();

                        foreach (var stateValue in firstConfigNode.Definition.StateValues)
                        {
                            Color colorForStateValue = StateValueColorFactory.GetColorForStateValue(stateValue, alreadyUsedColors);
                            alreadyUsedColors.Add(colorForStateValue);
                            _stateValueDescriptors.Add(
                                new MimicStateValueDescriptor(stateValue.Id, stateValue.Name,
                                                              colorForStateValue));
                        }
                    }
                }

                return _stateValueDescriptors;
            }
            set
            {
                // The designer is told about the swap, with both the old and the new list, against
                // the StateValueDescriptors property descriptor.
                List<MimicStateValueDescriptor> oldValue = _stateValueDescriptors;
                _stateValueDescriptors = value;
                NotifyChangeByDesigner(this,
                                       new ComponentChangedEventArgs(this,
                                                                     TypeDescriptor.GetProperties(this)
                                                                           [nameof(StateValueDescriptors)], oldValue,
                                                                     _stateValueDescriptors));
            }
        }

        public MimicStateIndicator()
        {
            InitializeComponent();
            _model = new MimicStateIndicatorModel();
            // Model is assigned before the type descriptor is built and before the handler is
            // attached, so both see the final model instance.
            Model = _model;
            _typeDescriptor = new MimicStateIndicatorTypeDescriptor(this, _model);
            // Navigation messages are wired to child controls other than buttons.
            PrepareNavigationEvents(PostNavigationMessages, c => !(c is Button));
            _model.PropertyChanged += ModelPropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is detached before disposal so model changes no longer reach a disposed
            // control.
            _model.PropertyChanged -= ModelPropertyChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        public override string ComponentName => Properties.Resources.MimicStateIndicatorToolLabel;

        public override ICustomTypeDescriptor CustomTypeDescriptor => _typeDescriptor;

        public override void SetValue(PropertyDescriptor descriptor, object value)
        {
            // The type descriptor merges model and control properties, so a descriptor declared on
            // the model type must be applied to _model rather than to the control.
            object component = this;
            if (descriptor.ComponentType == typeof (MimicStateIndicatorModel))
            {
                component = _model;
            }

            descriptor.SetValue(component, value);
        }

        public override void HandleDrop(DragDropArgs args)
        {
            // Of several dropped nodes, only the first state entity is used.
            ILantariaStateEntity stateNode = args.ConfigurationNodes.OfType<ILantariaStateEntity>().FirstOrDefault();

            // CanDropNode also requires the node to be active, so an inactive state entity ends
            // with the warning.
            if (stateNode != null && CanDropNode(stateNode))
            {
                ConfigurationNodes = new ILantariaStateEntity[] {stateNode};

                // In Automatic mode the caption follows the node name; a manual caption is left as
                // it is.
                if (_model.CaptionBehavior == MimicAutomaticManual.Automatic)
                {
                    _model.Caption = stateNode.Name;
                }

                // The descriptor list is cleared so the next read rebuilds colors and names from
                // the new entity's state values.
                _stateValueDescriptors = null;
            }
            else
            {
                LantariaMessageBox.ShowWarning(this, Properties.Resources.MimicStateIndicatorNodeNotSupported);
            }
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update without blocking the thread that raised the model
                // event.
                BeginInvoke(new MethodInvoker(() => ProcessPropertyChange(e)));
            }
            else
            {
                ProcessPropertyChange(e);
            }
        }

        private void ProcessPropertyChange(PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(MimicStateIndicatorModel.CaptionBehavior):
                {
                    // Switching back to Automatic takes the caption from the first configuration
                    // node again; with no node the caption is left unchanged.
                    if (_model.CaptionBehavior == MimicAutomaticManual.Automatic)
                    {
                        IConfigurationNode firstConfigNode = ConfigurationNodes.FirstOrDefault();

                        if (firstConfigNode != null)
                        {
                            _model.Caption = firstConfigNode.Name;
                        }
                    }

                    break;
                }
                case nameof(MimicStateIndicatorModel.ShowCaption):
                    // The visibility flags and the caption text are copied straight from the model
                    // onto the matching labels.
                    _captionLabel.Visible = _model.ShowCaption;
                    break;
                case nameof(MimicStateIndicatorModel.ShowStateValueCaption):
                    _stateNameLabel.Visible = _model.ShowStateValueCaption;
                    break;
                case nameof(MimicStateIndicatorModel.Caption):
                    _captionLabel.Text = _model.Caption;
                    break;
            }
        }

        private static bool CanDropNode(IConfigurationNode node)
        {
            // A node can be dropped only when it is non-null, active and a state entity.
            return node != null && node.IsActive && node is ILantariaStateEntity;
        }
    }
}

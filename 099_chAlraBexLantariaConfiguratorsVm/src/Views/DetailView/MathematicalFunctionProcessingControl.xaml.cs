/*
 * Hosts a view model that the XAML creates as RootContainer's DataContext and keeps it in sync
 * with the control's dependency properties. Each dependency property has a change callback that
 * pushes the new value into the same-named view model property, so bindings on the control drive
 * the view model. In the other direction, a weakly registered PropertyChanged handler copies five
 * view model properties back onto the control: Function, SingleChannelSlotA, SingleChannelSlotB,
 * DataEntityA and DataEntityB. SingleChannelSlots and the two AvailableDataEntities lists flow
 * only from the control into the view model. Every callback reads the view model from
 * RootContainer.DataContext, which exists only after InitializeComponent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.DetailView
{
    /// <summary>
    /// Interaction logic for MathematicalFunctionProcessingControl.xaml
    /// </summary>
    public partial class MathematicalFunctionProcessingControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Cached from RootContainer.DataContext in the constructor. The change callbacks do not
        /// use this field; they read the DataContext again on each call.
        /// </summary>
        private readonly MathematicalFunctionProcessingViewModel _viewModel;

        #endregion
        #region Properties

        public MathematicalFunction Function
        {
            get => (MathematicalFunction)GetValue(FunctionProperty);
            set => SetValue(FunctionProperty, value);
        }

        /// <summary>
        /// The callback runs only when WPF sees the value actually change. When the view model
        /// raises a change and the handler sets the same value here, the value written back to the
        /// view model is the one it already holds, so the two sides settle instead of looping.
        /// </summary>
        public static readonly DependencyProperty FunctionProperty = DependencyProperty.Register(
            nameof(Function), typeof(MathematicalFunction), typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(default(MathematicalFunction), FunctionChangedCallback));

        private static void FunctionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            // A direct cast, so it throws if RootContainer's DataContext was replaced with
            // anything other than this view model type.
            MathematicalFunctionProcessingViewModel viewModel = (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            // e.NewValue is the value just set, whether it came from a binding or from
            // OnViewModelPropertyChanged.
            viewModel.Function = (MathematicalFunction)e.NewValue;
        }

        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots
        {
            get => (IEnumerable<Slot<Mpc4g2Channel>>)GetValue(SingleChannelSlotsProperty);
            set => SetValue(SingleChannelSlotsProperty, value);
        }

        public static readonly DependencyProperty SingleChannelSlotsProperty = DependencyProperty.Register(
            nameof(SingleChannelSlots), typeof(IEnumerable<Slot<Mpc4g2Channel>>),
            typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, SingleChannelSlotsChangedCallback));

        /// <summary>
        /// Pushes the slot list to the view model one way only. OnViewModelPropertyChanged has no
        /// case for SingleChannelSlots, so view model changes to it do not reach this property.
        /// </summary>
        private static void SingleChannelSlotsChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel = (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            viewModel.SingleChannelSlots = (IEnumerable<Slot<Mpc4g2Channel>>)e.NewValue;
        }

        public Slot<Mpc4g2Channel> SingleChannelSlotA
        {
            get => (Slot<Mpc4g2Channel>)GetValue(SingleChannelSlotAProperty);
            set => SetValue(SingleChannelSlotAProperty, value);
        }

        public static readonly DependencyProperty SingleChannelSlotAProperty = DependencyProperty.Register(
            nameof(SingleChannelSlotA), typeof(Slot<Mpc4g2Channel>), typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, SingleChannelSlotAChangedCallback));

        private static void SingleChannelSlotAChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel =
                (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            // Slot A is synced in both directions: this callback writes to the view model, and
            // OnViewModelPropertyChanged copies the view model's value back here.
            viewModel.SingleChannelSlotA = (Slot<Mpc4g2Channel>)e.NewValue;
        }

        public Slot<Mpc4g2Channel> SingleChannelSlotB
        {
            get => (Slot<Mpc4g2Channel>)GetValue(SingleChannelSlotBProperty);
            set => SetValue(SingleChannelSlotBProperty, value);
        }

        public static readonly DependencyProperty SingleChannelSlotBProperty = DependencyProperty.Register(
            nameof(SingleChannelSlotB), typeof(Slot<Mpc4g2Channel>), typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, SingleChannelSlotBChangedCallback));

        private static void SingleChannelSlotBChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel =
                (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            // Mirrors the slot A callback for the second operand slot and is likewise synced in
            // both directions.
            viewModel.SingleChannelSlotB = (Slot<Mpc4g2Channel>)e.NewValue;
        }

        public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesA
        {
            get => (IEnumerable<IMpc4g2StaticDataEntity>)GetValue(AvailableDataEntitiesAProperty);
            set => SetValue(AvailableDataEntitiesAProperty, value);
        }

        public static readonly DependencyProperty AvailableDataEntitiesAProperty = DependencyProperty.Register(
            nameof(AvailableDataEntitiesA), typeof(IEnumerable<IMpc4g2StaticDataEntity>),
            typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, AvailableDataEntitiesAChangedCallback));

        /// <summary>
        /// The available entity lists for A and B, like SingleChannelSlots, only flow from control
        /// to view model, because the handler has no case for them.
        /// </summary>
        private static void AvailableDataEntitiesAChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel =
                (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            viewModel.AvailableDataEntitiesA = (IEnumerable<IMpc4g2StaticDataEntity>)e.NewValue;
        }

        public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesB
        {
            get => (IEnumerable<IMpc4g2StaticDataEntity>)GetValue(AvailableDataEntitiesBProperty);
            set => SetValue(AvailableDataEntitiesBProperty, value);
        }

        public static readonly DependencyProperty AvailableDataEntitiesBProperty = DependencyProperty.Register(
            nameof(AvailableDataEntitiesB), typeof(IEnumerable<IMpc4g2StaticDataEntity>),
            typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, AvailableDataEntitiesBChangedCallback));

        private static void AvailableDataEntitiesBChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel =
                (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            viewModel.AvailableDataEntitiesB = (IEnumerable<IMpc4g2StaticDataEntity>)e.NewValue;
        }

        /// <summary>
        /// Nullable, so clearing the binding source passes null through to the view model's
        /// DataEntityA.
        /// </summary>
        public IMpc4g2StaticDataEntity? DataEntityA
        {
            get => (IMpc4g2StaticDataEntity?)GetValue(DataEntityAProperty);
            set => SetValue(DataEntityAProperty, value);
        }

        public static readonly DependencyProperty DataEntityAProperty = DependencyProperty.Register(
            nameof(DataEntityA), typeof(IMpc4g2StaticDataEntity), typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, DataEntityAChangedCallback));

        private static void DataEntityAChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel =
                (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            // The nullable cast lets a null NewValue reach the view model unchanged. The view
            // model can also set this property, and the handler then copies it back.
            viewModel.DataEntityA = (IMpc4g2StaticDataEntity?)e.NewValue;
        }

        public IMpc4g2StaticDataEntity? DataEntityB
        {
            get => (IMpc4g2StaticDataEntity?)GetValue(DataEntityBProperty);
            set => SetValue(DataEntityBProperty, value);
        }

        public static readonly DependencyProperty DataEntityBProperty = DependencyProperty.Register(
            nameof(DataEntityB), typeof(IMpc4g2StaticDataEntity), typeof(MathematicalFunctionProcessingControl),
            new PropertyMetadata(null, DataEntityBChangedCallback));

        private static void DataEntityBChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MathematicalFunctionProcessingControl targetObject = (MathematicalFunctionProcessingControl)d;

            MathematicalFunctionProcessingViewModel viewModel =
                (MathematicalFunctionProcessingViewModel)targetObject.RootContainer.DataContext;
            // Same pattern as DataEntityA, for the second operand's data entity.
            viewModel.DataEntityB = (IMpc4g2StaticDataEntity?)e.NewValue;
        }

        #endregion

        public MathematicalFunctionProcessingControl()
        {
            InitializeComponent();
            // The view model must be taken after InitializeComponent, which creates RootContainer
            // and its DataContext. The weak event subscription that follows keeps the view model
            // from holding this control alive through the handler.
            _viewModel = (MathematicalFunctionProcessingViewModel)RootContainer.DataContext;

            // Register view model property change for updating these controls properties
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(_viewModel, nameof(INotifyPropertyChanged.PropertyChanged), OnViewModelPropertyChanged);
        }

        /// <summary>
        /// Runs for every view model property change and ignores any name not listed in the switch.
        /// </summary>
        private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The case labels use the control's own property names, so this relies on the view
            // model raising changes under identical names. Renaming either side silently stops
            // that property from syncing back.
            switch (e.PropertyName)
            {
                case nameof(Function):
                    // Setting the dependency property here fires FunctionChangedCallback, which
                    // writes the same value back to the view model.
                    Function = _viewModel.Function;
                    break;
                case nameof(SingleChannelSlotA):
                    SingleChannelSlotA = _viewModel.SingleChannelSlotA;
                    break;
                case nameof(SingleChannelSlotB):
                    SingleChannelSlotB = _viewModel.SingleChannelSlotB;
                    break;
                // Data entity changes made in the view model, such as one chosen from an available
                // list, are reflected on the control so two-way bindings on DataEntityA see them.
                case nameof(DataEntityA):
                    DataEntityA = _viewModel.DataEntityA;
                    break;
                case nameof(DataEntityB):
                    DataEntityB = _viewModel.DataEntityB;
                    break;
            }
        }
    }
}

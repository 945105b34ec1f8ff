/*
 * Code-behind for the front view of a 6U rack layout. It copies the device list and rack from its
 * dependency properties into the view model on its RootContainer element. It also sends each
 * device tile's mouse and drag events to DragAndDropUtil. AllowToMoveDevice and DropCommand are
 * read from the control's DataContext, which must be a Vm600Rack6USystemLayoutViewModel, while
 * RootContainer's DataContext must be a Vm600Rack6USystemLayoutFrontViewModel. While
 * AllowToMoveDevice is false, the tile handlers do nothing, so cards on this side cannot be
 * dragged or dropped.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    /// <summary>
    /// Interaction logic for Vm600Rack6USystemLayoutFrontView.xaml
    /// </summary>
    public partial class Vm600Rack6USystemLayoutFrontView
    {
        /// <summary>
        /// Both properties cast the DataContext each time they are read, so a DataContext of any
        /// other type makes the first tile event throw.
        /// </summary>
        private bool AllowToMoveDevice => ((Vm600Rack6USystemLayoutViewModel)DataContext).AllowToMoveDevice;
        private DelegateCommand<SlotDropInformation> DropCommand => ((Vm600Rack6USystemLayoutViewModel)DataContext).DropCommand;

        public static readonly DependencyProperty DeviceViewModelsProperty =
            DependencyProperty.Register(nameof(DeviceViewModels), typeof(ObservableCollection<DeviceViewModel>), typeof(Vm600Rack6USystemLayoutFrontView),
                new PropertyMetadata(null, OnDeviceViewModelsPropertyChanged));

        public ObservableCollection<DeviceViewModel> DeviceViewModels
        {
            get => (ObservableCollection<DeviceViewModel>)GetValue(DeviceViewModelsProperty);
            set => SetValue(DeviceViewModelsProperty, value);
        }

        /// <summary>
        /// Called only when the bound value changes, and null is passed through as well. If
        /// RootContainer's DataContext is not a Vm600Rack6USystemLayoutFrontViewModel, this cast
        /// throws.
        /// </summary>
        private static void OnDeviceViewModelsPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack6USystemLayoutFrontViewModel)((Vm600Rack6USystemLayoutFrontView)dependencyObject).RootContainer.DataContext).DeviceViewModels = (ObservableCollection<DeviceViewModel>)dependencyPropertyChangedEventArgs.NewValue;
        }

        public static readonly DependencyProperty Rack6UProperty =
            DependencyProperty.Register(nameof(Rack6U), typeof(Vm600Rack6U), typeof(Vm600Rack6USystemLayoutFrontView),
                new PropertyMetadata(null, OnRack6UPropertyChanged));

        public Vm600Rack6U Rack6U
        {
            get => (Vm600Rack6U)GetValue(Rack6UProperty);
            set => SetValue(Rack6UProperty, value);
        }

        /// <summary>
        /// Works like the device-list callback, but for the rack, and with the same requirement on
        /// RootContainer's DataContext.
        /// </summary>
        private static void OnRack6UPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack6USystemLayoutFrontViewModel)((Vm600Rack6USystemLayoutFrontView)dependencyObject).RootContainer.DataContext).Rack6U = (Vm600Rack6U)dependencyPropertyChangedEventArgs.NewValue;
        }

        public Vm600Rack6USystemLayoutFrontView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The flag is checked here before any drag work, and CanDoDrop in the view model checks it
        /// again before a drop is accepted.
        /// </summary>
        private void OnContentControlMouseMove(object sender, MouseEventArgs e)
        {
            if (AllowToMoveDevice)
            {
                DragAndDropUtil.HandleMouseMove(sender, e);
            }
        }

        private void OnContentControlDragEnter(object sender, DragEventArgs e)
        {
            if (AllowToMoveDevice)
            {
                DragAndDropUtil.HandleDragEnter(sender, e);
            }
        }

        private void OnContentControlDragLeave(object sender, DragEventArgs e)
        {
            if (AllowToMoveDevice)
            {
                DragAndDropUtil.HandleDragLeave(sender, e);
            }
        }

        /// <summary>
        /// The command's CanExecute result decides between the Move cursor and the no-drop cursor
        /// while the pointer is over this tile.
        /// </summary>
        private void OnContentControlDragOver(object sender, DragEventArgs e)
        {
            if (AllowToMoveDevice)
            {
                DragAndDropUtil.HandleDragOver(sender, e, DropCommand);
            }
        }

        /// <summary>
        /// The card is moved by the view model's DoDrop, which DropCommand.Execute calls only after
        /// CanExecute passes again.
        /// </summary>
        private void OnContentControlDrop(object sender, DragEventArgs e)
        {
            if (AllowToMoveDevice)
            {
                DragAndDropUtil.HandleDrop(sender, e, DropCommand);
            }
        }
    }
}

/*
 * Code-behind for the back view of a 6U rack layout. It passes the device list and rack set on its
 * two dependency properties to the view model of its RootContainer element. It also routes mouse
 * and drag events from each device tile to DragAndDropUtil. The drag handlers read
 * AllowToMoveDevice and DropCommand from the control's own DataContext, which must be a
 * Vm600Rack6USystemLayoutViewModel, while RootContainer's DataContext must be a
 * Vm600Rack6USystemLayoutBackViewModel. When moving is not allowed, each handler returns at once,
 * so no drag starts and drops are ignored.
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
    /// Interaction logic for Vm600Rack6USystemLayoutBackView.xaml
    /// </summary>
    public partial class Vm600Rack6USystemLayoutBackView
    {
        /// <summary>
        /// Both properties are read from the current DataContext on every event rather than cached,
        /// so the cast runs each time a tile raises an event.
        /// </summary>
        private bool AllowToMoveDevice => ((Vm600Rack6USystemLayoutViewModel)DataContext).AllowToMoveDevice;
        private DelegateCommand<SlotDropInformation> DropCommand => ((Vm600Rack6USystemLayoutViewModel)DataContext).DropCommand;

        public static readonly DependencyProperty DeviceViewModelsProperty =
            DependencyProperty.Register(nameof(DeviceViewModels), typeof(ObservableCollection<DeviceViewModel>), typeof(Vm600Rack6USystemLayoutBackView),
                new PropertyMetadata(null, OnDeviceViewModelsPropertyChanged));

        public ObservableCollection<DeviceViewModel> DeviceViewModels
        {
            get => (ObservableCollection<DeviceViewModel>)GetValue(DeviceViewModelsProperty);
            set => SetValue(DeviceViewModelsProperty, value);
        }

        /// <summary>
        /// Runs only when the bound value changes and copies the new collection, null included,
        /// into RootContainer's view model. RootContainer must already carry a
        /// Vm600Rack6USystemLayoutBackViewModel as its DataContext, or the cast throws.
        /// </summary>
        private static void OnDeviceViewModelsPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack6USystemLayoutBackViewModel)((Vm600Rack6USystemLayoutBackView)dependencyObject).RootContainer.DataContext).DeviceViewModels = (ObservableCollection<DeviceViewModel>)dependencyPropertyChangedEventArgs.NewValue;
        }

        public static readonly DependencyProperty Rack6UProperty =
            DependencyProperty.Register(nameof(Rack6U), typeof(Vm600Rack6U), typeof(Vm600Rack6USystemLayoutBackView),
                new PropertyMetadata(null, OnRack6UPropertyChanged));

        public Vm600Rack6U Rack6U
        {
            get => (Vm600Rack6U)GetValue(Rack6UProperty);
            set => SetValue(Rack6UProperty, value);
        }

        /// <summary>
        /// Forwards the rack to RootContainer's view model in the same way as the device list, with
        /// the same DataContext precondition.
        /// </summary>
        private static void OnRack6UPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack6USystemLayoutBackViewModel)((Vm600Rack6USystemLayoutBackView)dependencyObject).RootContainer.DataContext).Rack6U = (Vm600Rack6U)dependencyPropertyChangedEventArgs.NewValue;
        }

        public Vm600Rack6USystemLayoutBackView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each tile handler checks AllowToMoveDevice before it delegates, and the drop command's
        /// CanExecute checks the same flag again.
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
        /// DropCommand is passed in so that DragAndDropUtil can set the drag cursor from the
        /// command's CanExecute.
        /// </summary>
        private void OnContentControlDragOver(object sender, DragEventArgs e)
        {
            if (AllowToMoveDevice)
            {
                DragAndDropUtil.HandleDragOver(sender, e, DropCommand);
            }
        }

        /// <summary>
        /// The move itself happens in the view model's DoDrop, reached through DropCommand.Execute.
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
